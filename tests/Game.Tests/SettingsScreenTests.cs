/*
 * Tests of the Settings screen that drive it only through UI_Manager. Open builds the Setting
 * frame's buttons, sliders, labels and coupon input under the category frame, wires every page
 * button to Setting_CheckButon, and then taps the bottom Setting button so Setting_InitFrame takes
 * up that hierarchy. Each test then taps buttons, sets sliders or types text, and checks the data
 * in Option_Manager, the ES2 saves, the Google Play and GLink counters or the URLs the engine
 * opened. Frame is needed after a change that the screen only reads in its per-frame SettingUI
 * pass. Every test runs inside a RulesGame and ends by checking that EngineHost.Log is empty.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuScreen;

// The Settings screen (UI_Setting) through UI_Manager.Setting_CheckButon and its frame: options, volumes and the language
// kept by Option_Manager, the coupon, the store's services behind sign-in, and the community links.
public class SettingsScreenTests
{
    /// <summary>
    /// Every button on the Settings page and its sub-pages gets this UI_Manager method name in
    /// Open, so one handler decides by the tapped button what to do; the spelling must match the
    /// method's name as it stands.
    /// </summary>
    const string Check = "Setting_CheckButon";

    /// <summary>
    /// Three toggles are flipped once each and both volume sliders are moved, then a fresh
    /// Option_Manager in a new process must read back the same values from the save.
    /// </summary>
    [Fact]
    public void OptionsAndVolumes_ChangedOnTheScreen_AreSaved_AndComeBackInANewProcess()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Manager();
            Transform setting = Open(ui);
            string[] toggles = { "PowerSaveUI", "OpeningSkipOption", "BuffPushVibration" };
            // The starting states differ per toggle: power-save UI and opening skip start OFF and
            // buff push vibration starts ON, so one tap each must give the inverse.
            Assert.Equal(new[] { "OFF", "OFF", "ON" }, toggles.Select(b => Shown(setting, b + "/Cost")));
            foreach (string toggle in toggles)
                Tap(Find(setting, toggle));
            Assert.Equal(new[] { "ON", "ON", "OFF" }, toggles.Select(b => Shown(setting, b + "/Cost")));
            Node(setting, "BGM").GetComponent<UISlider>().value = 0.25f;
            Node(setting, "SE").GetComponent<UISlider>().value = 0.5f;
            // The slider values are only taken up in the screen's frame pass, so without this
            // Frame the saved volumes would not be the 0.25 and 0.5 checked below.
            Frame(ui);
            Assert.Empty(EngineHost.Log);

            // A new process over the same folder drops the in-memory state, so the Option_Manager
            // made next can only get these values from what was saved to disk.
            RulesGame.NewProcess(g.Folder);
            Option_Data options = new GameObject("Option_Manager").AddComponent<Option_Manager>()._Option_Data;
            Assert.Equal(new[] { true, true, false }, new[] { options._IsPowerSaveUI, options._IsOpeningSkip, options._IsBuffPushVibration });
            Assert.Equal(new[] { 0.25f, 0.5f }, new[] { options._BGMVolume, options._SEVolume });
        }
    }

    /// <summary>
    /// Picking German must change the Option_Data language at once, re-text the on-screen toggle
    /// labels, mark only German as active, and write the choice into the BT_Option save.
    /// </summary>
    [Fact]
    public void Language_Switched_LabelsShowTheNewLanguage_AndItIsSaved()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform setting = Open(Manager());
            // The first tap opens the language sub-page; the second picks a language on it.
            Tap(Find(setting, "Language"));
            Tap(Find(setting, "InfoFrame/Language/German"));
            Assert.Equal(SystemLanguage.German, Option_Manager._Option_Manager._Option_Data._Language);
            // The German words show that the labels were rebuilt in the new language: the
            // HowToPlay popup toggle is on and power-save UI is off.
            Assert.Equal(new[] { "AN", "AUS" }, new[] { "HowToPlayPopup", "PowerSaveUI" }.Select(b => Shown(setting, b + "/Cost")));
            Assert.Equal(new[] { UI_CustomButton.ButtonStatus.B_Deactive, UI_CustomButton.ButtonStatus.B_Active },
                new[] { "English", "German" }.Select(b => Find(setting, "InfoFrame/Language/" + b)._BS));
            // The saved copy is read back with ES2 so the check does not rely on the in-memory
            // Option_Data alone.
            Assert.Equal(SystemLanguage.German, ES2.Load<Option_Data>("BT_Option")._Language);
            Assert.Empty(EngineHost.Log);
        }
    }

    /// <summary>
    /// A code added to the game's code table pays its 30 Orders once. Repeating it, a
    /// case-differing spelling, or any code while the network is unreachable each give their own
    /// result text.
    /// </summary>
    [Fact]
    public void Coupon_AValidCodePaysOnce_AUsedOrUnknownCodeOrNoNetworkIsRefusedWithItsMessage()
    {
        using (RulesGame g = new RulesGame())
        {
            // The code is added to the loaded table at runtime, so the test does not depend on
            // which codes the data ships with.
            g.Load._SOGameCode_Data.l_Data.Add(new GameCode_Data { _CodeName = "TESTPILOT", _RewardOrders = 30 });
            Transform setting = Open(Manager()), coupon = setting.Find("InfoFrame/Coupon");
            Tap(Find(setting, "Coupon"));
            // The helper types the code into the input, taps Check and returns the Result label's
            // text, which is the localisation key because that label has no localiser attached.
            Func<string, string> redeem = code =>
            {
                Node(coupon, "EventInput").GetComponent<UIInput>().value = code;
                Tap(Find(coupon, "Check"));
                return Shown(coupon, "Result");
            };
            Assert.Equal("UI_SETUP_COUPON_TEXT_04", redeem("TESTPILOT"));
            Assert.Equal("UI_SETUP_COUPON_TEXT_08", redeem("TESTPILOT"));   // used
            // The lowercase spelling is refused as unknown, so matching against _CodeName is
            // case-sensitive.
            Assert.Equal("UI_SETUP_COUPON_TEXT_06", redeem("testpilot"));   // no such code
            EngineHost.InternetReachability = NetworkReachability.NotReachable;
            g.Load._SOGameCode_Data.l_Data.Add(new GameCode_Data { _CodeName = "OFFLINE", _RewardOrders = 5 });
            // OFFLINE is valid and unused, so text 05 can only come from the unreachable network.
            Assert.Equal("UI_SETUP_COUPON_TEXT_05", redeem("OFFLINE"));

            // Only the first redemption paid: the total is the single 30 Orders from TESTPILOT,
            // and OFFLINE added nothing.
            Assert.Equal("30", g.Game._OrderMD.ConvertTextNormal());
            Assert.Equal(new[] { "TESTPILOT" }, g.Game._GameCodeContainer.l_GameCode);
            Assert.Empty(EngineHost.Log);
        }
    }

    /// <summary>
    /// Before sign-in, leaderboard and achievements do not open and cloud save only asks for a
    /// connection. After sign-in all three reach the service, and the cloud save uploads the local
    /// BT_SGD bytes under the lock frame.
    /// </summary>
    [Fact]
    public void StoreBuild_LeaderBoardAchievementsAndCloudSave_ReachTheServiceOnlyOnceSignedIn()
    {
        using (RulesGame g = new RulesGame())
        {
            GooglePlayManager play = GooglePlayManager.Instance;
            // The counters are read first and compared as deltas, because the service singletons
            // may already hold counts when this test starts.
            int boards = play._LeaderBoardsUIOpenCount, achievements = play._AchievementsUIOpenCount;
            int logins = GooglePlayConnection.Instance._ConnectRequestCount;
            // A local BT_SGD save must exist for the cloud save to upload and for the check
            // against ES2.LoadRaw further down.
            g.Load.SaveGameData();
            EngineHost.RunSeconds(1f);
            UI_Manager ui = Manager();
            // UI_Manager needs a lock frame to show while the upload is in progress; this test
            // checks that it shows and then hides.
            ui._LockFrame = Add<UIPanel>(ui.transform, "LockFrame");
            Transform setting = Open(ui), cloud = setting.Find("InfoFrame/CloudSave");
            try
            {
                Tap(Find(setting, "LeaderBoard"));
                Tap(Find(setting, "Achievement"));
                Tap(Find(setting, "CloudSave"));
                // Unsigned, the leaderboard and achievement counts stay unchanged, and the
                // CloudSave tap adds exactly one connect request instead.
                Assert.Equal(new[] { boards, achievements, logins + 1 },
                    new[] { play._LeaderBoardsUIOpenCount, play._AchievementsUIOpenCount, GooglePlayConnection.Instance._ConnectRequestCount });
                // Load stays disabled while nothing has been saved to the cloud.
                Assert.False(Enabled(Find(cloud, "Load")));
                Tap(Find(cloud, "Save"));
                Tap(Find(cloud, "InfoFrame/Save/Confirm"));
                Frame(ui);
                Assert.False(Node(cloud, "InfoFrame/Save/Result").GetComponent<UILabel>().enabled);   // the service refused it

                GooglePlayConnection.SignIn();
                Tap(Find(setting, "LeaderBoard"));
                Tap(Find(setting, "Achievement"));
                Tap(Find(setting, "CloudSave"));
                Tap(Find(cloud, "Save"));
                Tap(Find(cloud, "InfoFrame/Save/Confirm"));
                // The lock frame is up between Confirm and the next Frame, while the save is still
                // in progress.
                Assert.True(ui._LockFrame.gameObject.activeSelf);
                Frame(ui);
                Assert.Equal(new[] { boards + 1, achievements + 1 }, new[] { play._LeaderBoardsUIOpenCount, play._AchievementsUIOpenCount });
                // The snapshot stored under BT_SGD must be byte-for-byte the local save file.
                Assert.Equal(ES2.LoadRaw("BT_SGD"), GooglePlaySavedGamesManager.Instance.LoadSnapshotByName("BT_SGD").bytes);
                Assert.True(Node(cloud, "InfoFrame/Save/Result").GetComponent<UILabel>().enabled);
                Assert.False(ui._LockFrame.gameObject.activeSelf);
                // After one successful cloud save, Load becomes available.
                Assert.True(Enabled(Find(cloud, "Load")));
                Assert.Empty(EngineHost.Log);
            }
            finally
            {
                // The connection state is reset even when an assert fails, so a signed-in state
                // does not carry over into other tests.
                GooglePlayConnection.State = GPConnectionState.STATE_UNCONNECTED;
            }
        }
    }

    /// <summary>
    /// Under the Debug store option, the three store services and the three community buttons are
    /// disabled, while the coupon button is still enabled.
    /// </summary>
    [Fact]
    public void DebugBuild_StoreServicesAndCommunityButtonsAreOff()
    {
        using (RulesGame g = new RulesGame())
        {
            // The store option must be set before Open, because Setting_InitFrame decides which
            // buttons are enabled when the page is set up.
            Platform_Manager._Platform_Manager._StoreOption = Platform_Manager.StoreOption.Debug;
            Transform setting = Open(Manager());
            Assert.All(new[] { "LeaderBoard", "Achievement", "CloudSave", "QnA", "FaceBook", "NaverCafe" },
                b => Assert.False(Enabled(Find(setting, b))));
            Assert.True(Enabled(Find(setting, "Coupon")));
            Assert.Empty(EngineHost.Log);
        }
    }

    /// <summary>
    /// QnA and FaceBook open their pages through the engine's URL opener in that order, while
    /// NaverCafe goes through the GLink cafe and starts its widget.
    /// </summary>
    [Fact]
    public void CommunityLinks_OpenTheScenesPagesThroughOption_Manager_AndTheCafe()
    {
        using (RulesGame g = new RulesGame())
        {
            GLink cafe = GLink.sharedInstance();
            // The cafe's page count is read first and compared as a delta, since the GLink shared
            // instance may already hold opened pages.
            int pages = cafe.l_OpenedPage.Count;
            Transform setting = Open(Manager());
            Tap(Find(setting, "QnA"));
            Tap(Find(setting, "FaceBook"));
            Tap(Find(setting, "NaverCafe"));
            // NaverCafe adds no URL here; only the two pages tapped before it are opened by the
            // engine.
            Assert.Equal(new[] { "https://airwar.example.com/qna", "https://airwar.example.com/facebook" }, EngineHost.OpenedURLs);
            Assert.Equal(pages + 1, cafe.l_OpenedPage.Count);
            Assert.True(cafe._IsWidgetStarted);
            Assert.Empty(EngineHost.Log);
        }
    }

    // UI_Manager's frame for the open Settings screen (SettingUI): the sliders and the cloud save are followed there.
    static void Frame(UI_Manager ui) { ui.gameObject.SendMessage("SettingUI", null, SendMessageOptions.RequireReceiver); }

    // The Settings frame under the category frame, opened by its main button; returns its page (InfoFrame/Setting).
    static Transform Open(UI_Manager ui)
    {
        // The Setting frame sits under UI_Manager's category frame; the page returned to the tests
        // is its InfoFrame/Setting.
        Transform root = Node(ui._CategoryFrame.transform, "Setting");
        // The frame's own tab button gets no method name, unlike the page buttons below.
        Button(root, "ButtonFrame/Setting");
        Transform setting = Node(root, "InfoFrame/Setting");
        // Every main page button gets the shared Setting_CheckButon handler.
        foreach (string button in new[] { "LeaderBoard", "NaverCafe", "Achievement", "CloudSave", "QnA", "Credit", "FaceBook", "HowToPlayPopup",
            "HowToPlay", "PowerSaveMode", "PowerSaveUI", "AutoReadyAirRaid", "AutoReadyEvent", "OpeningSkipOption", "BuffPushVibration",
            "AirRaidPushVibration", "Coupon", "Language" })
            Button(setting, button, Check);
        // The BGM and SE sliders are the ones the volume test moves and SettingUI reads.
        Add<UISlider>(setting, "BGM");
        Add<UISlider>(setting, "SE");

        Transform info = Node(setting, "InfoFrame");
        foreach (string button in new[] { "CloudSave/Back", "CloudSave/Save", "CloudSave/Load", "HowToPlay/Back", "HowToPlay/Category",
            "HowToPlay/InfoFrame/Back", "Credit/Back", "Coupon/Back", "Coupon/Check", "Language/Back", "Language/Korean",
            "Language/English", "Language/Russian", "Language/German" })
            Button(info, button, Check);
        Label(info, "CloudSave/Date/Value");
        // The cloud Save and Load sub-pages get the same set of description, progress and result
        // labels and the same three buttons.
        foreach (string page in new[] { "CloudSave/InfoFrame/Save/", "CloudSave/InfoFrame/Load/" })
        {
            foreach (string label in new[] { "Description01", "Description02", "Process01", "Process02", "Result" })
                Label(info, page + label);
            foreach (string button in new[] { "Confirm", "Cancel", "Back" })
                Button(info, page + button, Check);
        }
        Text(info, "HowToPlay/InfoFrame/Name");
        Text(info, "HowToPlay/InfoFrame/Name/Description");
        // The coupon result is a plain label, so Shown returns the raw localisation key set by the
        // screen.
        Text(info, "Coupon/Result");
        Node(info, "Coupon/EventInputNull");
        Add<UIInput>(info, "Coupon/EventInput");

        // This tap must come last: Setting_InitFrame sets up the page from the hierarchy built
        // above, so any node added after it would not be taken up.
        Tap(Button(ui.transform, "Bottom/Setting", "Setting_InitFrame"));
        return setting;
    }
}
