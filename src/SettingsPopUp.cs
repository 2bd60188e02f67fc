/*
 * A settings pop-up that mirrors the GameManager singleton's preferences (sound, music, shadows,
 * quality level, Everyplay, steering mode, language) into UI widgets and writes changes back.
 * Awake copies the stored values into the widgets and then re-applies them through the same setter
 * methods the widgets call, so audio mute state and quality match the saved preferences as soon as
 * the pop-up opens. Language uses a fixed dropdown-index table that Awake and LanguageSelect must
 * both follow.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using DarkTonic.MasterAudio;

public class SettingsPopUp : PopUpBase {
    public Dropdown dropdown;
    public Toggle sound;
    public Toggle music;
    public Toggle highQuality;
    public Toggle everyplay;
    public Toggle alternativeSteer;
    public Toggle normalSteer;
    /// <summary>
    /// Slider whose whole-number positions 0 to 3 are cast to QUALITY and labelled low, normal,
    /// high and very high in SetQuality.
    /// </summary>
    public Slider quality;
    public Localize qualityText;
    public Text qualityTextUI;
    static System.Collections.Generic.Dictionary<string, int> cp;
    public override void MakeIntro() {
	    base.MakeIntro();
    }

    public override void MakeOutro() {
        base.MakeOutro();
    }
    public override void Awake()
    {
        base.Awake();

        // Selects the dropdown entry for the active I2 language; the indices must match the ones
        // in LanguageSelect (Spanish is 2 and Italian is 3 in both), and a language with no case
        // here leaves the dropdown where it was.
        switch (LocalizationManager.CurrentLanguage) {

        case "English":
            dropdown.value = 0;
        break;
        
        case "German":
            dropdown.value = 1;
        break;
        
        case "Italian":
            dropdown.value = 3;
        break;
        
        case "Spanish":
            dropdown.value = 2;
        break;
        
        case "French":
            dropdown.value = 4;
        break;
        
        case "Portuguese":
            dropdown.value = 5;
        break;

        case "Turkish":
            dropdown.value = 6;
        break;

        case "Russian":
            dropdown.value = 7;
        break;

        case "Latvian":
            dropdown.value = 8;
        break;

        case "Polish":
            dropdown.value = 9;
        break;

        case "Japanese":
            dropdown.value = 10;
        break;

        case "Korean":
            dropdown.value = 11;
        break;

        case "Albanian":
            dropdown.value = 12;
        break;

        case "Hungarian":
            dropdown.value = 13;
        break;
        }

        // Normal and alternative steering get opposite values from one stored flag, so exactly one
        // of the two toggles starts on.
        sound.isOn = GameManager.Instance().useSound;
        music.isOn = GameManager.Instance().useMusic;
        highQuality.isOn = GameManager.Instance().useShadows;
        quality.value = (int)GameManager.Instance().quality;
        everyplay.isOn = GameManager.Instance().useEveryPlay;
        normalSteer.isOn = !GameManager.Instance().alternativeSteering;
        alternativeSteer.isOn = GameManager.Instance().alternativeSteering;


        // Pushes the loaded values back through the setters so MasterAudio mute state, shadows and
        // the quality label are applied now, not only after the player changes a widget.
        SetQuality(quality.value);
        SetMusic(music.isOn);
        SetSound(sound.isOn);
        SetHQ(highQuality.isOn);
        SetEveryplay(everyplay.isOn);
    }
    public override void Start()
    {
        base.Start();
    }
    // Update is called once per frame
    public override void Update () {
        base.Update();
    }

    /// <summary>
    /// Maps a dropdown index to an I2 language name; an index outside 0 to 13 changes nothing.
    /// </summary>
    public void LanguageSelect(int pValue) {
        switch (pValue) {
        case 0:
            LocalizationManager.CurrentLanguage = "English";
        break;
        
        case 1:
            LocalizationManager.CurrentLanguage = "German";
        break;
        
        case 2:
            LocalizationManager.CurrentLanguage = "Spanish";
        break;
        
        case 3:    
            LocalizationManager.CurrentLanguage = "Italian";
        break;
        
        case 4:
            LocalizationManager.CurrentLanguage = "French";
        break;
        
        case 5:
            LocalizationManager.CurrentLanguage = "Portuguese";
        break;

        case 6:
            LocalizationManager.CurrentLanguage = "Turkish";
        break;

        case 7:
            LocalizationManager.CurrentLanguage = "Russian";
        break;
        
        case 8:
            LocalizationManager.CurrentLanguage = "Latvian";
        break;
        
        case 9:
            LocalizationManager.CurrentLanguage = "Polish";
        break;
        
        case 10:
            LocalizationManager.CurrentLanguage = "Japanese";
        break;
        
        case 11:
            LocalizationManager.CurrentLanguage = "Korean";
        break;
        case 12:
            LocalizationManager.CurrentLanguage = "Albanian";
        break;
        case 13:
            LocalizationManager.CurrentLanguage = "Hungarian";
        break;
        }
    }

    /// <summary>
    /// The float is cast to int before conversion to QUALITY, so a slider value of 2.0 gives level
    /// 2 and the "QUALITY_HIGH" label.
    /// </summary>
    public void SetQuality(float pValue) {

        GameManager.Instance().SetHQ((QUALITY)(int)pValue);
        

        // Any value other than 0, 1, 2 or 3 matches no branch and leaves the label as an empty
        // string.
        string buttonText = string.Empty;
        if (pValue == 0) {
            buttonText = LocalizationManager.GetTermTranslation("QUALITY_LOW");
        }
        if (pValue == 1) {
            buttonText = LocalizationManager.GetTermTranslation("QUALITY_NORMAL");
        }
        if (pValue == 2) {
            buttonText = LocalizationManager.GetTermTranslation("QUALITY_HIGH");
        }
        if (pValue == 3) {
            buttonText = LocalizationManager.GetTermTranslation("QUALITY_VERYHIGH");
        }
        qualityTextUI.text = buttonText;
    }

    public void OnModifyLoc() {
        
    }

    public void SetHQ(bool pValue) {
        GameManager.Instance().SetShadows(pValue);
    }

    public void SetEveryplay(bool pValue) {
        GameManager.Instance().SetEveryplay(pValue);
    }

    /// <summary>
    /// Music is switched by muting or unmuting the whole MasterAudio playlist, separately from the
    /// SFX bus used by SetSound.
    /// </summary>
    public void SetMusic(bool pValue) {
        GameManager.Instance().SetMusic(pValue);
        if (pValue) {
            MasterAudio.UnmutePlaylist();
        }
        else {
            MasterAudio.MutePlaylist();
        }
    }

    /// <summary>
    /// Sound effects are switched through the MasterAudio bus named "SFX"; music on the playlist is
    /// unaffected.
    /// </summary>
    public void SetSound(bool pValue) {
        GameManager.Instance().SetSound(pValue);
        if (pValue) {
            MasterAudio.UnmuteBus("SFX");
        }
        else {
            MasterAudio.MuteBus("SFX");
        }
    }

    /// <summary>
    /// Turning normal steering on turns the alternative toggle off and stores alternative steering
    /// as false, keeping the pair mutually exclusive.
    /// </summary>
    public void SetNormalSteer(bool pValue) {
        alternativeSteer.isOn = !pValue;
        GameManager.Instance().SetAlternativeSteering(!pValue);
    }

    /// <summary>
    /// Mirror of SetNormalSteer: the stored flag follows this toggle directly and the normal toggle
    /// is set to its opposite.
    /// </summary>
    public void SetAlternativeSteer(bool pValue) {
        normalSteer.isOn = !pValue;
        GameManager.Instance().SetAlternativeSteering(pValue);
    }
}
