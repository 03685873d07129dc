/*
 * Drives the main game's popups the way a player would, each test inside its own RulesGame. A test
 * builds a frame's children by the names the popup code looks up, then hangs the frame under a UI
 * root through Ui. From there it alternates game events and scripted ad outcomes
 * (Advertisement.SetReady per placement) with Step, which sends the popup's refresh message and
 * runs StartMethod before advancing the engine one frame. Clicks go through Press or the
 * statically imported MenuScreen helpers, and assertions read labels, button enabled flags, child
 * visibility and the game data on g.Game.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static MenuScreen;

// The main game's UI jobs: a button press through UI_Manager, the ad buffs, the daily quests, the daily login reward and the reward for time away, through their popups.
public class UiButtonAdsDailyTests
{
    /// <summary>
    /// Makes a named object carrying a UIPanel and returns its Transform, so a test can hang
    /// children under it and then parent it to the UI root.
    /// </summary>
    static Transform Frame(string name) { return new GameObject(name).AddComponent<UIPanel>().transform; }

    // The game scene's roots the handlers call and its UI root as UI_Manager.InitStatus finds it: the UI camera, the pause and
    // category frames and the test's own frames; two frames start them (UI_Manager.InitStatus, the audio managers).
    static UI_Manager Ui(params Transform[] frames)
    {
        GameObject pool = new GameObject("Audio_Pool");
        Add<AudioSource>(pool.transform, "Audio").gameObject.AddComponent<Audio_Method>();
        pool.AddComponent<Audio_Pool>();
        new GameObject("Audio_Manager").AddComponent<Audio_Manager>();
        new GameObject("AD_Manager").AddComponent<AD_Manager>();
        Transform root = Frame("UI Root");
        UI_Manager ui = root.gameObject.AddComponent<UI_Manager>();
        Add<Camera>(root, "Camera");
        // The test's own frames and the PauseFrame and CategoryFrame made here all end up as
        // direct children of the UI root, where InitStatus searches; the button test later reads
        // _PauseFrame from it.
        foreach (Transform frame in frames.Concat(new[] { Frame("PauseFrame"), Frame("CategoryFrame") }))
            frame.SetParent(root);
        EngineHost.Step(2);
        return ui;
    }

    // The part of UI_Manager.Update a test plays (the rest of its frame needs the whole main screen): a popup's refresh, then
    // StartMethod, whose Invoke of the pressed button's handler runs in the frame.
    static void Step(UI_Manager ui, string refresh = null)
    {
        // With no refresh name, only StartMethod runs. RequireReceiver makes a refresh name that
        // UI_Manager lacks report an error rather than go unnoticed.
        if (refresh != null)
            ui.gameObject.SendMessage(refresh, null, SendMessageOptions.RequireReceiver);
        ui.StartMethod();
        // The engine step is what lets the invoked handler run, so assertions placed after Step
        // see its effects.
        EngineHost.Step();
    }

    // A click (the prefab's UIButton calls Active) on a popup that UI_Manager's frame refreshes.
    static void Press(UI_Manager ui, UI_CustomButton button, string refresh)
    {
        button.Active();
        Step(ui, refresh);
    }

    /// <summary>
    /// Reads the child's own active flag, not whether it is active in the hierarchy; a missing
    /// child name makes Find return null and this call throw.
    /// </summary>
    static bool Shown(GameObject parent, string child) { return parent.transform.Find(child).gameObject.activeSelf; }

    [Fact]
    public void ButtonPress_RunsItsHandlerOnce_AndNoOtherPressIsTakenUntilThen()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Ui();
            Transform bar = new GameObject("Bar").transform;
            UI_CustomButton pause = Button(bar, "Pause", "GamePauseToggle"), exit = Button(bar, "Exit", "GameExit");
            // Both buttons are pressed before any frame runs, so only the first press (Pause) is
            // taken: after two steps the pause frame is open and no quit was requested.
            pause.Active();
            exit.Active();
            Step(ui);
            Step(ui);
            Assert.True(ui._PauseFrame.gameObject.activeSelf);
            Assert.False(EngineHost.QuitRequested);

            // Pressed again on its own, after the first handler has finished, Exit is taken and
            // asks the engine to quit.
            Tap(exit);
            Assert.True(EngineHost.QuitRequested);
        }
    }

    [Fact]
    public void AdBuff_AFinishedAdRaisesTheChosenBuffWithItsTimer_UpToItsMax_ASkippedFailedOrMissingAdGivesNothing()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform frame = Frame("AdFrame");
            Text(frame, "Description");
            UILabel timer = Label(Add<UIWidget>(frame, "Timer").transform, "Text"), count = Label(frame, "BuffCount");
            UI_CustomButton[] buffs = new UI_CustomButton[4];
            for (int i = 0; i < 4; i++)
            {
                buffs[i] = Button(frame, "Buff0" + (i + 1), "Ad_SelectButton");
                Label(buffs[i].transform, "Level");
                Label(buffs[i].transform, "Effect");
            }
            Button(frame, "Continue", "Ad_SelectButton");
            UI_Manager ui = Ui(frame);
            ui.gameObject.SendMessage("Ad_InitFrame", null, SendMessageOptions.RequireReceiver);   // Update's set-up of the popup
            AdsContainer ads = g.Game._AdsContainer;
            UILabel level = buffs[0].transform.Find("Level").GetComponent<UILabel>();
            // Taken before any ad is shown, so the final assertion counts only the shows this test
            // causes.
            int shown = Advertisement.ShownPlacements.Count;

            // SetReady decides how the next show of that placement ends; the first buff button
            // uses air_Buff_Ads_01.
            Advertisement.SetReady("air_Buff_Ads_01", ShowResult.Finished);
            ui.Ad_Open();
            // With every buff level at zero, only the first buff's button is enabled.
            Assert.Equal(new[] { true, false, false, false }, buffs.Select(b => b._UIButton[0].enabled));
            Tap(buffs[0]);
            Assert.Equal(new[] { 1, 0, 0, 0 }, ads.a_Level);
            Assert.Equal(300f, ads._Timer);   // 5 minutes, no diplomacy or medal bonus
            // After one finished ad, the timer reads 05:00 for the 300 seconds, the count reads
            // 1/5 and the buff's level label reads Lv1.
            Assert.Equal(new[] { "05:00", "1/5", "Lv1" }, new[] { timer.text, count.text, level.text });

            // A skipped or a failed ad raises no level; neither does a tap with no ad ready.
            foreach (ShowResult end in new[] { ShowResult.Skipped, ShowResult.Failed })
            {
                Advertisement.SetReady("air_Buff_Ads_01", end);
                Tap(buffs[0]);
            }
            Tap(buffs[0]);   // no ad ready
            Assert.Equal(1, ads.a_Level[0]);

            Advertisement.SetReady("air_Buff_Ads_01", ShowResult.Finished);
            Tap(buffs[0]);
            // The second finished ad brings this buff to its maximum: the count reads 2/5 and the
            // level label switches from a number to Max.
            Assert.Equal(new[] { "2/5", "Max" }, new[] { count.text, level.text });
            Advertisement.SetReady("air_Buff_Ads_01", ShowResult.Finished);
            // Even with an ad ready, the refresh disables a maxed buff's button, and the tap that
            // follows leaves the levels at 2, 0, 0, 0.
            ui.AdsBuffPopupRefresh();
            Assert.False(buffs[0]._UIButton[0].enabled);
            Tap(buffs[0]);
            Assert.Equal(new[] { 2, 0, 0, 0 }, ads.a_Level);
            Assert.Equal(shown + 5, Advertisement.ShownPlacements.Count);
        }
    }

    /// <summary>
    /// Builds three quest cells with the child names the popup fills in and returns their Complete
    /// buttons in cell order, so index 2 is the third quest.
    /// </summary>
    static UI_CustomButton[] QuestPopup(Transform frame)
    {
        Text(frame, "Description");
        Label(Add<UIWidget>(frame, "StackCount").transform, "Text");
        return Enumerable.Range(1, 3).Select(i =>
        {
            Transform cell = Add<UIWidget>(frame, "QuestCell0" + i).transform;
            Text(cell, "Name");
            Text(cell, "Description");
            Text(Add<UISprite>(cell, "Status01").transform, "Text");
            Text(Add<UISprite>(cell, "Status02").transform, "Text");
            Add<UISprite>(cell, "Background");
            Add<UIWidget>(cell, "EndCell");
            return Button(cell, "Complete", "DayOnceQuestPopup_GetReward");
        }).ToArray();
    }

    [Fact]
    public void DailyQuests_StackAsTheGameReports_ADoneQuestPaysOnceThroughThePopup_AndOnlyANewDayDealsThemAgain()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform frame = Frame("DayOnceQuestFrame");
            UI_CustomButton[] complete = QuestPopup(frame);
            UI_Manager ui = Ui(frame);
            ui.DayOnceQuestPopup_Init();
            DayOnceQuest_Data quests = g.Game._DayOnceQuest_Data;
            // A fixed seed makes SetData deal the same three quests on every run, which the index
            // assertion below depends on.
            UnityEngine.Random.InitState(0);
            quests.SetData();   // as LocalGame_Data.SetNormalGame does each frame
            Assert.Equal(new[] { 102, 202, 302 }, quests.a_QuestIndex);   // ground attacks 3, upgrades 3, ground attacks 5
            Tap(Button(new GameObject("Bottom").transform, "DayOnceQuest", "DayOnceQuestPopup_Open"));

            // Four ground rewards fill the first quest (3 of 3) and put the third at 4 of 5, while
            // the upgrade quest stays at 0. Only the first Complete button is enabled.
            for (int i = 0; i < 4; i++)
                g.Game.GroundReward(0);
            Step(ui, "DayOnceQuestPopupUI");
            Assert.Equal(new[] { 3, 0, 4 }, quests.a_Stack);
            Assert.Equal(new[] { true, false, false }, complete.Select(b => b._UIButton[0].enabled));
            // The fifth ground reward completes the third quest and enables its button.
            g.Game.GroundReward(0);
            Step(ui, "DayOnceQuestPopupUI");
            Assert.True(complete[2]._UIButton[0].enabled);

            // The third quest's reward is pressed twice, but after both presses fame reads 15 and
            // quest points read 1, so it paid once.
            Press(ui, complete[2], "DayOnceQuestPopupUI");
            Press(ui, complete[2], "DayOnceQuestPopupUI");   // taken already: nothing more
            Assert.Equal(new[] { "15", "1" }, new[] { g.Game._FameMD.ConvertTextNormal(), g.Game._QuestPointMD.ConvertTextNormal() });
            // SetData on the same day keeps the dealt quests: the taken cell shows its EndCell and
            // the StackCount label reads 1.
            quests.SetData();
            Step(ui, "DayOnceQuestPopupUI");
            Assert.True(Shown(complete[2].transform.parent.gameObject, "EndCell"));
            Assert.Equal("1", frame.transform.Find("StackCount/Text").GetComponent<UILabel>().text);

            // Backdating the last date by one day makes the next SetData treat it as a new day,
            // clearing the stacks and hiding EndCell again.
            quests._LastDate = RulesGame.Now.AddDays(-1);
            quests.SetData();
            Step(ui, "DayOnceQuestPopupUI");
            Assert.Equal(new[] { 0, 0, 0 }, quests.a_Stack);
            Assert.False(Shown(complete[2].transform.parent.gameObject, "EndCell"));
        }
    }

    [Fact]
    public void DailyReward_TodaysIsTakenOnceThroughThePopup_EachNewDayTheNext_AndAfterTheLastTheFirstAgain()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform frame = Frame("DayOnceRewardFrame");
            Label(frame, "Name");
            Text(frame, "Description");
            // The slots under this scroll view become UI_ScrollControl.l_ChildList_U, which the
            // loop indexes by day.
            GameObject scroll = Add<UIPanel>(Add<UIWidget>(frame, "ScrollFrame_V").transform, "Scroll").gameObject;
            scroll.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
            UI_ScrollControl list = scroll.AddComponent<UI_ScrollControl>();
            Transform slot = Add<UIWidget>(Add<UIWrapContent>(scroll.transform, "Wrap").transform, "Slot").transform;
            Add<UISprite>(Add<UISprite>(slot, "Check").transform, "IsGet");
            Transform reward = Add<UIPanel>(slot, "Reward").transform;
            Text(reward, "Name");
            Text(reward, "Cost");
            Button(slot, "GetReward", "DayOnceRewardPopup_GetReward");
            UI_Manager ui = Ui(frame);
            ui.DayOnceRewardPopup_Init();
            UI_CustomButton open = Button(new GameObject("Bottom").transform, "DayOnceReward", "DayOnceRewardPopup_Open");
            DayOnceReward_Data daily = g.Game._DayOnceReward_Data;
            List<DailyReward_Data> rows = g.Load._SODailyReward_Data.l_Data;
            // For each slot, reports whether its GetReward button is shown, in list order.
            Func<IEnumerable<bool>> offered = () => list.l_ChildList_U.Select(s => Shown(s.gameObject, "GetReward"));
            // The expected order total: starts from the game's current orders and adds each day's
            // _RewardOrders as it is taken.
            Money_Data orders = new Money_Data(g.Game._OrderMD);

            // Runs one pass past the table, so for a table of n rows the pass with day = n uses
            // slot n % n = 0 and offers the first reward again.
            for (int day = 0; day <= rows.Count; day++)
            {
                // Every pass after the first backdates the last claim by a day, so a reward is
                // ready again.
                if (day > 0)
                    daily._LastDate = RulesGame.Now.AddDays(-1);   // a day later
                Assert.True(daily.RewardReady());   // the bottom bar's reward button, asked every frame (BottomUI)
                Tap(open);
                Step(ui, "DayOnceRewardPopupUI");
                // Exactly the slot for today's index shows GetReward; every other slot hides it.
                Assert.Equal(rows.Select((r, i) => i == day % rows.Count), offered());
                Tap(Find(list.l_ChildList_U[day % rows.Count], "GetReward"));
                orders.Plus(rows[day % rows.Count]._RewardOrders);
            }
            Assert.Equal(orders.ConvertTextNormal(), g.Game._OrderMD.ConvertTextNormal());
            // Once today's reward is taken nothing is ready, and reopening the popup offers no
            // slot at all.
            Assert.False(daily.RewardReady());
            Tap(open);
            Step(ui, "DayOnceRewardPopupUI");
            Assert.DoesNotContain(true, offered());
        }
    }

    [Fact]
    public void TimeAway_WholeMinutesUpToTheLimit_TakenOnceThroughThePopup_DoubledOnlyByAFinishedAd()
    {
        using (RulesGame g = new RulesGame())
        {
            Transform frame = Frame("WaitTimeRewardFrame");
            UILabel wait = Label(Add<UIWidget>(frame, "WaitTimer").transform, "Text");
            Label(Add<UIWidget>(frame, "LimitTimer").transform, "Text");
            Add<UISprite>(frame, "Icon");
            UILabel reward = Label(frame, "Reward");
            reward.gameObject.AddComponent<TweenScale>();
            UI_CustomButton bonus = Button(frame, "BonusReward", "WaitTimeRewardPopup_BonusReward");
            UI_CustomButton take = Button(frame, "GetReward", "WaitTimeRewardPopup_GetReward");
            UI_Manager ui = Ui(frame);
            // The reward effect, its particle system and the order and budget targets are placed
            // as named children of the UI root for the reward-taking code to use.
            GameObject effects = Add<UIWidget>(ui.transform, "Reward").gameObject;
            Add<ParticleSystem>(effects.transform, "WaitTimeReward");
            effects.AddComponent<UI_Reward>();
            Add<UIWidget>(ui.transform, "OrderTarget");
            Add<UIWidget>(ui.transform, "BudgetTarget");
            ui.WaitTimeRewardPopup_Init();
            new GameObject("Game_Manager").AddComponent<Game_Manager>();   // in the game scene Load_Manager counts the time away
            Date_Data away = g.Game._Date_Data;
            // Budget paid per whole minute away.
            int perMinute = g.Game.EnemyFightDefaultReward();
            Money_Data budget = new Money_Data(g.Game._BudgetMD);

            away._FocusTime = RulesGame.Now.AddMinutes(-10.5);   // last seen running (the save) 10.5 minutes ago
            // The popup is open and filled after two steps.
            Step(ui, "WaitTimeRewardPopupUI");
            Step(ui, "WaitTimeRewardPopupUI");
            Assert.True(frame.gameObject.activeSelf);
            // 10.5 minutes counts as 10 whole minutes, shown as 00:10 and paid 10 × perMinute;
            // with no ad ready the bonus button stays hidden.
            Assert.Equal(new[] { "00:10", g.Game._BudgetMD.ConvertText(10 * perMinute) }, new[] { wait.text, reward.text });
            Assert.False(bonus.gameObject.activeSelf);

            // Once an ad is ready the bonus button appears, but a skipped ad leaves the reward at
            // 10 × perMinute.
            Advertisement.SetReady("recovery_Ads_01", ShowResult.Skipped);
            Step(ui, "WaitTimeRewardPopupUI");
            Assert.True(bonus.gameObject.activeSelf);
            Press(ui, bonus, "WaitTimeRewardPopupUI");
            Assert.Equal(g.Game._BudgetMD.ConvertText(10 * perMinute), reward.text);
            // A finished ad doubles the reward to 20 × perMinute and hides the bonus button, so it
            // can double only once.
            Advertisement.SetReady("recovery_Ads_01", ShowResult.Finished);
            Press(ui, bonus, "WaitTimeRewardPopupUI");
            Assert.Equal(g.Game._BudgetMD.ConvertText(20 * perMinute), reward.text);
            Assert.False(bonus.gameObject.activeSelf);

            // Taking adds exactly the doubled amount to the budget, and the frame closes on the
            // next refresh.
            Press(ui, take, "WaitTimeRewardPopupUI");
            Step(ui, "WaitTimeRewardPopupUI");
            budget.Plus(20 * perMinute);
            Assert.Equal(budget.ConvertTextNormal(), g.Game._BudgetMD.ConvertTextNormal());
            Assert.False(frame.gameObject.activeSelf);

            // Three days away is capped at GetGameReturnTimer minutes; the cap is cut to a whole
            // int before it is multiplied by the rate.
            away._FocusTime = RulesGame.Now.AddDays(-3);
            Step(ui, "WaitTimeRewardPopupUI");
            Step(ui, "WaitTimeRewardPopupUI");
            Assert.Equal(g.Game._BudgetMD.ConvertText((int)g.Game.GetGameReturnTimer() * perMinute), reward.text);
        }
    }
}
