/*
 * Drives the on-screen controls through their handler methods, with no event system: the analog
 * joystick, the arrow animation, an input button, the tutorial mask and the settings popup. Each
 * test builds its objects, calls Run with a span of seconds, then calls handlers with pointer data
 * from At or null. It then checks what they leave in static state: CrossPlatformInputManager axes
 * and buttons, the GameManager and GameGUIController singletons, MasterAudio, PlayerPrefs,
 * QualitySettings and LocalizationManager. That state outlives a test, so some tests set it first
 * and one puts the language back at its end.
 */
using System;
using I2.Loc;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class ControlsTests : SceneTest
{
	/// <summary>
	/// Pointer data carries only a screen position, which is all the handlers here receive.
	/// </summary>
	private static PointerEventData At(float pX, float pY)
	{
		return new PointerEventData { position = new Vector2(pX, pY) };
	}

	/// <summary>
	/// The expected numbers imply a stick range of 100 units around the origin: a press at x 50
	/// reads 0.5 on Horizontal, and a drag to y -300 is held at 100 below, reading -1 on Vertical
	/// with the stick drawn at y -100.
	/// </summary>
	[Fact]
	public void JoystickHandsThePointerToTheStickAndReportsItsState()
	{
		GameGUIController gui = Make<GameGUIController>("GUI");
		AnalogJoystick stick = Make<AnalogJoystick>("Stick");
		stick.joystick = stick.gameObject.AddComponent<Joystick>();
		Run(0.02f);
		stick.OnPointerDown(At(50f, 0f));
		Assert.True(gui.leftJoyStickActive);
		Assert.Equal(0.5f, CrossPlatformInputManager.GetAxis("Horizontal"), 3);
		stick.OnDrag(At(0f, -300f));
		Assert.Equal(-1f, CrossPlatformInputManager.GetAxis("Vertical"), 3);
		Assert.Equal(-100f, stick.transform.position.y, 3);
		stick.OnPointerUp(At(0f, -300f));
		Assert.False(gui.leftJoyStickActive);
		Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Vertical"));
		// Pressing again and then deactivating the object, with no pointer up, must still clear
		// the active flag and the axis.
		stick.OnPointerDown(At(0f, 30f));
		stick.gameObject.SetActive(false);
		Assert.False(gui.leftJoyStickActive);
		Assert.Equal(0f, CrossPlatformInputManager.GetAxis("Vertical"));
	}

	private static ArrowAnimation Arrow()
	{
		GameObject arrow = new GameObject("Arrow");
		arrow.AddComponent<RectTransform>();
		arrow.AddComponent<Image>();
		return arrow.AddComponent<ArrowAnimation>();
	}

	/// <summary>
	/// The tint is read on the arrow's first step: world 5 then gives green 0.75, and setting world
	/// 0 afterwards does not change it. After MakeAnimation, y is 25 at 0.5 s, strictly between 25
	/// and 50 at 0.62 s, and 50 at 0.76 s, when the arrow is also inactive.
	/// </summary>
	[Fact]
	public void ArrowMovesDownAndBackThenHides()
	{
		GameManager.Instance().currentWorld = 5;
		ArrowAnimation arrow = Arrow();
		Run(0.02f);
		GameManager.Instance().currentWorld = 0;
		Assert.Equal(0.75f, arrow.GetComponent<Image>().color.g);
		RectTransform rect = arrow.GetComponent<RectTransform>();
		arrow.MakeAnimation();
		Run(0.5f);
		Assert.Equal(25f, rect.anchoredPosition.y, 3);
		Run(0.12f);
		Assert.InRange(rect.anchoredPosition.y, 25.1f, 49.9f);
		Run(0.14f);
		Assert.Equal(50f, rect.anchoredPosition.y, 3);
		Assert.False(arrow.gameObject.activeSelf);
	}

	/// <summary>
	/// With the default world the green stays 1, and deactivating the arrow midway must freeze its
	/// y at the value read before.
	/// </summary>
	[Fact]
	public void ArrowDisabledStopsItsTweens()
	{
		ArrowAnimation arrow = Arrow();
		Run(0.02f);
		Assert.Equal(1f, arrow.GetComponent<Image>().color.g);
		arrow.MakeAnimation();
		Run(0.2f);
		float y = arrow.GetComponent<RectTransform>().anchoredPosition.y;
		arrow.gameObject.SetActive(false);
		Run(0.2f);
		Assert.Equal(y, arrow.GetComponent<RectTransform>().anchoredPosition.y);
	}

	/// <summary>
	/// The button's input name follows its GameObject's name, so naming it Jump makes its presses
	/// read as the Jump button.
	/// </summary>
	[Fact]
	public void OnScreenButtonPressesReleasesAndShowsTheVehiclesButton()
	{
		Level();
		ButtonControl button = Make<ButtonControl>("Button");
		button.name = "Jump";
		button.buttons = new GameObject[] { new GameObject("Normal"), new GameObject("VehicleBase") };
		Run(0.02f);
		button.OnPointerDown(null);
		Assert.True(CrossPlatformInputManager.GetButton("Jump"));
		button.OnPointerUp(null);
		Assert.False(CrossPlatformInputManager.GetButton("Jump"));
		// With slideIn off, entering must not press; with it on, entering presses and exiting
		// releases.
		button.OnPointerEnter(null);
		Assert.False(CrossPlatformInputManager.GetButton("Jump"));
		button.slideIn = true;
		button.OnPointerEnter(null);
		Assert.True(CrossPlatformInputManager.GetButton("Jump"));
		button.OnPointerExit(null);
		Assert.False(CrossPlatformInputManager.GetButton("Jump"));
		button.OnPointerClick(null);
		Assert.Equal("Jump", Singleton<GameGUIController>.Instance.buttonPressed);
		button.OnPointerDown(null);
		button.gameObject.SetActive(false);
		Assert.False(CrossPlatformInputManager.GetButton("Jump"));
		// The choice follows the second child's name here: while it is VehicleBase only that child
		// is active, and once renamed Boat only the first is.
		button.UpdateButtons();
		Assert.False(button.buttons[0].activeSelf);
		Assert.True(button.buttons[1].activeSelf);
		button.buttons[1].name = "Boat";
		button.UpdateButtons();
		Assert.True(button.buttons[0].activeSelf);
		Assert.False(button.buttons[1].activeSelf);
	}

	/// <summary>
	/// Counted from MakeTutorial, the mask is shown at 0.38 s, hidden at 0.42 s and shown again at
	/// 0.64 s.
	/// </summary>
	[Fact]
	public void TutorialShowsTheMaskBlinksAndRunsTheActionOnce()
	{
		TutorialManager tutorial = Make<TutorialManager>("Tutorial");
		tutorial.maskObject = new GameObject("Mask");
		tutorial.maskBG = new GameObject("Background");
		tutorial.mask = tutorial.maskObject.AddComponent<RectTransform>();
		Run(0.02f);
		Assert.False(tutorial.maskObject.activeSelf);
		int clicks = 0;
		tutorial.MakeTutorial(new Vector2(10f, 20f), 50f, () => clicks++);
		Assert.True(tutorial.maskBG.activeSelf);
		Assert.Equal(20f, tutorial.mask.anchoredPosition.y);
		Assert.Equal(50f, tutorial.mask.sizeDelta.x);
		Run(0.38f);
		Assert.True(tutorial.maskObject.activeSelf);
		Run(0.04f);
		Assert.False(tutorial.maskObject.activeSelf);
		Run(0.22f);
		Assert.True(tutorial.maskObject.activeSelf);
		// The second click must not run the action again; the first also hides the background, and
		// a second later the mask is still hidden.
		tutorial.TutorialClick();
		tutorial.TutorialClick();
		Assert.Equal(1, clicks);
		Assert.False(tutorial.maskBG.activeSelf);
		Run(1f);
		Assert.False(tutorial.maskObject.activeSelf);
		// This action starts a second tutorial, so one click leaves the background up with the new
		// width 60, and the next click runs the inner action, bringing the count to 2.
		tutorial.MakeTutorial(new Vector2(10f, 20f), 50f, () => tutorial.MakeTutorial(new Vector2(30f, 40f), 60f, () => clicks++));
		tutorial.TutorialClick();
		Assert.True(tutorial.maskBG.activeSelf);
		Assert.Equal(60f, tutorial.mask.sizeDelta.x);
		tutorial.TutorialClick();
		Assert.Equal(2, clicks);
	}

	private static SettingsPopUp Settings()
	{
		SettingsPopUp settings = Make<SettingsPopUp>("Settings");
		settings.dropdown = Make<Dropdown>("Language");
		settings.sound = Make<Toggle>("Sound");
		settings.music = Make<Toggle>("Music");
		settings.highQuality = Make<Toggle>("Shadows");
		settings.everyplay = Make<Toggle>("Everyplay");
		settings.alternativeSteer = Make<Toggle>("Alternative steering");
		settings.normalSteer = Make<Toggle>("Normal steering");
		settings.quality = Make<Slider>("Quality");
		settings.qualityTextUI = Make<Text>("Quality label");
		return settings;
	}

	/// <summary>
	/// The saved choices are set before the popup's first step so that it loads them: Italian shows
	/// as dropdown index 3, QUALITY.HIGH as slider value 2 with the label Alta, and music off as a
	/// muted playlist. After LanguageSelect(1) the quality label comes out in German.
	/// </summary>
	[Fact]
	public void SettingsLoadTheSavedChoicesAndSaveEachChange()
	{
		GameManager.Instance().SetHQ(QUALITY.HIGH);
		GameManager.Instance().SetMusic(false);
		LocalizationManager.CurrentLanguage = "Italian";
		SettingsPopUp settings = Settings();
		Run(0.02f);
		Assert.Equal(3, settings.dropdown.value);
		Assert.Equal(2f, settings.quality.value);
		Assert.Equal("Alta", settings.qualityTextUI.text);
		Assert.False(settings.music.isOn);
		Assert.True(MasterAudio.playlistMuted);
		settings.LanguageSelect(1);
		settings.SetQuality(3f);
		Assert.Equal("Sehr hoch", settings.qualityTextUI.text);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		// Turning sound off saves useSound as 0 and mutes the SFX bus; turning it on unmutes the
		// bus.
		settings.SetSound(false);
		Assert.Contains("SFX", MasterAudio.mutedBuses);
		Assert.Equal(0, PlayerPrefs.GetInt("useSound", 1));
		settings.SetSound(true);
		Assert.DoesNotContain("SFX", MasterAudio.mutedBuses);
		settings.SetMusic(true);
		Assert.False(MasterAudio.playlistMuted);
		settings.SetHQ(false);
		Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
		settings.SetEveryplay(true);
		Assert.True(GameManager.Instance().useEveryPlay);
		// The steering toggles are kept opposite: clearing either sets the other, and
		// GameManager's flag follows the alternative one.
		settings.SetNormalSteer(false);
		Assert.True(settings.alternativeSteer.isOn);
		Assert.True(GameManager.Instance().alternativeSteering);
		settings.SetAlternativeSteer(false);
		Assert.True(settings.normalSteer.isOn);
		Assert.False(GameManager.Instance().alternativeSteering);
		// Index 0 is selected last so that this test's language does not carry into others through
		// LocalizationManager's static state.
		settings.LanguageSelect(0);
	}

	/// <summary>
	/// Out-of-range index 14 leaves English in place; quality 1 labels as Normal, while quality 4
	/// leaves the label empty.
	/// </summary>
	[Fact]
	public void SettingsIgnoreALanguageOrQualityOutsideTheirRange()
	{
		LocalizationManager.CurrentLanguage = "English";
		SettingsPopUp settings = Settings();
		Run(0.02f);
		settings.LanguageSelect(14);
		Assert.Equal("English", LocalizationManager.CurrentLanguage);
		settings.SetQuality(1f);
		Assert.Equal("Normal", settings.qualityTextUI.text);
		settings.SetQuality(4f);
		Assert.Equal(string.Empty, settings.qualityTextUI.text);
	}
}
