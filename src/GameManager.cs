/*
 * Keeps the player's settings in one lazily made instance. The constructor reads the saved flags
 * and quality from PlayerPrefs, with defaults. Every setter updates its field and writes
 * PlayerPrefs at once, and the shadow and quality setters also push the value to QualitySettings.
 */
using UnityEngine;

/// <summary>
/// The game's settings and progress, made once and read from PlayerPrefs; each setter saves its value.
/// </summary>
public class GameManager
{
	private static GameManager instance;
	public int currentWorld;
	public bool useSound;
	public bool useMusic;
	public bool useShadows;
	public QUALITY quality;
	public bool useEveryPlay;
	public bool alternativeSteering;

	public static GameManager Instance()
	{
		if (instance == null)
		{
			instance = new GameManager();
		}
		return instance;
	}

	private GameManager()
	{
		// Flags are stored as 1 or 0, and any other stored number reads as false.
		this.useSound = PlayerPrefs.GetInt("useSound", 1) == 1;
		this.useMusic = PlayerPrefs.GetInt("useMusic", 1) == 1;
		this.useShadows = PlayerPrefs.GetInt("useShadows", 1) == 1;
		// The stored number is cast as it stands; with nothing stored, the quality is HIGH, step
		// 2.
		this.quality = (QUALITY)PlayerPrefs.GetInt("quality", (int)QUALITY.HIGH);
		this.useEveryPlay = PlayerPrefs.GetInt("useEveryPlay", 0) == 1;
		this.alternativeSteering = PlayerPrefs.GetInt("alternativeSteering", 0) == 1;
	}

	public void SetSound(bool pValue)
	{
		this.useSound = pValue;
		PlayerPrefs.SetInt("useSound", pValue ? 1 : 0);
	}

	public void SetMusic(bool pValue)
	{
		this.useMusic = pValue;
		PlayerPrefs.SetInt("useMusic", pValue ? 1 : 0);
	}

	public void SetShadows(bool pValue)
	{
		this.useShadows = pValue;
		PlayerPrefs.SetInt("useShadows", pValue ? 1 : 0);
		QualitySettings.shadows = pValue ? ShadowQuality.All : ShadowQuality.Disable;
	}

	public void SetHQ(QUALITY pQuality)
	{
		this.quality = pQuality;
		PlayerPrefs.SetInt("quality", (int)pQuality);
		// The QUALITY step doubles as the quality level index, from LOW at 0 to VERYHIGH at 3.
		QualitySettings.SetQualityLevel((int)pQuality);
	}

	public void SetEveryplay(bool pValue)
	{
		this.useEveryPlay = pValue;
		PlayerPrefs.SetInt("useEveryPlay", pValue ? 1 : 0);
	}

	public void SetAlternativeSteering(bool pValue)
	{
		this.alternativeSteering = pValue;
		PlayerPrefs.SetInt("alternativeSteering", pValue ? 1 : 0);
	}
}
