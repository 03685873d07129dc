/*
 * Serializable player settings. The constructor sets the starting values: version 1, both volumes
 * 1.0, language English, the how-to-play popup, vibration and auto-ready flags on, and power
 * saving and opening skip off.
 */
using UnityEngine;

[System.Serializable]
public class Option_Data
{
    public int _Version;
    public bool _IsHowToPlayPopup;
    public bool _IsPowerSaveMode;
    public bool _IsPowerSaveUI;
    public bool _IsOpeningSkip;
    public float _BGMVolume;
    public float _SEVolume;
    public bool _IsBuffPushVibration;
    public bool _IsAirRaidPushVibration;
    public SystemLanguage _Language;
    public bool _IsAutoReadyAirRaid;
    public bool _IsAutoReadyEvent;

    public Option_Data()
    {
        _Version = 1;
        _IsHowToPlayPopup = true;
        _IsPowerSaveMode = false;
        _IsPowerSaveUI = false;
        _IsOpeningSkip = false;
        _BGMVolume = 1.0f;
        _SEVolume = 1.0f;
        _IsBuffPushVibration = true;
        _IsAirRaidPushVibration = true;
        _Language = SystemLanguage.English;
        _IsAutoReadyAirRaid = true;
        _IsAutoReadyEvent = true;
    }

    // Korean, English, Russian or German, else English
    public SystemLanguage SetLanguage(SystemLanguage language)
    {
        // Only returns the mapped language and leaves _Language unchanged; e.g. Japanese gives
        // English.
        switch (language)
        {
            case SystemLanguage.Korean:
            case SystemLanguage.English:
            case SystemLanguage.Russian:
            case SystemLanguage.German:
                return language;
            default:
                return SystemLanguage.English;
        }
    }
}
