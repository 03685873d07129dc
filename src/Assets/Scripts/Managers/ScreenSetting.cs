using UnityEngine;

[System.Serializable]
public class ScreenSetting
{
    public void ResolutionSetting(int divide, bool fullScreen)
    {
        Screen.SetResolution(Screen.width / divide, Screen.height / divide, fullScreen);
    }

    public void SleepTimeoutSetting(bool neverSleep)
    {
        Screen.sleepTimeout = neverSleep ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
    }
}
