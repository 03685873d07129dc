// Not Unity API: the host's and tests' handle on the engine stand-in.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        public static readonly List<string> Log = new List<string>();
        public static string PersistentDataPath = Path.Combine(Path.GetTempPath(), "GameStandIn", "persistent");
        public static string ResourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        public const int DisplayWidth = 1280, DisplayHeight = 720;
        public static int ScreenWidth = DisplayWidth, ScreenHeight = DisplayHeight;
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static SystemLanguage SystemLanguage = SystemLanguage.English;
        public static NetworkReachability InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested;

        public static float FrameStep { get { return Engine.frameStep; } set { Engine.frameStep = value; } }

        // A new process; registered scenes and the settings above stay
        public static void Reset()
        {
            Engine.Reset();
            Log.Clear();
            QuitRequested = false;
            OpenedURLs.Clear();
        }

        public static void RegisterScene(string name, Action builder)
        {
            if (!Engine.sceneOrder.Contains(name)) Engine.sceneOrder.Add(name);
            Engine.sceneBuilders[name] = builder;
        }

        // at once, not at the end of the frame
        public static void LoadScene(string name) { Engine.LoadSceneNow(name); }

        // a prefab of the Resources folder, until Reset
        public static void SetResource(string path, Object asset) { Resources.Put(path, asset); }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
        public static void RunSeconds(float seconds) { Step((int)Math.Ceiling(seconds / Engine.frameStep - 1E-4)); }

        public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
        public static void SetMouseButton(int button, bool down) { Input.SetMouseButton(button, down); }
        public static Vector3 MousePosition { set { Input.mouse = value; } }
    }
}
