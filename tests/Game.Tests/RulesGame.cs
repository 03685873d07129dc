using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game the rule tests play on: a new process over a temporary save folder, booted through the host's scenes with the
// SNTP responder until a new game is loaded and the network time known (random draws seeded); then what the game scene adds:
// Achievement_Manager and a plane (no body) in every slot, as Game_Manager puts them.
public sealed class RulesGame : IDisposable
{
    /// <summary>
    /// Each instance has its own folder under the temp path, so runs never read each other's save
    /// files.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "RulesTests", Guid.NewGuid().ToString("N"));
    readonly SntpResponder sntp = SntpResponder.Start();

    public RulesGame()
    {
        // The seed is fixed so the random draws made during boot are the same on every run.
        UnityEngine.Random.InitState(5);
        Directory.CreateDirectory(Folder);
        NewProcess(Folder);
        Boot(sntp);
        // The boot loop gives up after 600 frames without failing. This check turns a stalled boot
        // into an error here rather than a confusing failure later.
        if (!NTP_Manager._NTP_Manager.IsInitNTP() || !Load.IsLoadEnd())
            throw new InvalidOperationException("the game did not boot");
        new GameObject("Achievement_Manager").AddComponent<Achievement_Manager>();
        GivePlanes(Game);
    }

    // A new process of the game over the save folder: no objects, no singletons.
    public static void NewProcess(string folder)
    {
        EngineHost.Reset();
        // Every static instance is cleared, so the next scene's managers register themselves
        // instead of an earlier test's.
        Load_Manager._Load_Manager = null;
        Option_Manager._Option_Manager = null;
        NTP_Manager._NTP_Manager = null;
        Platform_Manager._Platform_Manager = null;
        Tutorial_Manager._Tutorial_Manager = null;
        Achievement_Manager._Achievement_Manager = null;
        Game_Manager._Game_Manager = null;
        // This folder is where this process's ES2 files are read and written.
        EngineHost.PersistentDataPath = folder;
    }

    // The boot scene until LoadGameScene is active and the network time is known.
    public static void Boot(SntpResponder sntp)
    {
        Program.RegisterScenes(sntp.Port);
        EngineHost.LoadScene(Program.BootScene);
        // The loop runs at most 600 frames, 2 ms apart. Both the scene and the network time are
        // required before it stops.
        for (int i = 0; i < 600 && (SceneManager.GetActiveScene().name != "LoadGameScene" || !NTP_Manager._NTP_Manager.IsInitNTP()); i++)
        {
            EngineHost.Step();
            Thread.Sleep(2);
        }
    }

    // A plane (no body) in every slot, as Game_Manager puts them.
    public static void GivePlanes(LocalGame_Data game)
    {
        foreach (Slot_Data slot in game.a_BomberSlot.Concat(game.a_FighterSlot))
        {
            GameObject plane = new GameObject("Plane");
            // The plane is inactive before AddComponent, so Air_Method is attached without the
            // plane running any frames.
            plane.SetActive(false);
            slot._Air_Method = plane.AddComponent<Air_Method>();
        }
    }

    public Load_Manager Load { get { return Load_Manager._Load_Manager; } }
    public LocalGame_Data Game { get { return Load_Manager._Load_Manager._LocalGame_Data; } }
    public static DateTime Now { get { return NTP_Manager._NTP_Manager.GetNowTime(); } }

    public void Dispose()
    {
        // The responder is stopped and the engine reset before the folder is deleted, so nothing
        // is still writing into it.
        sntp.Dispose();
        EngineHost.Reset();
        Game_Manager._Game_Manager = null;
        // Reachability is host state shared between tests (the coupon test sets NotReachable), so
        // it is put back here.
        EngineHost.InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Directory.Delete(Folder, true);
    }
}
