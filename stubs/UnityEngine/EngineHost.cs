// Not Unity API: the host's and the tests' handle on the engine stand-in (scenes, frames, time step, save folder,
// input, screen, the log).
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
        public static int ScreenWidth = 1280, ScreenHeight = 720;
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static SystemLanguage SystemLanguage = SystemLanguage.English;
        public static NetworkReachability InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitRequested;
        // The prefabs of the Resources folder by path (none are written here; a test puts the ones it needs).
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        public static int VibrateCount;

        public static float FrameStep { get { return Engine.frameStep; } set { Engine.frameStep = value; } }

        // Destroys every object (no script is called), clears coroutines, invokes, the log and input; time back to 0,
        // timeScale 1, FrameStep 1/60 s. Registered scenes and the settings above stay.
        public static void Reset()
        {
            Engine.Reset();
            Log.Clear();
            QuitRequested = false;
            OpenedURLs.Clear();
            Prefabs.Clear();
            VibrateCount = 0;
        }

        public static void RegisterScene(string name, Action builder)
        {
            if (!Engine.sceneOrder.Contains(name)) Engine.sceneOrder.Add(name);
            Engine.sceneBuilders[name] = builder;
        }

        // Loads at once (SceneManager.LoadScene waits for the end of the frame).
        public static void LoadScene(string name) { Engine.LoadSceneNow(name); }

        // An asset Resources.Load then gives for its path (a prefab the game's folders had), until Reset.
        public static void SetResource(string path, Object asset) { Resources.Put(path, asset); }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }
        public static void RunSeconds(float seconds) { Step((int)Math.Ceiling(seconds / Engine.frameStep - 1E-4)); }

        public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
        public static void SetMouseButton(int button, bool down) { Input.SetMouseButton(button, down); }
        public static Vector3 MousePosition { get { return Input.mouse; } set { Input.mouse = value; } }
    }
}
