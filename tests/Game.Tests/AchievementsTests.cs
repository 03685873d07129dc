/*
 * Checks the game's outward services on a booted game. ListAchievements fills GooglePlayManager's
 * shared list with 59 hidden entries whose steps and types come from AchievementData. The tests
 * sign in through GooglePlayConnection, step the engine once so the list reaches the achievement
 * code, drive game actions and read each entry back by its computed id. SignOut runs in every
 * finally because the connection state and the list are static and would otherwise carry into the
 * next test. The analytics test compares the event names FirebaseAnalytics records, and the cheat
 * test flips a private switch by reflection before checking the live game and the save.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

// Achievements (Achievement_Manager with the Google Play stand-in), analytics (FireBase_Manager) and the developer cheat.
public class AchievementsTests
{
    // The game's achievement n (1..59): ids end in the number as base64 ("...QAQ" = 1).
    static string Id(int n) { return "CgkItKmB4ssTEAIQ" + Convert.ToBase64String(new[] { (byte)n }).TrimEnd('='); }

    /// <summary>
    /// Find returns null when no entry has the id, so calling this before ListAchievements or after
    /// SignOut makes the caller's member access throw. The suffix for n = 59 is the base64 of the
    /// single byte 59, "Ow==", trimmed to "Ow".
    /// </summary>
    static GPAchievement A(int n) { return GooglePlayManager.Instance.Achievements.Find(a => a.Id == Id(n)); }

    // The service lists the game's 59 achievements for a new player, hidden, with the steps the game's own table gives.
    static void ListAchievements()
    {
        // Clearing first means a repeated call leaves exactly 59 entries, not duplicates that Find
        // would shadow with the older ones.
        GooglePlayManager.Instance.Achievements.Clear();
        for (int n = 1; n <= 59; n++)
        {
            // The template carries only the id, so TotalSteps and Type are whatever the game's own
            // table gives for that id.
            AchievementData d = new AchievementData(new GK_AchievementTemplate { Id = Id(n) });
            GooglePlayManager.Instance.Achievements.Add(new GPAchievement { Id = Id(n), TotalSteps = d._TotalSteps, Type = d._Type, State = GPAchievementState.Hidden });
        }
    }

    static void SignOut()
    {
        // Dropping to STATE_UNCONNECTED and emptying the static list restore the starting state
        // for any later test in the same process.
        GooglePlayConnection.State = GPConnectionState.STATE_UNCONNECTED;
        GooglePlayManager.Instance.Achievements.Clear();
    }

    [Fact]
    public void Achievements_SignedOutNothingIsSent_SignedInTheGamesEventsStepUnlockAndRevealThem()
    {
        // The using disposes the game and the try/finally signs out even when an assert throws, so
        // a failure cannot leave a signed-in connection behind.
        using (RulesGame g = new RulesGame())
        try
        {
            ListAchievements();
            // The first fighter slot's material number names the part that is levelled once while
            // signed out and again while signed in.
            int part = g.Game.a_FighterSlot[0]._MaterialNum;
            // A large budget keeps the level, tier, uniform and camouflage purchases below from
            // failing for lack of money.
            g.Game._BudgetMD.Plus(10000000);
            g.Game.NextStage();
            g.Game.ItemLevelControl(part, 1);
            EngineHost.RunSeconds(1.5f);
            // While signed out nothing is logged and every entry keeps zero steps and Hidden, so
            // events raised before sign-in are not replayed later.
            Assert.Empty(EngineHost.Log);
            Assert.All(GooglePlayManager.Instance.Achievements, a => Assert.True(a.CurrentSteps == 0 && a.State == GPAchievementState.Hidden));

            // Sign-in must come before the step below and the step before the game actions;
            // without it the list never reaches the achievement code.
            GooglePlayConnection.SignIn();
            EngineHost.Step();   // Platform_Manager hands the list to InitAchievement
            g.Game.NextStage();
            int stage = g.Game._StageNum;
            // With the earlier single level, the 1 and 9 bring the part to the level 10 that the
            // asserts read as unlock and steps.
            g.Game.ItemLevelControl(part, 9);
            g.Game.a_FighterSlot[0].NextTierPlane();
            g.Game.a_BomberSlot[0].NextTierPlane();
            Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.AdView());   // as AdsControl does
            g.Game.UniformBuy(1);
            g.Game.GetCamoflage(1);
            g.Game.CreateMedal();
            g.Game.CommanderReturn();
            // A second and a half of frames lets reports made from coroutines or later frames
            // arrive before the asserts.
            EngineHost.RunSeconds(1.5f);

            Assert.Empty(EngineHost.Log);
            Assert.Equal(new[] { stage, stage }, new[] { A(25), A(30) }.Select(a => a.CurrentSteps));   // stages cleared, not part levels
            Assert.Equal(GPAchievementState.Unlocked, A(31).State);                     // part level 10
            Assert.Equal(new[] { 10, 10, 10 }, new[] { A(32), A(33), A(34) }.Select(a => a.CurrentSteps));
            Assert.Equal(GPAchievementState.Revealed, A(32).State);
            Assert.Equal(2, A(3).CurrentSteps);                                         // fighter tier 2
            Assert.Equal(0, A(51).CurrentSteps);                                        // the anti-air ace's, not a tier's
            Assert.Equal(2, A(12).CurrentSteps);                                        // bomber tier 2
            Assert.True(new[] { 35, 36, 37, 38 }.All(n => A(n).CurrentSteps == 1));     // an ad watched
            Assert.Equal(1, g.Game._LeaderBoardContainer._ViewAdCount);
            // The expected steps are counts over the whole containers, so items owned before this
            // test's purchases count too.
            Assert.Equal(g.Game.l_UniformContainer.Count(u => u._IsGet), A(46).CurrentSteps);
            Assert.Equal(g.Game.l_DecalContainer.Count(d => d._IsGet), A(48).CurrentSteps);
            Assert.Equal(g.Game.l_MedalContainer.Count(m => m._Medal_DataLevel > 0), A(43).CurrentSteps);
            Assert.Equal(GPAchievementState.Unlocked, A(39).State);                     // commander returned
            Assert.Equal(1, A(40).CurrentSteps);
        }
        finally { SignOut(); }
    }

    // The project's two tier tables are alike; the real game's fighter line ran longer (its tier achievements go to tiers 86 and
    // 51), so here the bomber line is one tier shorter.
    [Fact]
    public void AllFighterSlotsAtTheTopFighterTier_UnlockTheirAchievement_WhateverTheBomberLine()
    {
        using (RulesGame g = new RulesGame())
        try
        {
            ListAchievements();
            GooglePlayConnection.SignIn();
            EngineHost.Step();
            // Removing the last bomber tier makes the two tables differ in length, so the fighter
            // achievement can only pass if it is judged on the fighter table alone.
            g.Load.UB_SOPlaneTier_Data.l_Data.RemoveAt(g.Load.UB_SOPlaneTier_Data.l_Data.Count - 1);
            int top = g.Load.UF_SOPlaneTier_Data.l_Data.Count;
            g.Game._BudgetMD.Plus(100000000);
            // Slots still at tier 0 get a tier-1 plane first, so each NextTierPlane pass below
            // raises every slot together.
            foreach (Slot_Data slot in g.Game.a_FighterSlot.Where(s => s._CurrentTier_Data._Tier == 0))
                slot.NewPlane(1);
            for (int tier = 2; tier <= top; tier++)
            {
                foreach (Slot_Data slot in g.Game.a_FighterSlot)
                    slot.NextTierPlane();
                EngineHost.RunSeconds(1.1f);
                // The achievement must stay locked until the last pass: with top = 5, passes 2 to
                // 4 expect locked and pass 5 expects unlocked.
                Assert.Equal(tier == top, A(18).State == GPAchievementState.Unlocked);
            }
            Assert.Empty(EngineHost.Log);
        }
        finally { SignOut(); }
    }

    [Fact]
    public void Analytics_EachEventReachesFirebaseUnderItsName()
    {
        using (RulesGame g = new RulesGame())
        {
            // Events is a shared static list, so it is emptied to compare only this test's names.
            FirebaseAnalytics.Events.Clear();
            FireBase_Manager fb = new GameObject("FireBase_Manager").AddComponent<FireBase_Manager>();
            fb.OneDayOneStage();
            fb.NewUser();
            fb.AdPush();
            fb.AdPush();
            fb.AdStart();
            fb.AdEnd();
            fb.AdBuffType01();
            fb.AdBuffType02();
            fb.AdBuffType03();
            fb.AdBuffType04();
            fb.AdBuffContinue();
            fb.AdBuffAirRaid();
            fb.AdBuffSkillReset();
            // Thirteen calls are expected to record eleven names in this exact order, so two of
            // the calls before AdEnd record nothing and the repeated name must appear twice.
            Assert.Equal(new[] { "일별 게임 유저", "광고 시작 횟수", "광고 시작 횟수", "광고 종료 횟수", "공격력 버프 횟수", "예산 버프 횟수",
                "자동 공격 버프 횟수", "명령서 버프 횟수", "버프 연장 횟수", "지상전 버프 횟수", "스킬 초기화 버프 횟수" }, FirebaseAnalytics.Events);
        }
    }

    [Fact]
    public void Cheat_FromTheStartChangesNothing_ItsSwitchReachesTheLiveGameAndTheSave()
    {
        using (RulesGame g = new RulesGame())
        {
            Cheet_Method cheat = new GameObject("Cheet_Method").AddComponent<Cheet_Method>();
            string save = Path.Combine(g.Folder, "BT_SGD");
            // A second of frames first lets any start-up save happen, so the delete below leaves
            // no file that could be mistaken for the cheat's.
            EngineHost.RunSeconds(1f);
            File.Delete(save);
            int stage = g.Game._StageNum;
            string orders = g.Game._OrderMD.ConvertTextNormal();
            int[] levels = g.Game.l_ItemContainer.Select(i => i._PlaneItem_DataLevel).ToArray();

            // With the private switch off, opening the cheat UI and pressing LeftAlt must change
            // nothing and write no save file.
            cheat.SwitchCheetUI();
            // The key is held for exactly one step and then released, a single press.
            EngineHost.SetKey(KeyCode.LeftAlt, true);
            EngineHost.Step();
            EngineHost.SetKey(KeyCode.LeftAlt, false);
            EngineHost.RunSeconds(1f);
            Assert.Equal(stage, g.Game._StageNum);
            Assert.Equal(orders, g.Game._OrderMD.ConvertTextNormal());
            Assert.Equal(levels, g.Game.l_ItemContainer.Select(i => i._PlaneItem_DataLevel));
            Assert.False(File.Exists(save));

            // the switch, which nothing in the game sets
            typeof(Cheet_Method).GetField("cheetOn", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cheat, true);
            EngineHost.SetKey(KeyCode.LeftAlt, true);
            EngineHost.Step();
            EngineHost.SetKey(KeyCode.LeftAlt, false);
            EngineHost.RunSeconds(1f);
            // With the switch on, the same press sets stage 79, orders "5,000" and every item
            // level to 100, and the save read back holds the same stage.
            Assert.Equal(79, g.Game._StageNum);
            Assert.Equal("5,000", g.Game._OrderMD.ConvertTextNormal());
            Assert.True(g.Game.l_ItemContainer.All(i => i._PlaneItem_DataLevel == 100));
            Assert.Equal(79, ES2.Load<SaveGame_Data>("BT_SGD")._StageNum);
            Assert.Empty(EngineHost.Log);
        }
    }
}
