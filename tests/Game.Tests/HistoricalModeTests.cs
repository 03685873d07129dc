/*
 * Drives historical mode through its scenes on a booted game. Mission deals and starts the day's
 * event, loads HistoricalModeGameScene and adds the children, UI frames and Resources prefabs its
 * managers look up, then returns the HistoricalMode_Manager. Build and Prefab read lines of the
 * form "path:letters", each letter in Parts adding components to the path's last object; Screen
 * and Result add the squadron slide and the result frame with buttons wired by handler name. The
 * tests then run frames or call pilot methods directly, and NextScene follows a fade into the next
 * scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static MenuScreen;

// Historical mode: the lobby starts the day's event, a mission flies its waves to the end, a pilot's kills, skills, ace and
// retirement, the squadron screen and the result; the scene's objects and prefabs are built here as the scene gives them.
public class HistoricalModeTests
{
    /// <summary>
    /// An unknown letter throws KeyNotFoundException in Build; 'B' adds UISprite, UIButton and
    /// UI_CustomButton together, the three that Button and Tap look up.
    /// </summary>
    static readonly Dictionary<char, Action<GameObject>> Parts = new Dictionary<char, Action<GameObject>>
    {
        { 'P', o => o.AddComponent<UIPanel>() }, { 'W', o => o.AddComponent<UIWidget>() }, { 'S', o => o.AddComponent<UISprite>() },
        { 'L', o => o.AddComponent<UILabel>() }, { 'M', o => o.AddComponent<Localization_Method>() }, { 'A', o => o.AddComponent<TweenAlpha>() },
        { 'B', o => { o.AddComponent<UISprite>(); o.AddComponent<UIButton>(); o.AddComponent<UI_CustomButton>(); } },
        { 'D', o => o.AddComponent<UISlider>() }, { 'T', o => o.AddComponent<TweenPosition>() }, { 'Z', o => o.AddComponent<TweenScale>() },
        { 'C', o => o.AddComponent<TweenColor>() }, { 'F', o => o.AddComponent<UI_FollowTarget>() }, { 'X', o => o.AddComponent<ParticleSystem>() },
        { 'R', o => o.AddComponent<MeshRenderer>() }, { 'H', o => o.AddComponent<Parachute_Method>() }, { 'I', o => o.AddComponent<UITexture>() },
        { 'U', o => { o.AddComponent<AudioSource>(); o.AddComponent<Audio_Method>(); } },
    };

    // What a scene or prefab holds under root: "path:parts", the parts (letters above) on the path's last object.
    static Transform Build(Transform root, params string[] lines)
    {
        foreach (string line in lines)
        {
            // "FadeFrame/FadeIn:WA" makes FadeFrame and FadeIn and puts a UIWidget and a
            // TweenAlpha on FadeIn; a line without a colon only makes the objects.
            string[] part = line.Split(':');
            Transform t = MenuScreen.Node(root, part[0]);
            foreach (char c in part.Length > 1 ? part[1] : "")
                Parts[c](t.gameObject);
        }
        // The root is returned, not the last object, so callers chain Find from it.
        return root;
    }

    static Transform Prefab(string path, params string[] lines)
    {
        // The prefab is named after its last path segment, e.g. "Plane" from "Plane" and "H_Open"
        // from "Prefab/.../H_Open".
        GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        EngineHost.SetResource(path, prefab);
        return Build(prefab.transform, lines);
    }

    // The fade-in ends, its OnFinished in the prefab loads LoadGameScene, and that scene's loader (the host's) goes on.
    static string NextScene(Transform fadeIn)
    {
        // The fade counts as ended once its TweenAlpha disables itself; after five seconds the
        // assert fails instead of waiting on.
        Assert.True(RunUntil(() => !fadeIn.GetComponent<TweenAlpha>().enabled, 5f));
        // Calling LoadClearScene directly does what the prefab's OnFinished would, and the steps
        // around the host's loader let each scene change take effect.
        fadeIn.gameObject.AddComponent<UI_LoadClearScene>().LoadClearScene();
        EngineHost.Step();
        Program.LoadGameSceneLoader();
        EngineHost.Step();
        return SceneManager.GetActiveScene().name;
    }

    // Deals the day's event and starts it as the lobby does, loads its scene and gives what the scene and its prefabs hold:
    // the children of the root managers, the frames the screen's opening shows, the terrain, the opening, the plane root
    // with its parachute, the pilots' atlas and blank plane bodies (none with bodies false).
    static HistoricalMode_Manager Mission(RulesGame g, bool bodies)
    {
        // The event is dealt, its level data set and the mode started in this order before the
        // scene loads, so the scene finds the day's level data.
        g.Game._HistoricalModeContainer.RefreshControl();
        g.Game.SetHistoricalModeLevelData();
        g.Game.HistoricalModeStart();
        EngineHost.LoadScene("HistoricalModeGameScene");
        HistoricalModeLevel_Data level = g.Game._HistoricalModeLevel_Data;
        Build(GameObject.Find("Fade_Manager").transform, "Fade:X");
        Build(GameObject.Find("Audio_Pool").transform, "Audio:U");
        Build(GameObject.Find("AntiAir_Manager").transform, "Aim");
        Build(GameObject.Find("UI Root").transform, "LoadFrame:P", "PauseFrame:P", "WinRewardFrame:P", "LoseRewardFrame:P",
            "LockFrame:P", "MainFrame:P", "FollowInfoFrame:P", "FadeFrame:P", "FadeFrame/FadeOut:WA", "FadeFrame/FadeIn:WA",
            "FadeFrame/FadeInEventFirstEncount:WA", "FadeFrame/FadeOutEventFirstEncount:WA",
            "PopupFrame:P", "PopupFrame/MissionSquardPopup", "PopupFrame/StagePopup:A",
            "PopupFrame/StagePopup/Name:LM", "PopupFrame/StagePopup/Description:LM", "PopupFrame/SlotChangePopup:A");
        // The ground prefab carries the sky ball renderer, and the opening prefab the camera its
        // animation needs.
        Prefab("Prefab/Historical_BG/" + level._GroundResourceIndex, "Skyball_WithoutCap:R");
        Prefab("Prefab/Plane/HistoricalModeAnim/" + level._OpeningResource, "H_Open_Camera");
        // The plane template is inactive with an inactive parachute under it and becomes
        // PlaneSet_Manager's root for new planes.
        GameObject plane = Prefab("Plane", "Parachute:H").gameObject;
        plane.AddComponent<Air_Method>()._Parachute = plane.transform.Find("Parachute");
        plane.transform.Find("Parachute").gameObject.SetActive(false);
        plane.SetActive(false);
        PlaneSet_Manager._PlaneSet_Manager._PlaneRoot = plane;
        ((UIAtlas)Resources.Load("UI/Atlas_Pilot", typeof(UIAtlas))).spriteList.Add(new UISpriteData { name = level._Nation + "_Pilot_01" });
        // With bodies false no plane body is registered, which the retry test uses; each body's
        // Mesh child spans 10 by 2 by 8 units.
        foreach (Plane_Data body in bodies ? g.Load.HMUF_SOPlane_Data.l_Data.Concat(g.Load.HMEF_SOPlane_Data.l_Data) : new Plane_Data[0])
            Prefab("Prefab/Plane/HistoricalModeFighter/" + body._PlaneResource, "Mesh").Find("Mesh").gameObject.AddComponent<MeshFilter>()
                .mesh.vertices = new[] { new Vector3(-5f, -1f, -4f), new Vector3(5f, 1f, 4f) };
        return GameObject.Find("HistoricalMode_Manager").GetComponent<HistoricalMode_Manager>();
    }

    [Fact]
    public void Lobby_ShowsTheDaysEvent_ItsStartMarksItPlayedAndSaves_AndTheHistoricalSceneComesNext()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalModeContainer history = g.Game._HistoricalModeContainer;
            history.RefreshControl();   // as LocalGame_Data.SetNormalGame deals the day's event
            g.Game.SetHistoricalModeLevelData();
            EngineHost.LoadScene("GameScene");
            // The whole popup is built under UI Root, and Find returns its HistoricalModeFrame for
            // the asserts.
            Transform frame = Build(GameObject.Find("UI Root").transform, "FadeFrame:P", "FadeFrame/FadeIn:WA", "HistoricalModeFrame:P",
                "HistoricalModeFrame/Name:LM", "HistoricalModeFrame/LastWaitTime:LM", "HistoricalModeFrame/LastWaitTimer:L", "HistoricalModeFrame/Image:I",
                "HistoricalModeFrame/Description:LM", "HistoricalModeFrame/RewardList01:LM", "HistoricalModeFrame/RewardList01/IsGetDecal:LM",
                "HistoricalModeFrame/RewardList02:LM", "HistoricalModeFrame/Start:B").Find("HistoricalModeFrame");
            UI_Manager ui = GameObject.Find("UI Root").GetComponent<UI_Manager>();
            // One step lets UI_Manager start before the popup is made.
            EngineHost.Step();
            // GameScene's opening (another job) ends by making the popup; its loop refreshes it and runs the buttons' handlers by name.
            ui.HistoricalModePopup_Init();
            // Invoke with no delay schedules the handlers by name, so they run on the following
            // step.
            ui.Invoke("HistoricalModePopup_Open", 0f);
            ui.Invoke("HistoricalModePopupUI", 0f);
            EngineHost.Step();
            Assert.True(frame.gameObject.activeSelf);
            Assert.Equal(Localization_Method.GetText(g.Game._HistoricalModeInfo_Data._EventNameIndex), frame.Find("Name").GetComponent<UILabel>().text);
            // The start button is enabled because the dealt event is still open.
            Assert.True(frame.Find("Start").GetComponent<UIButton>().enabled);

            // The start handler runs by name, as the button would.
            ui.Invoke("HistoricalModePopup_Start", 0f);
            EngineHost.Step();
            // Starting closes the day's event, sets the load flag, and the save read back already
            // records it started.
            Assert.False(history.IsActive());
            Assert.True(g.Load._IsHistoricalModeStart);
            Assert.True(ES2.Load<SaveGame_Data>("E_BT_SGD")._HistoricalModeContainer._IsStart);
            // The fade leads through the loader to the historical scene, whose manager then
            // exists.
            Assert.Equal("HistoricalModeGameScene", NextScene(GameObject.Find("UI Root").transform.Find("FadeFrame/FadeIn")));
            Assert.NotNull(GameObject.Find("HistoricalMode_Manager"));
        }
    }

    [Fact]
    public void Mission_ItsLegionsAndPilotsComeFromTheTables_EnergyTicks_WavesFight_AndTheLastWaveDownWinsIt()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = (int)UnlockNumber.Unlock_AntiAirNum;   // aces come, each roll wins
            g.Game._LevelBalance_Data._AceRate = 100f;
            HistoricalMode_Manager mission = Mission(g, true);
            List<HistoricalModeLevelBalance_Data> waves = g.Game.l_HistoricalModeLevelBalance_Data;
            // Up to five seconds of frames for the mission's init before the legions are counted.
            Assert.True(RunUntil(() => mission.IsInitStatusEnd(), 5f));
            // The legions are expected to hold none, the wave's allies, the wave's enemies, none
            // and one ace, at indexes 0 to 4.
            Assert.Equal(new[] { 0, waves[0].l_PlaneResource.Count, waves[0].l_EnemyPlaneResource.Count, 0, 1 },
                mission.l_LegionList.Select(legion => legion.l_Data.Count));
            // Each ally starts at the health SetHM_PlaneData gives the wave's user plane, and each
            // enemy at the wave's _EnemyHPDefault.
            Assert.All(mission.l_LegionList[1].l_Data, ally => Assert.Equal(g.Load.SetHM_PlaneData(1, waves[0]._UserPlaneIndex, 0)._Health, ally._PlaneStatus._Health));
            Assert.All(mission.l_LegionList[2].l_Data, enemy => Assert.Equal(waves[0]._EnemyHPDefault, enemy._PlaneStatus._Health));
            List<string> names = g.Load.SetHistoricalModePilotNameData(g.Game._HistoricalModeLevel_Data._Nation).Select(n => n._NameIndex).ToList();
            // The intersect with the nation's name list, counted distinct, must equal the ally
            // count, so each ally gets a different name from that list.
            Assert.Equal(mission.l_LegionList[1].l_Data.Count, mission.l_PlaneSlot.Select(p => p._PilotName).Intersect(names).Distinct().Count());

            // The copy is taken before five seconds of frames, after which energy must be exactly
            // five higher, e.g. 120 to 125.
            Money_Data energy = new Money_Data(g.Game._HistoricalModeMD);
            EngineHost.RunSeconds(5f);
            energy.Plus(5);
            Assert.Equal(energy.ConvertTextNormal(), g.Game._HistoricalModeMD.ConvertTextNormal());

            Assert.True(RunUntil(() => mission._WaveCount == 1, 10f));
            Assert.Equal(GameStatus.S_Fight, mission._GameStatus);
            // In wave 1 the target count equals the wave's enemies and the ace legion is active.
            Assert.Equal(waves[0].l_EnemyPlaneResource.Count, mission._TargetOBJCount);
            Assert.True(mission.l_LegionList[4]._IsActive);
            Assert.True(RunUntil(() => mission._WaveCount == 2, 600f));
            Assert.False(mission.l_LegionList[4]._IsActive);   // the downed ace waits out its limit of waves
            // By wave 2 some pilot has kills, yet the event is not won until the last wave.
            Assert.True(mission.l_PlaneSlot.Sum(p => p._KillCount) > 0);
            Assert.False(g.Game._HistoricalModeContainer.IsWin());
            Assert.True(RunUntil(() => g.Game._HistoricalModeContainer.IsWin(), 900f));
            // The win comes with every wave flown, the status back at S_Wate and every enemy at
            // zero health, and no loss.
            Assert.Equal(waves.Count, mission._WaveCount);
            Assert.Equal(GameStatus.S_Wate, mission._GameStatus);
            Assert.All(mission.l_LegionList[2].l_Data, enemy => Assert.Equal(0, enemy._PlaneStatus._Health));
            Assert.False(g.Game._HistoricalModeContainer.IsLose());
        }
    }

    [Fact]
    public void Pilot_KillsGiveExpAndLevels_SkillsAreLearntWithEnergyAndRunOut_TheAceBuffsTheSquad_AndARetiredPilotIsReplaced()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalMode_Manager mission = Mission(g, true);
            Assert.True(RunUntil(() => mission._WaveCount == 1, 15f));
            // The balance row at index 1 is the one the rewards and ace index below are expected
            // to follow while _WaveCount is 1.
            HistoricalModeLevelBalance_Data wave = g.Game.l_HistoricalModeLevelBalance_Data[1];
            PlaneSlot pilot = mission.l_PlaneSlot[0];
            Air_Method plane = mission.l_LegionList[1].l_Data[0];
            Money_Data energy = new Money_Data(g.Game._HistoricalModeMD);
            for (int kill = 0; kill < 5; kill++)
                pilot.GetReward(1, 2);   // as Air_Method reports its plane's kill
            pilot.GetReward(2, 2);   // a kill by the enemy's side pays nothing
            // Expected energy is five kills' _AirRewardDefault less skill 0's cost, paid at
            // SkillLearn below, e.g. 100 + 5 * 10 - 30 = 120.
            energy.Plus(5 * wave._AirRewardDefault);
            energy.Minus(pilot.l_SkillData[0]._SkillCost);
            // Five kills bring level 1, one skill point and the level-up mark.
            Assert.Equal(new[] { 5, 1, 1 }, new[] { pilot._KillCount, pilot._Level, pilot.SkillPointCheck() });
            Assert.True(pilot._IsLevelUp);

            pilot.SkillLearn(0);
            pilot.SkillUse(0);
            Assert.Equal(energy.ConvertTextNormal(), g.Game._HistoricalModeMD.ConvertTextNormal());
            Assert.Equal(0, pilot.SkillPointCheck());
            int damage = mission.l_PlaneStatus[0]._Atk_Damage01;
            // The skill raises damage by its StatusValue01 percent, rounded, e.g. round(40 * 1.25)
            // = 50.
            Assert.Equal(Mathf.RoundToInt(damage * (1f + pilot.l_SkillData[0]._StatusValue01 * 0.01f)), plane._PlaneStatus._Atk_Damage01);
            // Just past its duration the damage is back to base, and a second use during the
            // cooldown leaves it there.
            EngineHost.RunSeconds(pilot.l_SkillData[0]._DurationTime + 0.1f);
            Assert.Equal(damage, plane._PlaneStatus._Atk_Damage01);
            pilot.SkillUse(0);
            Assert.Equal(damage, plane._PlaneStatus._Atk_Damage01);
            Assert.True(pilot.SkillCoolTime(0) > 0f);

            // Promotion replaces skill 0 with Ace_1_1 and sets the plane's damage from the wave's
            // ace plane data.
            pilot.AcePromotion();
            Assert.Equal(new[] { "Ace_1_1", g.Load.SetHM_PlaneData(1, wave._UserAceIndex, 0)._Atk_Damage01.ToString() },
                new[] { pilot.l_SkillData[0]._Index, plane._PlaneStatus._Atk_Damage01.ToString() });
            pilot.GetReward(1, 4);
            // The buff's position is looked up by index name because promotion changed the pilot's
            // skill list.
            int buff = pilot.l_SkillData.FindIndex(skill => skill._Index == "Ace_3_2");
            pilot.SkillLearn(buff);
            pilot.SkillUse(buff);
            energy = new Money_Data(g.Game._HistoricalModeMD);
            mission.l_PlaneSlot[1].GetReward(1, 2);
            // A wingman's kill pays _AirRewardDefault plus the buff's StatusValue01 percent of it,
            // rounded, e.g. 10 + round(10 * 50 * 0.01) = 15.
            energy.Plus(wave._AirRewardDefault + Mathf.RoundToInt(wave._AirRewardDefault * pilot.l_SkillData[buff]._StatusValue01 * 0.01f));
            Assert.Equal(energy.ConvertTextNormal(), g.Game._HistoricalModeMD.ConvertTextNormal());

            PlaneSlot wingman = mission.l_PlaneSlot[1];
            Air_Method wingmanPlane = mission.l_LegionList[1].l_Data[1];
            string name = wingman._PilotName;
            // Enemy-side hits, side 2, continue until the wingman's plane is down.
            while (wingmanPlane._PlaneStatus._Health > 0)
                wingmanPlane.SetDamageCheck(2, 0, mission.l_LegionList[2].l_Data[0]._PlaneStatus);   // an enemy's hits
            // At 14.9 seconds the wingman is still retired and within 0.2 more it is back, so the
            // retirement lasts about fifteen seconds.
            EngineHost.RunSeconds(14.9f);
            Assert.True(wingman.IsRetire());
            Assert.True(RunUntil(() => !wingman.IsRetire(), 0.2f));
            // The returning pilot is new: no kills, level 0, another name, and the plane back at
            // full health.
            Assert.Equal(new[] { 0, 0 }, new[] { wingman._KillCount, wingman._Level });
            Assert.NotEqual(name, wingman._PilotName);
            Assert.Equal(wingmanPlane._PlaneStatus._MaxHealth, wingmanPlane._PlaneStatus._Health);
            // About fifteen seconds have passed since the buff was used, so this brings the run to
            // its full duration, after which no slot keeps a reward factor.
            EngineHost.RunSeconds(pilot.l_SkillData[buff]._DurationTime - 15f);
            Assert.All(mission.l_PlaneSlot, slot => Assert.Equal(0f, slot._SkillBuffRewardFactor));

            while (wingmanPlane._PlaneStatus._Health > 0)
                wingmanPlane.SetDamageCheck(2, 0, mission.l_LegionList[2].l_Data[0]._PlaneStatus);
            int last = pilot.l_SkillData.FindIndex(skill => skill._Index == "Ace_3_4");
            pilot.SkillLearn(0);
            pilot.SkillLearn(last);
            pilot.SkillUse(0);
            pilot.SkillUse(last);
            EngineHost.Step();   // one plane down: Ace_1_1's damage and Ace_3_4's retire time buffs grow by it
            // After one step both growing buffs show on the wingman as factors above zero.
            Assert.All(new[] { wingman._SkillBuffDamageFactor, wingman._SkillBuffRetireTimeFactor }, factor => Assert.True(factor > 0f));
            PlaneStatus enemy = mission.l_LegionList[2].l_Data[0]._PlaneStatus;
            int health = plane._PlaneStatus._Health;
            plane.SetDamageCheck(2, 0, enemy);   // the squad's damage buff is not the enemy's
            Assert.Equal(health - enemy._Atk_Damage01, plane._PlaneStatus._Health);
        }
    }

    static UI_CustomButton Button(Transform root, string path, string method)
    {
        UI_CustomButton button = root.Find(path).GetComponent<UI_CustomButton>();
        // Slot 1 of the button's _MethodName array holds the handler name its click runs.
        button._MethodName[1] = method;
        return button;
    }

    static void Tap(Transform root, string path)
    {
        root.Find(path).GetComponent<UI_CustomButton>().Active();   // the button's click in the prefab
        // Two steps pass after the click before the caller reads the screen.
        EngineHost.Step(2);
    }

    // The screen's top bar, its bottom bar with the squadron slide, and the mark over each plane; returns the slide.
    static Transform Screen()
    {
        // FollowInfoFrame/Plane is the template for the marks over planes, and MainFrame is
        // returned for the bars.
        Transform main = Build(GameObject.Find("UI Root").transform, "FollowInfoFrame/Plane:PF", "FollowInfoFrame/Plane/Number:L",
            "FollowInfoFrame/Plane/HP:S").Find("MainFrame");
        Build(main, "Top/SquardronCondition/Foreground:SD", "Top/Orders/Count:L", "Top/Budget/Count:L", "Bottom:W",
            "Bottom/InfoSlot/WaveProgress/Count:L", "Bottom/InfoSlot/SquardronSwitch:B", "Bottom/InfoSlot/CamModeSwitch:B");
        // The slide carries a TweenPosition, and everything after is built under it.
        Transform squad = Build(main, "Bottom/SquardronSlot:T").Find("Bottom/SquardronSlot");
        Build(squad, "PilotInfo/Flag:S", "PilotInfo/KillCount:L", "PilotInfo/Icon:S", "PilotInfo/Icon/Highlight:S", "PilotInfo/Level:L",
            "PilotInfo/Exp/Foreground:D", "PilotInfo/Name:L", "PilotInfo/NeedKillCount/Value:L", "PilotInfo/Dps/Value:L", "PilotInfo/Turn/Value:L",
            "PilotInfo/Speed/Value:L", "PilotInfo/AcePromotion:B", "PilotInfo/Minimal/Level:L", "PilotInfo/Minimal/Name:L",
            "PilotInfo/Minimal/Exp/Foreground:D", "AcePromotion/Name:L", "AcePromotion/Condition:L", "AcePromotion/Promotion:B",
            "PilotLog/Minimal/SkillType:ZS", "PilotLog/Minimal/SkillType/Status:LM", "PilotLog/Minimal/SkillType/Status/Skill01:LM",
            "PilotLog/Minimal/SkillType/Status/Skill02:LM", "SkillInfo/Icon:S", "SkillInfo/Type:S", "SkillInfo/Name:LM", "SkillInfo/Description:LM",
            "SkillInfo/CoolTime/Value:L", "SkillInfo/LastSkillPoint/Value:L", "SkillInfo/LearnPrice/Button:B");
        // Six skill slots and six squadron slots, four log rows and three camera modes, named with
        // two digits, e.g. Skill00, Slot05, SkillType04 and Mode02.
        for (int i = 0; i < 6; i++)
        {
            string skill = "SkillSlot/Skill0" + i, slot = "SquardronSlot/Slot0" + i, log = "PilotLog/SkillType0" + (i + 1);
            Build(squad, skill + "/IsLevelUp:S", skill + "/Icon:B", skill + "/Icon/CoolTimeInner:S", skill + "/Icon/CoolTimeOuter:S", skill + "/Type:S",
                slot + ":B", slot + "/HP:S", slot + "/Icon:S", slot + "/Fire:C", slot + "/Condition:L", slot + "/IsAce", slot + "/IsLevelUp", slot + "/Lock");
            Button(squad, skill + "/Icon", "Bottom_SkillUse");
            Button(squad, slot, "Bottom_SquardronSelect");
            if (i < 4)
                Build(squad, log + ":SZ", log + "/Status:LM", log + "/Status/Skill01:LM", log + "/Status/Skill02:LM");
            if (i < 3)
                Build(main, "Bottom/InfoSlot/CamModeSwitch/ButtonRoot/Mode0" + i + ":BTZ", "Bottom/InfoSlot/CamModeSwitch/ButtonRoot/Mode0" + i + "/Select");
        }
        Button(main, "Bottom/InfoSlot/SquardronSwitch", "Bottom_OpenSquardronSlide");
        Button(squad, "SkillInfo/LearnPrice/Button", "Bottom_SkillLearn");
        Button(squad, "PilotInfo/AcePromotion", "Bottom_AcePromotion");
        Button(squad, "AcePromotion/Promotion", "Bottom_AcePromotionStart");
        // The icon uses the atlas Mission gave a pilot sprite, so the pilot's icon name is found.
        squad.Find("PilotInfo/Icon").GetComponent<UISprite>().atlas = (UIAtlas)Resources.Load("UI/Atlas_Pilot", typeof(UIAtlas));
        return squad;
    }

    [Fact]
    public void SquadronScreen_SelectsAPilot_LearnsAndUsesItsSkill_AndPromotesItToAceFromLevel3()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalMode_Manager mission = Mission(g, true);
            Transform squad = Screen();
            Assert.True(RunUntil(() => mission._WaveCount == 1, 15f));
            PlaneSlot pilot = mission.l_PlaneSlot[2];
            // Five kills give this pilot a level up and a skill point, as in the pilot test.
            for (int kill = 0; kill < 5; kill++)
                pilot.GetReward(1, 2);
            // The switch sits under the slide's parent, Bottom, so the path starts at InfoSlot.
            Tap(squad.parent, "InfoSlot/SquardronSwitch");
            Assert.True(squad.Find("SquardronSlot/Slot02/IsLevelUp").gameObject.activeSelf);
            // Selecting the slot clears its level-up mark and shows its name and level.
            Tap(squad, "SquardronSlot/Slot02");
            Assert.False(pilot._IsLevelUp);
            Assert.Equal(new[] { pilot._PilotName, pilot.Level() },
                new[] { squad.Find("PilotInfo/Name").GetComponent<UILabel>().text, squad.Find("PilotInfo/Level").GetComponent<UILabel>().text });

            Tap(squad, "SkillSlot/Skill00/Icon");
            Assert.True(squad.Find("SkillInfo").gameObject.activeSelf);
            Assert.True(squad.Find("SkillInfo/LearnPrice/Button").GetComponent<UIButton>().enabled);
            // Learning through the price button spends the one skill point, and a second tap on
            // the icon uses the skill and shows its cooldown.
            Tap(squad, "SkillInfo/LearnPrice/Button");
            Assert.True(pilot.l_SkillGet[0]);
            Assert.Equal(0, pilot.SkillPointCheck());
            Tap(squad, "SkillSlot/Skill00/Icon");
            Assert.True(pilot.IsSkillActive(0));
            Assert.True(squad.Find("SkillSlot/Skill00/Icon/CoolTimeOuter").gameObject.activeSelf);

            Tap(squad, "PilotInfo/AcePromotion");
            UIButton promotion = squad.Find("AcePromotion/Promotion").GetComponent<UIButton>();
            // Promotion is disabled at level 1; twenty-five more kills, thirty in all, bring level
            // 3 and enable it.
            Assert.False(promotion.enabled);
            for (int kill = 0; kill < 25; kill++)
                pilot.GetReward(1, 2);
            EngineHost.Step();
            Assert.Equal(3, pilot._Level);
            Assert.True(promotion.enabled);
            // Promoting hides the promotion entry and shows the ace mark on slot 2, with nothing
            // logged.
            Tap(squad, "AcePromotion/Promotion");
            Assert.True(pilot._IsAce);
            Assert.False(squad.Find("PilotInfo/AcePromotion").gameObject.activeSelf);
            Assert.True(squad.Find("SquardronSlot/Slot02/IsAce").gameObject.activeSelf);
            Assert.Empty(EngineHost.Log);
        }
    }

    // The result frames (the reward button's name is the prefab's); the AD_Manager comes over from GameScene.
    static Transform Result(RulesGame g)
    {
        // AD_Manager is made here so the result frame finds it.
        new GameObject("AD_Manager").AddComponent<AD_Manager>();
        Transform frame = GameObject.Find("UI Root").transform.Find("LoseRewardFrame");
        Build(frame, "Name:LM", "LastWaveCount:L", "HarfRewardResult:LM", "ResultParameter/Foreground:D", "ResultParameter/HarfRewardResultAnchor:S",
            "FullRewardResult:LM", "RewardResult/HarfReward/Fail", "RewardResult/HarfReward/Reward01:LM", "RewardResult/HarfReward/Reward02:LM",
            "RewardResult/HarfReward/Reward02/IsGetDecal:LM", "RewardResult/FullReward/Fail", "RewardResult/FullReward/Reward01:LM",
            "RewardResult/FullReward/Reward02:LM", "Retry:B", "GetReward:B");
        Button(frame, "Retry", "HistoricalModeResultPopup_Retry");
        Button(frame, "GetReward", "HistoricalModeResultPopup_GetReward");
        return frame;
    }

    static string Wallet(LocalGame_Data game)
    {
        // The wallet reads budget, orders, fame and decal count, e.g. "1,000/50/0/3".
        return string.Join("/", game._BudgetMD.ConvertTextNormal(), game._OrderMD.ConvertTextNormal(), game._FameMD.ConvertTextNormal(),
            game.l_DecalContainer.Count(decal => decal._IsGet));
    }

    [Fact]
    public void Result_ASquadronDownAfterTwoOfThreeWaves_ShowsAndPaysTheHalfRewardsOnce()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalModeContainer history = g.Game._HistoricalModeContainer;
            HistoricalMode_Manager mission = Mission(g, true);
            Screen();
            Transform frame = Result(g);
            // The run waits for wave 2 with one target left and no pilot retired, so the squadron
            // can be downed in one go.
            Assert.True(RunUntil(() => mission._WaveCount == 2 && mission._TargetOBJCount == 1 && !mission.l_PlaneSlot.Any(p => p.IsRetire()), 600f));
            List<Air_Method> allies = mission.l_LegionList[1].l_Data, enemies = mission.l_LegionList[2].l_Data;
            // Every enemy, then every ally, is hit to zero with the other side's stats.
            foreach (Air_Method enemy in enemies)
                while (enemy._PlaneStatus._Health > 0)
                    enemy.SetDamageCheck(1, 0, allies[0]._PlaneStatus);
            foreach (Air_Method ally in allies)
                while (ally._PlaneStatus._Health > 0)
                    ally.SetDamageCheck(2, 0, enemies[0]._PlaneStatus);
            Assert.True(RunUntil(() => history.IsLose(), 10f));
            EngineHost.Step();
            Assert.Equal(2, mission._WaveCount);
            Transform marks = GameObject.Find("FollowInfoFrame").transform;   // child 0 is the template
            Assert.All(Enumerable.Range(1, allies.Count), i => Assert.Equal(0f, marks.GetChild(i).Find("HP").GetComponent<UISprite>().fillAmount));
            Assert.True(frame.gameObject.activeSelf);
            // The remaining waves are shown, e.g. three waves less two flown gives "1".
            Assert.Equal((g.Game.l_HistoricalModeLevelBalance_Data.Count - 2).ToString(), frame.Find("LastWaveCount").GetComponent<UILabel>().text);
            // Only the half rewards are shown, both of them; the full rewards stay hidden.
            Assert.Equal(new[] { true, true, false, false }, new[] { "HarfReward/Reward01", "HarfReward/Reward02", "FullReward/Reward01", "FullReward/Reward02" }
                .Select(reward => frame.Find("RewardResult/" + reward).gameObject.activeSelf));
            Assert.False(frame.Find("Retry").GetComponent<UIButton>().enabled);   // no ad ready

            Money_Data[] paid = { new Money_Data(g.Game._BudgetMD), new Money_Data(g.Game._OrderMD), new Money_Data(g.Game._FameMD) };
            int decals = g.Game.l_DecalContainer.Count(decal => decal._IsGet);
            for (int i = 0; i < history.l_HarfReward.Count; i++)
            {
                // The first three reward kinds add to budget, orders and fame in that order, and
                // any other kind counts one decal.
                int kind = Array.IndexOf(new[] { "예산", "명령서", "명성", "도색" }, history.l_HarfReward[i]._RewardStatusIndex);
                if (kind < 3)
                    paid[kind].Plus(history.l_HarfRewardResult[i]);
                else
                    decals++;
            }
            // The second tap must pay nothing more, so the wallet shows the half rewards once and
            // the load flag is cleared.
            Tap(frame, "GetReward");
            Tap(frame, "GetReward");
            Assert.Equal(string.Join("/", paid.Select(money => money.ConvertTextNormal())) + "/" + decals, Wallet(g.Game));
            Assert.False(g.Load._IsHistoricalModeStart);
        }
    }

    [Fact]
    public void Result_RetriesTheEventOnlyThroughAFinishedRewardedAd()
    {
        using (RulesGame g = new RulesGame())
        {
            HistoricalModeContainer history = g.Game._HistoricalModeContainer;
            Mission(g, false);   // no plane in the air: the squadron is down when the opening ends
            Screen();
            Transform frame = Result(g);
            // With no plane bodies the squadron is lost within twenty seconds.
            Assert.True(RunUntil(() => history.IsLose(), 20f));
            EngineHost.Step();
            // Retry stays disabled until the recovery ad is ready with a finished result.
            UIButton retry = frame.Find("Retry").GetComponent<UIButton>();
            Assert.False(retry.enabled);
            UnityEngine.Advertisements.Advertisement.SetReady("recovery_Ads_01", UnityEngine.Advertisements.ShowResult.Finished);
            EngineHost.Step();
            Assert.True(retry.enabled);
            string wallet = Wallet(g.Game);
            // Retrying spends the ad, leaves the wallet unchanged and clears the loss.
            frame.Find("Retry").GetComponent<UI_CustomButton>().Active();
            EngineHost.Step();
            Assert.False(history.IsLose());
            Assert.False(UnityEngine.Advertisements.Advertisement.IsReady("recovery_Ads_01"));
            Assert.Equal(wallet, Wallet(g.Game));
            // The fade leads back to the historical scene with the mode started again.
            Assert.Equal("HistoricalModeGameScene", NextScene(GameObject.Find("UI Root").transform.Find("FadeFrame/FadeIn")));
            Assert.True(g.Load._IsHistoricalModeStart);
            Assert.False(history.IsLose());   // the replay starts unlost
        }
    }
}
