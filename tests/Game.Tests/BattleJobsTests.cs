/*
 * Runs the main battle on a booted game. Battle registers blank models for every terrain and plane
 * resource, builds the GameScene managers with the children and fields they look up, and steps
 * until Game_Manager and Camera_Manager finish their init; only then does it add BattleUI, which
 * calls UI_Manager's private battle frames each update. The tests steer the fight with screen taps
 * (Tap, Fight) and runs of frames, read money through Money, and check stage progress, combat
 * damage and rewards, anti-air targeting and the boss weak point, the air raid's timing bonus, and
 * the balloon encounter.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static MenuScreen;

// Battle jobs: Game_Manager's stage, Air_Method's combat and rewards, AntiAir_Manager's aim and the air raid, in the
// stand-in's frames on the booted game; the test builds only what GameScene and its prefabs give that code (art left blank).
public class BattleJobsTests
{
    /// <summary>
    /// This is the open generic AddComponent&lt;T&gt;; Node closes it per type with
    /// MakeGenericMethod, so component types chosen at run time can be added.
    /// </summary>
    static readonly MethodInfo AddComponent = typeof(GameObject).GetMethod("AddComponent");
    /// <summary>
    /// Labels that are also localized take both components, in this order.
    /// </summary>
    static readonly Type[] Text = { typeof(UILabel), typeof(Localization_Method) };

    // An object of the scene by its path under root (made as needed), with the components it carries.
    static Transform Node(Transform root, string path, params Type[] parts)
    {
        // The path is made as needed, but the parts are added on every call, so calling Node twice
        // with parts on one path adds them twice.
        Transform t = MenuScreen.Node(root, path);
        foreach (Type part in parts)
            AddComponent.MakeGenericMethod(part).Invoke(t.gameObject, null);
        return t;
    }

    static object Call(object target, string method)
    {
        // Only private parameterless instance methods are found; for a public or missing name
        // GetMethod returns null and the Invoke throws.
        return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
    }

    // A model in the Resources folder: a mesh, and the damage point with the engine-break point under it.
    static void Model(string path)
    {
        GameObject model = new GameObject(path.Split('/').Last());
        MeshFilter mesh = Add<MeshFilter>(model.transform, "Mesh");
        // Two opposite corners make the mesh's bounds span 10 by 2 by 10 units around the origin
        // rather than being empty.
        mesh.mesh.vertices = new[] { new Vector3(-5f, -1f, -5f), new Vector3(5f, 1f, 5f) };
        mesh.gameObject.AddComponent<MeshRenderer>().materials = new[] { new Material() };
        Node(model.transform, "WeaponRoot/01");
        Node(model.transform, "DamageRoot/Break");
        // The model is registered under its Resources path, so the game's loads by that path
        // receive it.
        EngineHost.SetResource(path, model);
    }

    // The battle's part of UI_Manager's frame loop, the anti-air HUD and the air raid (its other frames are the screens' part).
    class BattleUI : MonoBehaviour
    {
        void Update()
        {
            // Each frame the four private methods run in this order, the anti-air init and UI
            // first, then the air raid's.
            foreach (string part in new[] { "AntiAir_InitFrame", "AntiAirUI", "AirRaid_InitFrame", "AirRaidUI" })
                Call(UI_Manager._UI_Manager, part);
        }
    }

    // GameScene: the managers the battle waits for, with the children and Inspector fields they look up, the UI frames of the
    // anti-air HUD and the air raid; the stage's terrain and plane models in the Resources folder. Frames until the stage is
    // built. UI_Manager runs its own InitStatus, then leaves the frame loop to BattleUI; its opening (popups of the screens'
    // part) is taken as played.
    static Game_Manager Battle(RulesGame g)
    {
        Load_Manager load = g.Load;
        // One terrain model per level row, named by its ground resource index, so any stage the
        // tests pick has its terrain.
        foreach (Level_Data level in load._SOLevel_Data.l_Data)
            Model("Prefab/Terrain/" + level._GroundResourceIndex);
        // Each plane table is paired with its folder, and each row's resource becomes a model at
        // Prefab/Plane/<folder>/<resource>.
        foreach (var folder in new[] { Tuple.Create("AllyBomber", load.UB_SOPlane_Data), Tuple.Create("AllyFighter", load.UF_SOPlane_Data),
            Tuple.Create("EnemyFighter", load.EF_SOPlane_Data), Tuple.Create("EnemyBomber", load.EB_SOPlane_Data),
            Tuple.Create("EnemyZeppelin", load.Z_SOPlane_Data), Tuple.Create("EnemyBalloon", load.B_SOPlane_Data) })
            foreach (Plane_Data plane in folder.Item2.l_Data)
                Model("Prefab/Plane/" + folder.Item1 + "/" + plane._PlaneResource);

        Camera_Manager cam = new GameObject("Camera_Manager").AddComponent<Camera_Manager>();
        Node(cam.transform, "AngleRoot/Skyball_WithoutCap", typeof(MeshRenderer));
        // The camera sits under AngleRoot and is tagged MainCamera so Camera.main finds it for
        // Tap's screen conversion.
        Camera main = Add<Camera>(cam.transform, "AngleRoot/Main Camera");
        main.tag = "MainCamera";
        // The camera is 600 up and 400 back, pitched 55 degrees down, so planes near the origin
        // fall inside its view.
        main.transform.localPosition = new Vector3(0f, 600f, -400f);
        main.transform.localRotation = Quaternion.Euler(55f, 0f, 0f);
        // The sky ball gets one day and one night material so each list has at least one entry.
        cam.l_SkyBallDayM.Add(new Material());
        cam.l_SkyBallNightM.Add(new Material());

        Game_Manager game = new GameObject("Game_Manager").AddComponent<Game_Manager>();
        Node(game.transform, "WeatherRoot");

        GameObject planeRoot = new GameObject("PlaneRoot"), parachute = new GameObject("Parachute");
        // The plane root and its parachute start inactive, as templates, and the root's Air_Method
        // holds the parachute.
        planeRoot.SetActive(false);
        parachute.SetActive(false);
        parachute.AddComponent<Parachute_Method>();
        planeRoot.AddComponent<Air_Method>()._Parachute = parachute.transform;
        new GameObject("PlaneSet_Manager").AddComponent<PlaneSet_Manager>()._PlaneRoot = planeRoot;

        Node(new GameObject("AntiAir_Manager").AddComponent<AntiAir_Manager>().transform, "Aim");
        Node(new GameObject("Fade_Manager").AddComponent<Fade_Manager>().transform, "FadeCloud", typeof(ParticleSystem));
        Node(new GameObject("Audio_Pool").AddComponent<Audio_Pool>().transform, "Audio", typeof(AudioSource), typeof(Audio_Method));
        Node(new GameObject("Bomb_Pool").AddComponent<Bomb_Pool>().transform, "Bomb", typeof(ParticleSystem), typeof(Bomb_Method));
        // The explosion holds three effect children, each with a particle system under Particle.
        Transform explosion = Node(new GameObject("Explosion_Pool").AddComponent<Explosion_Pool>().transform, "Explosion", typeof(Explosion_Method));
        foreach (string effect in new[] { "Eff_Bomb_Explosion_01", "Eff_Bomb_Explosion_02", "Eff_Bomb_Explosion_03" })
            Node(explosion, effect + "/Particle", typeof(ParticleSystem));
        new GameObject("Audio_Manager").AddComponent<Audio_Manager>();

        // UI_Manager goes on a UIPanel root in layer 5, and its camera's mask 1 << 5 = 32 draws
        // only that layer.
        UI_Manager ui = new GameObject("UI Root").AddComponent<UIPanel>().gameObject.AddComponent<UI_Manager>();
        ui.gameObject.layer = 5;
        Add<Camera>(ui.transform, "Camera").cullingMask = 1 << 5;
        // The five frames are UIPanels directly under the root.
        foreach (string frame in new[] { "LoadFrame", "FadeFrame", "MainFrame", "AntiAirFrame", "AirRaidFrame" })
            Node(ui.transform, frame, typeof(UIPanel));
        Add<TweenAlpha>(ui.transform, "FadeFrame/FadeIn").enabled = false;
        Transform reward = Node(ui.transform, "Reward");
        Node(reward, "OrderTarget");
        Node(reward, "BudgetTarget");
        Node(reward, "UI_Reward", typeof(UI_Reward));
        Option_Manager._Option_Manager._Option_Data._IsPowerSaveUI = true;   // the player's option: UI_Reward's coin effects stay off

        Transform aa = ui.transform.Find("AntiAirFrame");
        Node(aa, "FollowPlaneStatus", typeof(UIPanel), typeof(UI_FollowTarget));
        foreach (string mark in new[] { "TargetSymbol", "TargetBuff", "TargetPoint", "HP" })
            Node(aa, "FollowPlaneStatus/" + mark, typeof(UISprite));
        Node(aa, "EventResult", typeof(UIWidget));
        Node(aa, "EventResult/Fade", typeof(UISprite), typeof(TweenAlpha));
        Node(aa, "EventResult/Info", typeof(UIWidget), typeof(TweenAlpha));
        Node(aa, "EventResult/Info/Name", Text);
        Node(aa, "EventResult/Info/Count", typeof(UILabel));
        Node(aa, "BossStatus", typeof(UIWidget));
        Node(aa, "BossStatus/Name", typeof(UILabel));
        Node(aa, "BossStatus/HP", typeof(UISlider));
        Node(aa, "BossStatus/HP/Count", typeof(UILabel));
        Node(aa, "BossStatus/Timer", typeof(UISlider));
        Node(aa, "BossStatus/WeakInfo", typeof(UIWidget), typeof(TweenAlpha));
        Node(aa, "BossStatus/WeakInfo/Name", Text);
        Node(aa, "BossStatus/WeakInfo/Description", Text);
        Node(aa, "BossStatus/WeakIcon", typeof(UISprite));
        Node(aa, "BossStatus/WeakIcon/Fill", typeof(UISprite));
        Node(aa, "BossStatus/WeakIcon/EF_UI_Touch", typeof(ParticleSystem));
        Node(aa, "AimPoint", typeof(UI_FollowTarget));
        Node(aa, "AimPoint/Mark", typeof(UISprite));
        Node(aa, "TargetPoint", typeof(UI_FollowTarget));
        Node(aa, "TargetPoint/Mark", typeof(UISprite));
        Node(aa, "EncountStatus/NeedTargetSelect", typeof(TweenAlpha));
        Node(aa, "EncountStatus/TargetInfo", typeof(TweenAlpha));
        Node(aa, "EncountStatus/TargetInfo/Name", Text);
        Node(aa, "EncountStatus/TargetInfo/Description", Text);

        Transform ar = ui.transform.Find("AirRaidFrame");
        Node(ar, "StartCount", typeof(UILabel));
        Node(ar, "AirRaidTarget/Target", typeof(UIPanel), typeof(TweenScale), typeof(TweenAlpha), typeof(UI_FollowTarget));
        Node(ar, "AirRaidTarget/Target/Icon", typeof(UISprite));
        foreach (string side in new[] { "Left", "Right" })
        {
            Node(ar, "AirRaidTarget/Target/" + side, typeof(UIPanel), typeof(TweenScale));
            Node(ar, "AirRaidTarget/Target/" + side + "/Name", Text);
            Node(ar, "AirRaidTarget/Target/" + side + "/Result", Text);
        }
        Node(ar, "InfoFrame/RewardLevel/RewardStack", typeof(UILabel), typeof(TweenScale));
        Node(ar, "InfoFrame/RewardLevel/RewardScript", typeof(UILabel), typeof(Localization_Method), typeof(TweenScale));
        Node(ar, "InfoFrame/AutoModeAlarm");
        Node(ar, "InfoFrame/BombChargePoint", typeof(UISprite));
        for (int i = 1; i <= 5; i++)
            Node(ar, "InfoFrame/BombChargePoint/Bomb" + i, typeof(UISprite));
        for (int i = 1; i <= 3; i++)
        {
            Node(ar, "InfoFrame/AchievementLevel0" + i, typeof(UILabel), typeof(Localization_Method), typeof(TweenScale), typeof(TweenAlpha));
            Node(ar, "InfoFrame/Eff_UI_Button_Bomb0" + i + "/Particle", typeof(ParticleSystem));
        }

        ui.transform.localScale = Vector3.one * (2f / 1920f);   // NGUI's UIRoot: 2 / its height
        // One step lets UI_Manager run its own InitStatus; deactivating it afterwards stops its
        // own frame loop, which BattleUI replaces.
        EngineHost.Step();
        ui.gameObject.SetActive(false);
        // Setting the private _OpeningSequence to 0 is how the opening is taken as played;
        // GetField returns null and SetValue throws if the name does not match.
        ui.GetType().GetField("_OpeningSequence", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui, 0);
        // Failing here after ten seconds of frames ends the test at setup, not on some later
        // assert.
        if (!RunUntil(() => game.IsInitStatusEnd() && cam.IsInitStatusEnd(), 10f))
            throw new InvalidOperationException("the stage was not built");
        // BattleUI is added only after the stage exists, so its frame calls never run against a
        // stage still being built.
        new GameObject("BattleUI").AddComponent<BattleUI>();
        return game;
    }

    // A tap on the plane's place on the screen.
    static void Tap(Air_Method plane)
    {
        // The viewport point runs from 0 to 1 and is scaled to pixels, e.g. (0.5, 0.25) on a 1920
        // by 1080 screen gives (960, 270).
        Vector3 v = Camera.main.WorldToViewportPoint(plane._ThisT.position);
        EngineHost.MousePosition = new Vector3(v.x * Screen.width, v.y * Screen.height, 0f);
        // The button is down for one step and up for the next, so the game sees one press and one
        // release.
        EngineHost.SetMouseButton(0, true);
        EngineHost.Step();
        EngineHost.SetMouseButton(0, false);
        EngineHost.Step();
    }

    // The fight with the player's help: whenever no target is selected, a tap on a live enemy of the wave.
    static bool Fight(Game_Manager game, Func<bool> done, float seconds)
    {
        return RunUntil(delegate
        {
            // The first live plane of the enemy flight is tapped only while nothing is selected,
            // so the selection is not re-tapped every frame; done is checked every frame.
            Air_Method enemy = game.l_LegionList[(int)LegionNumber.EnemyFlight].l_Data.FirstOrDefault(a => a._OS == ObjectStatus.O_Live);
            if (AntiAir_Manager._AntiAir_Manager._SelectedTargetT == null && enemy != null)
                Tap(enemy);
            return done();
        }, seconds);
    }

    static long Money(Money_Data money)
    {
        // ConvertTextNormal gives the amount with thousands separators, so "5,000" parses to 5000;
        // text that is not digits and commas throws a FormatException.
        return long.Parse(money.ConvertTextNormal(), NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void Stage_TakesItsLegionsFromTheTables_AWaveEndsAtItsLastDown_AndTheWonStageMovesToTheNext()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._WarSituation = 80f;   // a stage two downs short of won
            Game_Manager game = Battle(g);
            LevelBalance_Data balance = g.Game._LevelBalance_Data;
            var wave = game.l_LegionList[(int)LegionNumber.EnemyFlight].l_Data;
            Assert.Equal(balance._WaveCount, wave.Count);
            Assert.All(wave, a => Assert.Equal(balance._EnemyHPDefault, a._PlaneStatus._MaxHealth));
            Assert.Equal(balance._AceIndex, game.l_LegionList[(int)LegionNumber.EnemyAce].l_Data[0]._PlaneStatus._Index);
            Assert.Empty(game.l_LegionList[(int)LegionNumber.EnemyBoss].l_Data);

            // The whole budget, not a gain, is later compared with three default fight rewards.
            long reward = 3 * g.Game.EnemyFightDefaultReward();
            // The first fight lasts until the war situation counts as won, yet the status stays
            // S_Fight until the wave's last plane is down.
            Assert.True(Fight(game, () => g.Game.WarSituationCheck(), 120f));
            Assert.Equal(GameStatus.S_Fight, game._GameStatus);
            Assert.True(Fight(game, () => game._GameStatus == GameStatus.S_Wate, 120f));   // the wave's last down
            Assert.All(wave, a => Assert.Equal(0, a._PlaneStatus._Health));
            // The stage number moves only on the step after S_Wate: 0 before it, 1 after, with the
            // war situation reset to 0.
            Assert.Equal(0, g.Game._StageNum);
            EngineHost.Step();
            Assert.Equal(1, g.Game._StageNum);
            Assert.Equal(0f, g.Game._WarSituation);
            Assert.Equal(reward, Money(g.Game._BudgetMD));
            // The save read back must already hold stage 1.
            Assert.Equal(1, ES2.Load<SaveGame_Data>("E_BT_SGD")._StageNum);
        }
    }

    [Fact]
    public void Combat_FightersFollowTheAutoAimOnly_AHitTakesTheAttackersDamage_ADownPaysItsReward_AndTheAceItsBountyForItsDowns()
    {
        using (RulesGame g = new RulesGame())
        {
            Game_Manager game = Battle(g);
            var fighters = game.l_LegionList[(int)LegionNumber.AllyFighter].l_Data;
            var wave = game.l_LegionList[(int)LegionNumber.EnemyFlight].l_Data;
            Air_Method target = null;
            // The condition also stores the first live enemy in target as a side effect, so the
            // tap below uses the plane found on the frame that passed.
            Assert.True(RunUntil(() => game._GameStatus == GameStatus.S_Fight && fighters.Count(a => a._OS == ObjectStatus.O_Live) == 3
                && (target = wave.FirstOrDefault(a => a._OS == ObjectStatus.O_Live)) != null, 60f));
            Tap(target);
            // In the starting auto mode every live fighter takes the tapped plane as its target.
            Assert.All(fighters.Where(a => a._OS == ObjectStatus.O_Live), a => Assert.Same(target, a._TargetMethod));
            AntiAir_Manager._AntiAir_Manager.SetAiMode();   // UI_Manager.Bottom_AiModeChange: manual aim
            Air_Method away = wave.First(a => a._OS == ObjectStatus.O_Return);   // no fighter's own pick: outside the war area
            Tap(away);
            Assert.Same(away, AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod);
            // In manual mode the tap changes the selection, but no fighter follows it to a
            // returning plane.
            Assert.DoesNotContain(fighters, a => a._TargetMethod == away);

            // the hits as the attacker's HitControl hands them on
            Air_Method fighter = fighters[0], enemy = wave[0], ace = game.l_LegionList[(int)LegionNumber.EnemyAce].l_Data[0];
            DayOnceQuest_Data quest = g.Game._DayOnceQuest_Data;
            // Only the daily quests whose condition is QUEST_Die count, and downs sums their
            // stacks, so one down should raise the sum by the number of such quests.
            var downQuest = Enumerable.Range(0, 3).Where(i => quest.GetQuestByType(i)._ConditionIndex == "QUEST_Die").ToList();
            Func<int> downs = () => downQuest.Sum(i => quest.a_Stack[i]);
            int health = enemy._PlaneStatus._Health, downQuests = downs();
            // One hit with weapon 1 lowers health by the fighter's Atk_Damage01, e.g. 100 health
            // and 12 damage leave 88.
            enemy.SetDamageCheck(1, fighter._ListNum, fighter._PlaneStatus);
            Assert.Equal(health - fighter._PlaneStatus._Atk_Damage01, enemy._PlaneStatus._Health);

            // The orders baseline has the old _StageOrderStack taken off, so the assert after the
            // down expects orders to move by exactly as much as that stack changes.
            long budget = Money(g.Game._BudgetMD), orders = Money(g.Game._OrderMD) - g.Game._StageOrderStack;
            float war = g.Game._WarSituation;
            // Each call is one hit; the loop ends on the first call that reports the plane downed.
            while (!enemy.SetDamageCheck(1, fighter._ListNum, fighter._PlaneStatus)) { }
            // The down pays EnemyFighterRewardBudget(1) to the budget and adds the level's
            // _AirWarsituation to the war situation.
            Assert.Equal(budget + g.Game.EnemyFighterRewardBudget(1), Money(g.Game._BudgetMD));
            Assert.Equal(orders + g.Game._StageOrderStack, Money(g.Game._OrderMD));
            Assert.Equal(war + g.Game._LevelBalance_Data._AirWarsituation, g.Game._WarSituation);
            Assert.Equal(downQuests + downQuest.Count, downs());

            budget = Money(g.Game._BudgetMD);
            ace._DownCount = 2;   // the ace has downed two of ours
            while (!ace.SetDamageCheck(1, fighter._ListNum, fighter._PlaneStatus)) { }
            LevelBalance_Data balance = g.Game._LevelBalance_Data;
            // The ace pays _AceReward plus its factor times its downs, cut to an int, e.g. 500 +
            // (int)(12.5 * 2) = 525.
            Assert.Equal(budget + balance._AceReward + (int)(balance._AceRewardFactor * 2), Money(g.Game._BudgetMD));
        }
    }

    [Fact]
    public void AntiAir_TheFireFollowsTheTappedTarget_AndInTheBossEventATapWearsTheWeakPointDown()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = 4;   // the boss stage, its war won
            g.Game.SetLevelData(4);
            g.Game._WarSituation = 100f;
            Game_Manager game = Battle(g);
            var wave = game.l_LegionList[(int)LegionNumber.EnemyFlight].l_Data;
            Air_Method bomber = game.l_LegionList[(int)LegionNumber.AllyBomber].l_Data[0];
            Assert.True(RunUntil(() => game._GameStatus == GameStatus.S_Fight && wave[0]._OS == ObjectStatus.O_Live, 60f));
            Tap(wave[0]);
            // A tap in the starting mode leaves the aim on Auto, and after a second the bomber
            // fires at the tapped plane.
            Assert.Equal(AntiAirType.Auto, AntiAir_Manager._AntiAir_Manager._AntiAirType);
            EngineHost.RunSeconds(1f);
            Assert.Same(wave[0], bomber._TargetMethod);
            Assert.True(wave[0]._PlaneStatus._Health < wave[0]._PlaneStatus._MaxHealth);
            Transform mark = UI_Manager._UI_Manager.transform.Find("AntiAirFrame/TargetPoint");   // UI_AntiAir's mark on the target
            Assert.True(mark.gameObject.activeSelf);
            // The TargetPoint mark is shown and follows the selected transform.
            Assert.Same(AntiAir_Manager._AntiAir_Manager._SelectedTargetT, mark.GetComponent<UI_FollowTarget>().target);

            var bosses = game.l_LegionList[(int)LegionNumber.EnemyBoss].l_Data;
            // The boss legion holds as many bosses as the level balance's _BossCount.
            Assert.Equal(g.Game._LevelBalance_Data._BossCount, bosses.Count);
            game._EventData.EventStart();   // UI_Manager.Push_EventReady
            Assert.True(RunUntil(() => game._GameStatus == GameStatus.S_Event, 60f));
            Air_Method part = AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod;
            float weak = part._WeakPoint._HP;
            int health = part._PlaneStatus._Health;
            // Ten press and release pairs at the last mouse position, two steps each, wear the
            // selected boss part down.
            for (int i = 0; i < 10; i++)
            {
                EngineHost.SetMouseButton(0, true);
                EngineHost.Step();
                EngineHost.SetMouseButton(0, false);
                EngineHost.Step();
            }
            // The part under attack must be the second boss of the legion.
            Assert.Same(bosses[1], part);
            // The weak point loses the health the part lost plus ten volleys, e.g. 1000 - 40 - 10
            // * 5 = 910.
            Assert.Equal(weak - (health - part._PlaneStatus._Health) - 10 * game.WeakPointDamage(), part._WeakPoint._HP);
            UISprite fill = UI_Manager._UI_Manager.transform.Find("AntiAirFrame/BossStatus/WeakIcon/Fill").GetComponent<UISprite>();
            // The icon's fill is one minus WeakPointHP(), compared to four decimal places.
            Assert.Equal(1f - part._WeakPoint.WeakPointHP(), fill.fillAmount, 4);

            float volley = game.WeakPointDamage();   // the boss's difficulty grows with the volleys its weak point takes
            // Only bosses[0]'s max HP is set in the sweep, so BossDifficulty must read that boss:
            // 10, 30, 50 and 70 volleys give EZ, NM, HD and IM.
            Assert.Equal(new[] { ARankDifficulty.EZ, ARankDifficulty.NM, ARankDifficulty.HD, ARankDifficulty.IM },
                new[] { 10, 30, 50, 70 }.Select(n => { bosses[0]._WeakPoint._MaxHP = n * volley; return (ARankDifficulty)game.BossDifficulty(); }));
        }
    }

    [Fact]
    public void AirRaid_TheTapsTimingGivesItsGradesAndCombos_AndTheGroundRewardEndsTheStage()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = 3;   // the air-raid stage, its war won
            g.Game.SetLevelData(3);
            g.Game._WarSituation = 100f;
            Game_Manager game = Battle(g);
            Assert.True(RunUntil(() => game._GameStatus == GameStatus.S_Fight, 30f));
            game._AirRaidData.AirRaidStart();   // UI_Manager.Push_AirRaidReady
            Assert.True(RunUntil(() => game._GameStatus == GameStatus.S_Attack, 60f));
            Func<int, int> bonus = g.Game.GroundBonus;
            // The expected stack is GroundBonus summed over a fixed list of arguments, the
            // bracketed group counted four times, and the budget must rise by GetGroundReward of
            // it.
            int stack = bonus(-3) + bonus(-2) + bonus(-1) + 4 * (3 * bonus(5) + bonus(6) + bonus(0) + bonus(1) + bonus(2)) + bonus(7);
            long budget = Money(g.Game._BudgetMD) + g.Game.GetGroundReward(stack);

            // every target's five bombs: perfect, perfect, good, missed, perfect
            float[] late = { 0f, 0f, 0.15f, float.NaN, 0f };
            // The charge point's children are the bombs in order, and child 0 is read each frame
            // to see a new set arrive.
            Transform bombs = UI_Manager._UI_Manager.transform.Find("AirRaidFrame/InfoFrame/BombChargePoint");
            var taps = new System.Collections.Generic.List<float>();
            float lastX = 0f;
            Assert.True(RunUntil(delegate
            {
                float x = bombs.GetChild(0).localPosition.x;
                if (x < lastX - 100f)   // the next target's bombs come in; each is on time when it has come 540 to the right
                    for (int i = 0; i < late.Length; i++)
                        if (!float.IsNaN(late[i]))
                            taps.Add(Time.time - bombs.GetChild(i).localPosition.x / 540f + late[i]);
                lastX = x;
                // A tap fires when the earliest planned time falls within one and a half frames;
                // only the front is removed, so the times must be added in rising order.
                bool tap = taps.Count > 0 && taps[0] <= Time.time + 1.5f * Time.deltaTime;
                if (tap)
                    taps.RemoveAt(0);
                // The button is set every frame, so it is down for exactly the single frame of
                // each tap.
                EngineHost.SetMouseButton(0, tap);
                // The run ends when the stage has moved on to 4, which the ground reward is
                // expected to cause.
                return g.Game._StageNum == 4;
            }, 60f));

            // The bonus the UI shows must equal the expected stack, and the budget must have
            // received its reward once.
            Assert.Equal(stack, UI_Manager._UI_Manager.GetGroundRewardBonus());
            Assert.Equal(budget, Money(g.Game._BudgetMD));
        }
    }

    [Fact]
    public void Encounter_TheBalloonComesAfterItsTableTimeOfFighting_AndATapPopsItForItsReward()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = 5;   // encounters open from stage 5
            g.Game.SetLevelData(5);
            Game_Manager game = Battle(g);
            var balloon = game.l_LegionList[(int)LegionNumber.Balloon];
            float fought = 0f;
            Assert.True(RunUntil(delegate
            {
                // Only frames in S_Fight count, so the check below measures fighting time and not
                // the opening.
                if (game._GameStatus == GameStatus.S_Fight) fought += Time.deltaTime;
                return balloon._IsActive;
            }, 200f));
            LevelEncounterObject_Data table = game._BalloonLEOD;
            // The balloon must not come before the table's _MinTime plus three seconds of
            // fighting.
            Assert.True(fought >= table._MinTime + 3);

            Air_Method b = balloon.l_Data[0];
            // The balloon is tapped only once it is below the top tenth of the view, where the tap
            // lands on the screen.
            Assert.True(RunUntil(() => Camera.main.WorldToViewportPoint(b._ThisT.position).y < 0.9f, 60f));
            long budget = Money(g.Game._BudgetMD);
            Tap(b);
            EngineHost.Step();
            // The gain must be a whole number of default fight rewards, between _MinRewardCount
            // and _MaxRewardCount - 1, e.g. 1500 over a default of 500 gives 3.
            long reward = (Money(g.Game._BudgetMD) - budget) / g.Game.EnemyFightDefaultReward();
            Assert.Equal(0, b._PlaneStatus._Health);
            Assert.Equal(0, (Money(g.Game._BudgetMD) - budget) % g.Game.EnemyFightDefaultReward());
            Assert.InRange(reward, table._MinRewardCount, table._MaxRewardCount - 1);
        }
    }
}
