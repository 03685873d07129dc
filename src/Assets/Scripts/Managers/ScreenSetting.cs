/*
 * Sets the Unity screen resolution from the main display size, and sets the sleep timeout.
 */
using UnityEngine;

[System.Serializable]
public class ScreenSetting
{
    public void ResolutionSetting(int divide, bool fullScreen)
    {
        // This is integer division, so divide 2 on a 1920x1080 display gives 960x540, and divide 0
        // throws.
        Screen.SetResolution(Display.main.systemWidth / divide, Display.main.systemHeight / divide, fullScreen);
    }

    public void SleepTimeoutSetting(bool neverSleep)
    {
        Screen.sleepTimeout = neverSleep ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting;
    }
}
