/*
 * Keeps the player's options for the whole session and writes them to the BT_Option file whenever
 * any setting changes. The first instance becomes the shared one and survives scene loads, while
 * later ones destroy themselves. Each toggle flips one flag and saves at once, and the Open
 * methods pass the configured links to Application.OpenURL.
 */
using UnityEngine;

public class Option_Manager : MonoBehaviour
{
    public static Option_Manager _Option_Manager;

    public Option_Data _Option_Data;

    public string _QnAURL = string.Empty;
    public string _FaceBookURL = string.Empty;
    public string _MarketURL = string.Empty;

    private const string _FileName = "BT_Option";

    private void Awake()
    {
        // A second instance returns before loading, so it never replaces the shared data.
        if (_Option_Manager != null)
        {
            Destroy(gameObject);
            return;
        }
        _Option_Manager = this;
        DontDestroyOnLoad(gameObject);

        // Saved options load as they are; only a first run takes the device language and saves
        // right away, so the file exists on the next launch.
        if (ES2.Exists(_FileName))
        {
            _Option_Data = ES2.Load<Option_Data>(_FileName);
        }
        else
        {
            _Option_Data = new Option_Data();
            _Option_Data._Language = _Option_Data.SetLanguage(Application.systemLanguage);
            SaveOptionData();
        }
    }

    public void SaveOptionData()
    {
        ES2.Save(_Option_Data, _FileName);
    }

    public void BGMVolume(float volume)
    {
        // The value is stored as given; Audio_Method multiplies it into each sound's volume when
        // the sound plays.
        _Option_Data._BGMVolume = volume;
        SaveOptionData();
    }

    public void SEVolume(float volume)
    {
        _Option_Data._SEVolume = volume;
        SaveOptionData();
    }

    public void HowToPlayPopup()
    {
        _Option_Data._IsHowToPlayPopup = !_Option_Data._IsHowToPlayPopup;
        SaveOptionData();
    }

    public void PowerSaveMode()
    {
        _Option_Data._IsPowerSaveMode = !_Option_Data._IsPowerSaveMode;
        // Power save caps the frame rate at 30; otherwise the cap is 60.
        Application.targetFrameRate = _Option_Data._IsPowerSaveMode ? 30 : 60;
        SaveOptionData();
    }

    public void PowerSaveUI()
    {
        _Option_Data._IsPowerSaveUI = !_Option_Data._IsPowerSaveUI;
        SaveOptionData();
    }

    public void AutoReadyAirRaid()
    {
        _Option_Data._IsAutoReadyAirRaid = !_Option_Data._IsAutoReadyAirRaid;
        SaveOptionData();
    }

    public void AutoReadyEvent()
    {
        _Option_Data._IsAutoReadyEvent = !_Option_Data._IsAutoReadyEvent;
        SaveOptionData();
    }

    public void OpeningSkip()
    {
        _Option_Data._IsOpeningSkip = !_Option_Data._IsOpeningSkip;
        SaveOptionData();
    }

    public void BuffPushVibration()
    {
        _Option_Data._IsBuffPushVibration = !_Option_Data._IsBuffPushVibration;
        SaveOptionData();
    }

    public void AirRaidPushVibration()
    {
        _Option_Data._IsAirRaidPushVibration = !_Option_Data._IsAirRaidPushVibration;
        SaveOptionData();
    }

    public void Language(SystemLanguage language)
    {
        _Option_Data._Language = _Option_Data.SetLanguage(language);
        SaveOptionData();
    }

    public void OpenQnA()
    {
        Application.OpenURL(_QnAURL);
    }

    public void OpenFaceBook()
    {
        Application.OpenURL(_FaceBookURL);
    }

    public void OpenMarket()
    {
        Application.OpenURL(_MarketURL);
    }
}
