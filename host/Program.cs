// The start: plays Unity's part (the scenes' root managers, frames), then prints the log and a summary.
// Usage: dotnet run --project host [seconds of game time, default 40] [save folder, default ./save]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// This is the name of the first scene loaded; RegisterScenes attaches the boot setup to it.
    /// </summary>
    public const string BootScene = "BootScene";

    public static int Main(string[] args)
    {
        // The game time is parsed with the invariant culture, so "12.5" reads the same in any
        // locale; an argument that is not a number throws before anything runs.
        float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 40f;
        // A relative path is resolved against the current directory. CreateDirectory does nothing
        // if the folder already exists.
        string saveFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "save");
        Directory.CreateDirectory(saveFolder);
        // Set before the first scene loads, so any code that reads EngineHost.PersistentDataPath
        // during loading sees this folder.
        EngineHost.PersistentDataPath = saveFolder;

        // NTP_Manager's time server: this machine's responder
        using (SntpResponder sntp = SntpResponder.Start())
        {
            // The scenes are registered before the first LoadScene call, so the boot scene's setup
            // exists when it is loaded. The NTP port comes from the responder started above.
            RegisterScenes(sntp.Port);
            EngineHost.LoadScene(BootScene);

            // Rounds up so a partial frame still runs: with a 0.5 s step, 40 s gives 80 frames and
            // 40.2 s gives 81.
            int frames = (int)Math.Ceiling(seconds / EngineHost.FrameStep);
            for (int i = 0; i < frames; i++)
            {
                EngineHost.Step();
                // Checked after every frame, so the switch away from LoadGameScene happens in the
                // same iteration in which loading reports done.
                LoadGameSceneLoader();
            }
        }

        // The log and summary are printed after the using block has disposed of the responder.
        PrintLog();
        PrintSummary(saveFolder);
        // Returns 0 only when a Load_Manager exists and reports its load as finished; otherwise it
        // returns 1.
        return Load_Manager._Load_Manager != null && Load_Manager._Load_Manager.IsLoadEnd() ? 0 : 1;
    }

    // LoadGameScene's own loader (not among the surviving files)
    public static void LoadGameSceneLoader()
    {
        // Acts only while LoadGameScene is active, so after the switch it stops firing. The
        // historical-mode flag chooses between the two game scenes.
        if (SceneManager.GetActiveScene().name == "LoadGameScene" && Load_Manager._Load_Manager != null
            && Load_Manager._Load_Manager.IsLoadEnd())
            SceneManager.LoadScene(Load_Manager._Load_Manager._IsHistoricalModeStart ? "HistoricalModeGameScene" : "GameScene");
    }

    public static void RegisterScenes(int sntpPort)
    {
        EngineHost.RegisterScene(BootScene, delegate
        {
            Setting_Manager setting = Root<Setting_Manager>("Setting_Manager");
            // the opening cinematics are missing: straight to the scene they lead to
            setting.l_OpeningSceneName = new List<string> { "LoadGameScene" };
            // Builds an inactive Loading object under a LoadFrame object, placed under the
            // Setting_Manager's transform.
            GameObject loading = new GameObject("Loading");
            loading.transform.SetParent(new GameObject("LoadFrame").transform);
            loading.transform.parent.SetParent(setting.transform);
            loading.SetActive(false);

            Root<Platform_Manager>("Platform_Manager")._StoreOption = Platform_Manager.StoreOption.GooglePlayStore;
            NTP_Manager ntp = Root<NTP_Manager>("NTP_Manager");
            // Points the NTP manager at the local responder's port on the loopback address.
            ntp._NTPHost = "127.0.0.1";
            ntp._NTPPort = sntpPort;
            Option_Manager options = Root<Option_Manager>("Option_Manager");
            // the scene's links: the game's own addresses are not among the files
            options._QnAURL = "https://airwar.example.com/qna";
            options._FaceBookURL = "https://airwar.example.com/facebook";
            options._MarketURL = "market://details?id=com.example.airwar";
        });

        // LoadGameScene contains only a Load_Manager.
        EngineHost.RegisterScene("LoadGameScene", delegate { Root<Load_Manager>("Load_Manager"); });

        EngineHost.RegisterScene("GameScene", delegate
        {
            Camera camera = Root<Camera>("Main Camera");
            // The camera is tagged MainCamera, and Camera_Manager goes on the camera's own object.
            camera.tag = "MainCamera";
            camera.gameObject.AddComponent<Camera_Manager>();
            Root<Game_Manager>("Game_Manager");
            Root<PlaneSet_Manager>("PlaneSet_Manager");
            Root<UIPanel>("UI Root").gameObject.AddComponent<UI_Manager>();
            Root<AntiAir_Manager>("AntiAir_Manager");
            Root<Fade_Manager>("Fade_Manager");
            Root<Audio_Manager>("Audio_Manager");
            Root<Audio_Pool>("Audio_Pool");
            Root<Bomb_Pool>("Bomb_Pool");
            Root<Explosion_Pool>("Explosion_Pool");
            Root<Tutorial_Manager>("Tutorial_Manager");
            Root<AD_Manager>("AD_Manager");
            Root<Achievement_Manager>("Achievement_Manager");
        });

        // This is the historical-mode counterpart of GameScene. It uses HistoricalMode_Manager and
        // UI_HistoricalMode_Manager in place of Game_Manager and UI_Manager, and has no bomb or
        // explosion pools, tutorial, ad or achievement managers.
        EngineHost.RegisterScene("HistoricalModeGameScene", delegate
        {
            Camera camera = Root<Camera>("Main Camera");
            camera.tag = "MainCamera";
            camera.gameObject.AddComponent<Camera_Manager>();
            Root<HistoricalMode_Manager>("HistoricalMode_Manager");
            Root<PlaneSet_Manager>("PlaneSet_Manager");
            Root<UIPanel>("UI Root").gameObject.AddComponent<UI_HistoricalMode_Manager>();
            Root<AntiAir_Manager>("AntiAir_Manager");
            Root<Fade_Manager>("Fade_Manager");
            Root<Audio_Manager>("Audio_Manager");
            Root<Audio_Pool>("Audio_Pool");
        });
    }

    /// <summary>
    /// Each call creates a new root GameObject with the given name, adds one T component and
    /// returns it; two calls with the same name give two separate objects.
    /// </summary>
    static T Root<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    static void PrintLog()
    {
        // one line per distinct message, with how often it came
        Console.WriteLine("== log ==");
        // Messages with the same headline are merged. GroupBy keeps the order in which each
        // headline first appeared.
        foreach (IGrouping<string, string> line in EngineHost.Log.GroupBy(Headline))
            Console.WriteLine(line.Count() > 1 ? line.Key + "  (x" + line.Count() + ")" : line.Key);
    }

    static string Headline(string message)
    {
        string[] lines = message.Split('\n');
        // Finds the first trimmed stack line that does not start with "at System." or "at
        // UnityEngine.".
        string where = lines.Skip(1).Select(l => l.Trim()).FirstOrDefault(l => !l.StartsWith("at System.") && !l.StartsWith("at UnityEngine."));
        // For example, "Error\n  at System.X\n  at Foo.Bar()" becomes "Error at Foo.Bar()". A
        // message with no other stack line keeps its first line untrimmed.
        return where == null ? lines[0] : lines[0].Trim() + " " + where;
    }

    static void PrintSummary(string saveFolder)
    {
        Console.WriteLine("== summary ==");
        Console.WriteLine("scene:  " + SceneManager.GetActiveScene().name + "   game time: " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
        Load_Manager load = Load_Manager._Load_Manager;
        // When loading did not finish, only the scene and game time are printed.
        if (load == null || !load.IsLoadEnd())
        {
            Console.WriteLine("the game did not load");
            return;
        }
        LocalGame_Data game = load._LocalGame_Data;
        Console.WriteLine("stage:  " + game._StageNum);
        Console.WriteLine("Budget: " + game._BudgetMD.ConvertText() + "   Orders: " + game._OrderMD.ConvertText() + "   Fame: " + game._FameMD.ConvertText());
        // Lists every file in the save folder, sorted by full path, with its size.
        foreach (string file in Directory.GetFiles(saveFolder).OrderBy(f => f))
            Console.WriteLine("save:   " + file + " (" + new FileInfo(file).Length + " bytes)");
    }
}
