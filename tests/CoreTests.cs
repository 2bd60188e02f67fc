/*
 * Checks the Misc math helpers, the letter layout of SignBase and the lookup rules of Singleton
 * and SingletonPermanent. The singleton test runs a frame with Engine.Step, clears the scene with
 * Engine.Clear and checks which objects outlive it.
 */
using UnityEngine;
using Xunit;

public class CoreTests : SceneTest
{
	/// <summary>
	/// GetAngle is signed by argument order: x to z gives -90, z to x gives 90. Kinetic energy is
	/// half the mass times the speed squared, 0.5 × 2 × 3² = 9, both for a velocity with a mass and
	/// for a body.
	/// </summary>
	[Fact]
	public void MathHelpersGiveVectorsSignedAnglesAndKineticEnergy()
	{
		Vector2[] flat = Misc.GetVector2(new Vector3[] { new Vector3(1f, 2f, 3f) });
		Assert.Equal(2f, flat[0].y);
		Assert.Equal(-90f, Misc.GetAngle(new Vector3(1f, 0f, 0f), new Vector3(0f, 0f, 1f)), 3);
		Assert.Equal(90f, Misc.GetAngle(new Vector3(0f, 0f, 1f), new Vector3(1f, 0f, 0f)), 3);
		Assert.Equal(9f, Misc.KineticEnergy(new Vector3(0f, 3f, 0f), 2f), 3);
		Rigidbody body = new GameObject("Body").AddComponent<Rigidbody>();
		body.mass = 2f;
		body.velocity = new Vector3(0f, 0f, -3f);
		Assert.Equal(9f, Misc.KineticEnergy(body), 3);
	}

	/// <summary>
	/// From 'go-0 1!' only letters and digits survive, upper-cased and with 0 turned into O, giving
	/// GOO1. Four letters a unit apart, centred on zero, sit at -1.5, -0.5, 0.5 and 1.5. Text with
	/// no usable character, or empty text, leaves no children.
	/// </summary>
	[Fact]
	public void SignLaysOutItsNormalisedTextCentredAndClearsWhenEmpty()
	{
		SignBase sign = new GameObject("Sign").AddComponent<SignBase>();
		sign.container = new GameObject("Letters");
		sign.text = "go-0 1!";
		sign.UpdateText();
		Assert.Equal("GOO1", sign.text);
		Assert.Equal(4, sign.container.transform.childCount);
		Assert.Equal("O", sign.container.transform.GetChild(2).gameObject.name);
		Assert.Equal(-1.5f, sign.container.transform.GetChild(0).localPosition.x);
		Assert.Equal(1.5f, sign.container.transform.GetChild(3).localPosition.x);
		sign.text = "?!";
		sign.UpdateText();
		Assert.Equal(0, sign.container.transform.childCount);
		sign.text = "AB";
		sign.UpdateText();
		sign.text = string.Empty;
		sign.UpdateText();
		Assert.Equal(0, sign.container.transform.childCount);
	}

	private class Permanent : SingletonPermanent<Permanent>
	{
	}

	/// <summary>
	/// The GUI object is found without registering itself; after a step and Clear it is gone while
	/// the permanent one remains the instance. A duplicate permanent is destroyed on its next step,
	/// and once the first is destroyed, Instance makes a new one, which the test destroys so it
	/// does not carry over.
	/// </summary>
	[Fact]
	public void SingletonsAreFoundLazilyAndAPermanentOneSurvivesIsUniqueAndIsMadeWhenMissing()
	{
		GameGUIController gui = new GameObject("GUI").AddComponent<GameGUIController>();
		Assert.Equal(gui, Singleton<GameGUIController>.Instance);
		Permanent permanent = new GameObject("Permanent").AddComponent<Permanent>();
		Engine.Step(0.02f);
		Engine.Clear();
		Assert.True(gui == null);
		Assert.Equal(permanent, SingletonPermanent<Permanent>.Instance);
		Permanent duplicate = new GameObject("Duplicate").AddComponent<Permanent>();
		Engine.Step(0.02f);
		Assert.True(duplicate == null);
		Assert.True(permanent != null);
		Object.DestroyImmediate(permanent.gameObject);
		Permanent made = SingletonPermanent<Permanent>.Instance;
		Assert.True(made != null && made != permanent);
		Object.DestroyImmediate(made.gameObject);
	}
}
