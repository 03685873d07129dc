using UnityEngine;

// Screen settings made once at boot (Setting_Manager.Start).
[System.Serializable]
public class ScreenSetting
{
    // the screen at 1/divide of its resolution, full screen or not
    public void ResolutionSetting(int divide, bool fullScreen)
    {
        Screen.SetResolution(Screen.width / divide, Screen.height / divide, fullScreen);
    }

    // keep the screen on while the game runs, or leave it to the system
    public void SleepTimeoutSetting(bool neverSleep)
    {
        Screen.sleepTimeout = neverSleep ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
    }
}
