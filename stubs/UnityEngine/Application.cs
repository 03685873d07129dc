// Stands in for UnityEngine.Application, Screen, Display and Handheld.
namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath { get { return EngineHost.PersistentDataPath; } }
        public static RuntimePlatform platform { get { return EngineHost.Platform; } }
        public static SystemLanguage systemLanguage { get { return EngineHost.SystemLanguage; } }
        /// <summary>
        /// The setter drops the value, so no frame-rate cap ever applies, unlike in Unity.
        /// </summary>
        public static int targetFrameRate { set { } }
        public static NetworkReachability internetReachability { get { return EngineHost.InternetReachability; } }
        // recorded only
        public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); }
        // recorded only
        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    public static class Screen
    {
        public static int width { get { return EngineHost.ScreenWidth; } }
        public static int height { get { return EngineHost.ScreenHeight; } }
        public static int sleepTimeout { set { } }
        /// <summary>
        /// The new size takes effect at once and fullscreen is ignored. Unity switches resolution
        /// only after the current frame.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            EngineHost.ScreenWidth = width;
            EngineHost.ScreenHeight = height;
        }
    }

    public class Display
    {
        public static Display main = new Display();
        public int systemWidth { get { return EngineHost.DisplayWidth; } }
        public int systemHeight { get { return EngineHost.DisplayHeight; } }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public enum SystemLanguage { English = 10, German = 15, Korean = 23, Russian = 30 }
}
