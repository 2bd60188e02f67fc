using System;
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class CreatureTests : SceneTest
{
	private static GameObject Obstacle(Vector3 pPosition)
	{
		GameObject obstacle = new GameObject("Obstacle");
		obstacle.layer = LayerMask.NameToLayer("Obstacles");
		obstacle.transform.position = pPosition;
		obstacle.AddComponent<BoxCollider>().size = new Vector3(1f, 6f, 1f);
		return obstacle;
	}

	/// <summary>
	/// The path runs from x -8 to 8 and starts at 50%, so at x 0; Body is a child, so its bob shows
	/// in localPosition.
	/// </summary>
	private static SelfWalking Creature()
	{
		SelfWalking creature = Make<SelfWalking>("Creature");
		creature.gameObject.AddComponent<Rigidbody>();
		creature.movePath = Make<MovePath>("Path");
		creature.movePath.waypoints = new Transform[] { Point(-8f, 0f, 0f), Point(8f, 0f, 0f) };
		creature.startPercent = 50f;
		creature.body = new GameObject("Body").transform;
		creature.body.SetParent(creature.transform);
		return creature;
	}

	/// <summary>
	/// The expected positions imply 1 unit per second: from 0 it is at -1 after 1 s facing -x,
	/// reaches -8 after 7 more seconds and walks back to -7 in the last one, facing +x. A box 5
	/// units ahead then holds it at -7 with the bob at 0.
	/// </summary>
	[Fact]
	public void CreatureWalksItsPathBackAndForthBobbingAndWaitsWhenBlocked()
	{
		Level();
		SelfWalking creature = Creature();
		Run(1f);
		Assert.Equal(-1f, creature.transform.position.x, 1);
		Assert.Equal(-1f, creature.transform.forward.x, 3);
		float bob = creature.body.localPosition.y;
		Run(8f);
		Assert.Equal(-7f, creature.transform.position.x, 1);
		Assert.NotEqual(bob, creature.body.localPosition.y);
		Assert.Equal(1f, creature.transform.forward.x, 3);
		Obstacle(creature.transform.position + new Vector3(5f, 0f, 0f));
		Run(1f);
		Assert.Equal(-7f, creature.transform.position.x, 1);
		Assert.Equal(0f, creature.body.localPosition.y);
	}

	[Fact]
	public void VehicleTouchingTheCreatureKillsItOnce()
	{
		Level();
		GameManager.Instance().SetSound(true);
		SelfWalking creature = Creature();
		Run(0.1f);
		Vector3 position = creature.transform.position;
		GameObject wheel = new GameObject("Wheel");
		wheel.layer = LayerMask.NameToLayer("VehiclePart");
		// A crate on the default layer must not count; only the collider on the VehiclePart layer
		// kills, and the trigger that follows must not kill a second time.
		creature.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = new GameObject("Crate").AddComponent<BoxCollider>() });
		creature.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = wheel.AddComponent<BoxCollider>() });
		creature.gameObject.SendMessage("OnTriggerEnter", wheel.GetComponent<BoxCollider>());
		Run(0.02f);
		Assert.True(creature == null);
		Assert.Equal(2, Singleton<StarManager>.Instance.stars);
		// The splatter is found by name among all transforms and must lie at the creature's last
		// x.
		Transform blood = Array.Find(UnityEngine.Object.FindObjectsOfType<Transform>(), pTransform => pTransform.gameObject.name == "BloodSplatter");
		Assert.Equal(position.x, blood.position.x);
		Assert.Contains(MasterAudio.Playing, pSound => pSound.VarAudio.gameObject.name == "squash");
		Run(2f);
		Assert.False(Singleton<MissionManager>.Instance.levelFailed);
	}

	/// <summary>
	/// With one star left the first death leaves the level running; the second fails it after more
	/// than 0.5 s but within 1.5 s, with the reason KILL.
	/// </summary>
	[Fact]
	public void LevelFailsWhenACreatureDiesWithNoStarLeft()
	{
		Level();
		Singleton<StarManager>.Instance.stars = 1;
		Creature().MakeDestruction();
		Run(2f);
		Assert.False(Singleton<MissionManager>.Instance.levelFailed);
		Creature().MakeDestruction();
		Run(0.5f);
		Assert.False(Singleton<MissionManager>.Instance.levelFailed);
		Run(1f);
		Assert.True(Singleton<MissionManager>.Instance.levelFailed);
		Assert.Equal(FAILREASON.KILL, Singleton<MissionManager>.Instance.failReason);
	}

	/// <summary>
	/// With Application.isPlaying off, the gizmo call alone places the creature: 25% of the path
	/// from -8 to 8 is -8 + 0.25 × 16 = -4, facing -x.
	/// </summary>
	[Fact]
	public void CreatureEditorPreviewSetsTheStartPose()
	{
		SelfWalking creature = Creature();
		creature.startPercent = 25f;
		creature.jumpHigh = 0f;
		Application.isPlaying = false;
		creature.gameObject.SendMessage("OnDrawGizmosSelected");
		Assert.Equal(-4f, creature.transform.position.x, 3);
		Assert.Equal(-1f, creature.transform.forward.x, 3);
	}

	/// <summary>
	/// The path runs toward -z, so the ray point at z -1 is ahead and the engine at z 2 behind; the
	/// mask holds only the Obstacles layer bit.
	/// </summary>
	private static SelfSwimmingBase Boat()
	{
		SelfSwimmingBase boat = Make<SelfSwimmingBase>("Boat");
		boat.gameObject.AddComponent<Rigidbody>();
		boat.backPS = boat.gameObject.AddComponent<ParticleSystem>();
		boat.vehicleProperties = new VehicleProperties { centerOfMass = boat.transform, maxSteeringAngle = 30f, maxMotorTorque = 10f };
		boat.enginePosition = Point(0f, 0f, 2f);
		boat.enginePosition.SetParent(boat.transform);
		boat.frontRayCast = new Transform[] { Point(0f, 0f, -1f) };
		boat.frontRayCast[0].SetParent(boat.transform);
		boat.layermask = 1 << LayerMask.NameToLayer("Obstacles");
		boat.myPath = Make<MovePath>("Path");
		boat.myPath.waypoints = new Transform[] { Point(0f, 0f, 0f), Point(0f, 0f, -100f) };
		return boat;
	}

	[Fact]
	public void BoatIsPushedAlongItsPathUntilSomethingIsAheadOrItIsDeactivated()
	{
		SelfSwimmingBase boat = Boat();
		Run(1f);
		Assert.InRange(boat.transform.position.z, -6f, -4f);
		Assert.Equal(0f, boat.transform.position.x, 3);
		Assert.True(boat.backPS.isPlaying);
		Obstacle(boat.transform.position + new Vector3(0f, 0f, -5f));
		Run(0.1f);
		Assert.True(boat.somethingInTheWay);
		Assert.True(boat.backPS.isStopped);
		float speed = boat.GetComponent<Rigidbody>().velocity.z;
		Run(0.1f);
		Assert.Equal(speed, boat.GetComponent<Rigidbody>().velocity.z);
	}

	/// <summary>
	/// Moving the far waypoint to (-100, 0, -100) sets the target off the straight line, so
	/// steering must be between 1 and maxSteeringAngle 30.
	/// </summary>
	[Fact]
	public void BoatSteersTowardItsTargetAndStopsWhenDeactivated()
	{
		SelfSwimmingBase boat = Boat();
		boat.myPath.waypoints[1].position = new Vector3(-100f, 0f, -100f);
		Run(0.02f);
		Assert.InRange(boat.steering, 1f, 30f);
		boat.DeactivateVehicle();
		Run(0.02f);
		Assert.True(boat.somethingInTheWay);
		Assert.True(boat.backPS.isStopped);
	}
}
