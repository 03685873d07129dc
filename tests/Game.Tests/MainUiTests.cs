using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static MenuScreen;

// Main game UI jobs: active skills from the bottom bar, the tutorial, the review prompt, the reward coins and the
// popups, through UI_Manager and only those parts of its prefab that the code looks up.
public class MainUiTests
{
    // A manager of the game scene whose own start waits for the battle scene: its singleton and the fields the UI reads.
    static T Manager<T>() where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        // Inactive before AddComponent, so the manager's Awake and Start never run; the test sets
        // its singleton and fields itself.
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    // The UI root of GameScene (layer 5, its camera in pixels), the frames UI_Manager's InitStatus finds by name, the bottom bar's
    // info slot and UI_Reward with its coins; after its InitStatus, the bottom bar set up and the opening over, as UI_Manager.Update
    // does once the battle managers are ready (they are not: their scene prefabs do not exist).
    static UI_Manager Ui()
    {
        // the game camera (Camera_Manager takes Camera.main), the game's state and the sounds
        Camera game = new GameObject("Main Camera").AddComponent<Camera>();
        // Half-height 10 world units, so the view is 20 tall: y = 5 is a quarter of it above the
        // centre.
        game.orthographic = true;
        game.orthographicSize = 10f;
        // Default layer only, so the game camera does not draw the UI on layer 5.
        game.cullingMask = 1;
        Camera_Manager._Camera_Manager = Manager<Camera_Manager>();
        Camera_Manager._Camera_Manager._GameCam = game;
        Game_Manager._Game_Manager = Manager<Game_Manager>();
        Audio_Manager._Audio_Manager = Manager<Audio_Manager>();

        GameObject root = new GameObject("UI Root");
        root.layer = 5;
        root.AddComponent<UIPanel>();
        Camera ui = Add<Camera>(root.transform, "Camera");
        ui.orthographic = true;
        // Half-height 360 makes the UI 720 units tall, one unit per pixel of a 720-pixel screen: a
        // world point a quarter up the game view lands at y = 180.
        ui.orthographicSize = 360f;
        // 1 << 5 = 32: only layer 5, which the root and UI_Reward are put on.
        ui.cullingMask = 1 << 5;
        // InitStatus looks these up by exact name; a renamed frame is not found.
        foreach (string frame in new[] { "PauseFrame", "PopupFrame", "MainFrame", "CategoryFrame", "WaitTimeRewardFrame" })
            Add<UIPanel>(root.transform, frame);
        Transform info = Add<UIScrollBar>(Add<UIWidget>(root.transform.Find("MainFrame"), "Bottom").transform, "InfoSlot").transform;
        foreach (string button in new[] { "HistoricalModeSwitch", "DayOnceRewardSwitch", "DiplomacySwitch", "DipliomacyEndSwitch",
            "AiModeSwitch", "BuffSwitch", "DebuffSwitch", "CamModeSwitch", "DayOnceQuestSwitch", "QuickSwitch" })
            Button(info, button);
        // Only this switch and the four skill buttons carry a method; the others are there for the
        // bottom bar to find.
        Transform skills = Button(info, "ActiveSwitch", "Bottom_ToggleActiveSkill").transform;
        Add<TweenAlpha>(skills, "ActiveFrame");
        Transform buttons = Node(skills, "ButtonRoot");
        for (int i = 1; i <= 4; i++)
        {
            // "Active0" + i gives Active01 to Active04, the paths the tests tap.
            Transform skill = Button(buttons, "Active0" + i, "Bottom_ActiveSkill").transform;
            skill.gameObject.AddComponent<TweenPosition>();
            skill.gameObject.AddComponent<TweenScale>();
            foreach (string part in new[] { "CoolTime", "Timer", "Charge" })
                Node(skill, part);
        }

        // The coins fly to these two targets, both inside the 360-unit half-height.
        Node(root.transform, "OrderTarget").localPosition = new Vector3(-400f, 330f, 0f);
        Node(root.transform, "BudgetTarget").localPosition = new Vector3(400f, 330f, 0f);
        GameObject reward = Node(root.transform, "UI_Reward").gameObject;
        // On the UI layer, so the UI camera draws it and its coins.
        reward.layer = 5;
        reward.AddComponent<UI_Reward>();
        Add<MoneyCollet>(reward.transform, "Order");
        Add<MoneyCollet>(reward.transform, "Budget");

        UI_Manager manager = root.AddComponent<UI_Manager>();
        // One frame first, so UI_Manager's start (InitStatus) has found its frames before the
        // bottom bar is set up.
        EngineHost.Step();
        Run(manager, "Bottom_InitFrame");
        // UI_Manager.OpeningUI at its end (0): its fades and lobby popups are not built here
        typeof(UI_Manager).GetField("_OpeningSequence", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, 0);
        return manager;
    }

    // A step of UI_Manager.Update (private), called by name as the engine calls it.
    static void Run(UI_Manager ui, string step) { ui.gameObject.SendMessage(step, null, SendMessageOptions.RequireReceiver); }

    // A popup of PopupFrame: its fade (TweenAlpha) and its labels.
    static Transform Popup(UI_Manager ui, string name, params string[] labels)
    {
        Transform popup = Add<UIWidget>(ui._PopupFrame.transform, name).transform;
        popup.gameObject.AddComponent<TweenAlpha>();
        foreach (string label in labels)
            Text(popup, label);
        return popup;
    }

    /// <summary>
    /// Inactive labels included, in hierarchy order, so the labels given to Popup set the order the
    /// assertions expect.
    /// </summary>
    static string[] Texts(Transform popup) { return popup.GetComponentsInChildren<UILabel>(true).Select(l => l.text).ToArray(); }

    static Tutorial_Manager Tutorial()
    {
        Tutorial_Manager tutorial = new GameObject("Tutorial_Manager").AddComponent<Tutorial_Manager>();
        Node(tutorial.transform, "Background");
        EngineHost.Step();
        return tutorial;
    }

    [Fact]
    public void ActiveSkills_FromTheirButtons_ChargedByKills_ReinforcedUse_CoolDown_AndSupplySupportEndsTheOthersCoolDown()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = 30;
            g.Game.SetUnlockActiveSkill();   // 401-404 at level 1, as a load at stage 30 gives them
            ActiveSkillContainer skills = g.Game._ActiveSkillContainer;
            UI_Manager ui = Ui();
            Transform popup = Popup(ui, "ActiveSkillPopup", "Level", "Name", "Description", "Count");
            Run(ui, "ActiveSkillPopup_InitFrame");
            new GameObject("AD_Manager").AddComponent<AD_Manager>();
            UI_CustomButton skill401 = Find(ui.transform, "MainFrame/Bottom/InfoSlot/ActiveSwitch/ButtonRoot/Active01");
            UI_CustomButton skill404 = Find(ui.transform, "MainFrame/Bottom/InfoSlot/ActiveSwitch/ButtonRoot/Active04");

            Transform enemy = new GameObject("Enemy").transform;
            // 25 kills fill the charge to 1; the last skill's charge does not move.
            for (int i = 0; i < 25; i++)   // 25 fighters down: 401 holds 5 x level 1 + 20
                g.Game.EnemyPlaneReward(-1, 2, enemy, 0);
            Assert.Equal(1f, skills.ActiveSkillChargeValue(401));
            Assert.Equal(0f, skills.ActiveSkillChargeValue(404));
            skills.ActiveSkillControl();   // a frame of the game (LocalGame_Data.SetNormalGame): the full charge reinforces the next use
            Tap(skill401);
            // Active time, cool-down and charge after the reinforced use: 10 s running, 60 s to
            // wait, charge back to 0.
            Assert.Equal(new[] { 10f, 60f, 0f }, new[] { skills.ActiveSkillActiveTime(401), skills.ActiveSkillCoolTime(401), skills.ActiveSkillChargeValue(401) });
            Assert.Equal(new[] { "Lv.1 reinforced", "UI_ACADEMY_NAME_401", "UI_ALRAM_TEXT_12", "00:10" }, Texts(popup));

            Tap(skill401);   // still running: not used again
            Assert.Equal(60f, skills.ActiveSkillCoolTime(401));
            Assert.Equal("UI_ALRAM_TEXT_13", Texts(popup)[2]);

            // The placement is set ready with a finished result, so the supply-support ad is shown
            // to the end.
            Advertisement.SetReady("recovery_Ads_01", ShowResult.Finished);
            Tap(skill404);   // supply support: the others' cool-down ends, then its ad
            Assert.Equal(new[] { 0f, 300f }, new[] { skills.ActiveSkillCoolTime(401), skills.ActiveSkillCoolTime(404) });
            Assert.Equal("recovery_Ads_01", Advertisement.ShownPlacements.Last());
            Assert.Equal(new[] { "Lv.1 ", "UI_ACADEMY_NAME_404", "UI_ALRAM_TEXT_12", "00:01" }, Texts(popup));
            // No error or warning was logged at any point, missing message receivers included.
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void Tutorial_ActiveSkillStep_StartsAtStage30FromTheActiveSkillSwitch_AndOnceDoneNotAgainInANewProcess()
    {
        using (RulesGame g = new RulesGame())
        {
            // One stage short of 30: the tap must not start the active-skill step.
            g.Game._StageNum = 29;
            UI_Manager ui = Ui();
            Tutorial_Manager tutorial = Tutorial();
            for (int i = 0; i < 25; i++)   // every other step seen
                tutorial._Tutorial_Data.a_TutorialEndType[i] = i != (int)Tutorial_Manager.TutorialType.TT_ActiveSkillUI - 1;
            // Saved, so the new process below reads the same state.
            tutorial.SaveTutorialData();
            Tap(Find(ui.transform, "MainFrame/Bottom/InfoSlot/ActiveSwitch"));
            Assert.False(tutorial.TutorialStop());

            g.Game._StageNum = 30;   // the next stage: a new scene, a new tutorial manager
            Object.Destroy(tutorial.gameObject);
            tutorial = Tutorial();
            UI_TutorialDiscription page = Add<UI_TutorialDiscription>(tutorial.transform, "Category/Frame/Page");
            tutorial.l_ActiveSkillUITD = new List<UI_TutorialDiscription> { page };
            // A frame with no tap pending: the step must not start on its own.
            ui.StartMethod();
            Assert.False(tutorial.TutorialStop());   // no button yet
            Tap(Find(ui.transform, "MainFrame/Bottom/InfoSlot/ActiveSwitch"));
            Assert.Equal(Tutorial_Manager.TutorialType.TT_ActiveSkillUI, tutorial._TutorialType);
            Assert.True(page.gameObject.activeInHierarchy);
            // One frame with the mouse down, then up, turns the page and ends the step.
            EngineHost.SetMouseButton(0, true);
            EngineHost.Step();
            EngineHost.SetMouseButton(0, false);
            Assert.False(tutorial.TutorialStop());
            Assert.False(page.gameObject.activeInHierarchy);

            using (SntpResponder sntp = SntpResponder.Start())
            {
                // The new process reloads the saved data from the same folder; the SNTP responder
                // answers only while it boots.
                RulesGame.NewProcess(g.Folder);
                RulesGame.Boot(sntp);
            }
            // Set again: the stage is not what the tutorial reads from the save.
            g.Game._StageNum = 30;
            ui = Ui();
            tutorial = Tutorial();
            Tap(Find(ui.transform, "MainFrame/Bottom/InfoSlot/ActiveSwitch"));
            Assert.False(tutorial.TutorialStop());
            // Every step, the active-skill one now included, is saved as done.
            Assert.All(tutorial._Tutorial_Data.a_TutorialEndType, Assert.True);
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void ReviewPrompt_AtStage16_ClosesBelowFourStars_AndWithFourOpensTheStore()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = 16;
            UI_Manager ui = Ui();
            Tutorial_Manager tutorial = Tutorial();
            Transform review = Node(tutorial.transform, "Review"), answer = Text(review, "Answer").transform;
            UISlider stars = Add<UISlider>(answer, "Touch");
            Transform score = Node(answer, "Score");
            for (int i = 1; i <= 5; i++)
                Add<UISprite>(score, i.ToString());
            UI_CustomButton back = Button(review, "Back", "Review_Check"), confirm = Button(review, "Confirm", "Review_Check");
            // Inactive, as the prefab has them until an answer is given.
            Button(review, "Cancel").gameObject.SetActive(false);
            confirm.gameObject.SetActive(false);
            review.gameObject.SetActive(false);

            ui.StartMethod();   // a frame of the game: the tutorial check opens the prompt (stage 16, Google Play)
            Assert.True(review.gameObject.activeSelf);
            // 0.7 is read as fewer than four stars: Back only closes the prompt and marks it
            // answered.
            stars.value = 0.7f;
            Tap(back);
            Assert.False(review.gameObject.activeSelf);
            Assert.True(tutorial._Tutorial_Data.a_TutorialEndType[0]);

            // Cleared so the next frame opens the prompt again.
            tutorial._Tutorial_Data.a_TutorialEndType[0] = false;   // a player who has not answered
            ui.StartMethod();
            // 0.8 is read as four stars: Back shows Confirm instead of opening the store.
            stars.value = 0.8f;
            Tap(back);
            Assert.True(confirm.gameObject.activeSelf);
            Assert.Empty(EngineHost.OpenedURLs);
            Tap(confirm);
            Assert.False(review.gameObject.activeSelf);
            Assert.Equal(new[] { "market://details?id=com.example.airwar" }, EngineHost.OpenedURLs);
            Assert.True(tutorial._Tutorial_Data.a_TutorialEndType[0]);
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void RewardCoins_FlyFromWhereTheFighterFell_ToBudgetAndOrders_AndNoneWithThePowerSavingUI()
    {
        using (RulesGame g = new RulesGame())
        {
            Ui();
            UI_Reward reward = UI_Reward._UI_Reward;
            Transform enemy = new GameObject("Enemy").transform;
            enemy.position = new Vector3(0f, 5f, 50f);   // a quarter of the game camera's view above its centre
            int kills = 0;
            // Kill until the first order comes in; the 500 cap ends the loop if it never does.
            while (g.Game._StageOrderStack == 0 && kills < 500)
            {
                g.Game.EnemyPlaneReward(-1, 2, enemy, 0);
                kills++;
            }
            Assert.Equal(new Vector3(0f, 180f, 0f), reward._ThisT.localPosition);   // a quarter of the 720-pixel screen above its centre
            // One budget coin per kill and a single order coin.
            Assert.Equal(new[] { kills, 1 }, new[] { reward.l_UseBudgetMC.Count, reward.l_UseOrderMC.Count });
            List<MoneyCollet> budgetCoins = reward.l_UseBudgetMC.ToList(), orderCoins = reward.l_UseOrderMC.ToList();
            Assert.All(budgetCoins.Concat(orderCoins), c => Assert.Equal(reward._ThisT.position, c.transform.position));

            // 0.6 s is long enough for every coin to land on its target.
            EngineHost.RunSeconds(0.6f);   // the coins reach the money they add to and go back to the pool
            Assert.Empty(reward.l_UseBudgetMC.Concat(reward.l_UseOrderMC));
            Assert.All(budgetCoins, c => Assert.Equal(reward._ThisT.parent.Find("BudgetTarget").position, c.transform.position));
            Assert.Equal(reward._ThisT.parent.Find("OrderTarget").position, orderCoins[0].transform.position);
            // Every coin that flew is back in the used pools.
            Assert.Subset(new HashSet<MoneyCollet>(reward.l_UsedBudgetMC.Concat(reward.l_UsedOrderMC)), new HashSet<MoneyCollet>(budgetCoins.Concat(orderCoins)));
            Assert.DoesNotContain(budgetCoins.Concat(orderCoins), c => c.gameObject.activeSelf);

            // With the power-saving UI the money is still added, but no coin is made and UI_Reward
            // does not move.
            Option_Manager._Option_Manager.PowerSaveUI();
            string budget = g.Game._BudgetMD.ConvertTextNormal();
            enemy.position = new Vector3(0f, -5f, 50f);
            g.Game.EnemyPlaneReward(-1, 2, enemy, 0);
            Assert.NotEqual(budget, g.Game._BudgetMD.ConvertTextNormal());
            Assert.Empty(reward.l_UseBudgetMC);
            Assert.Equal(new Vector3(0f, 180f, 0f), reward._ThisT.localPosition);
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void Popups_ShowTheStage_ANewTier_AndTheBuffTime_OfTheGame()
    {
        using (RulesGame g = new RulesGame())
        {
            g.Game._StageNum = 2;
            g.Game.SetLevelData(2);
            UI_Manager ui = Ui();
            Transform stage = Popup(ui, "StagePopup", "Name", "Description"), slot = Popup(ui, "SlotChangePopup", "Description", "Name"),
                buff = Popup(ui, "BuffPopup", "Count");
            stage.Find("Name").GetComponent<Localization_Method>()._Key = "UI_MAIN_BTN_NAME_00";   // the prefab's text ("Stage <#T>")
            Run(ui, "StagePopup_InitFrame");   // the opening (UI_Manager.OpeningUI)
            Assert.Equal(new[] { "Stage 2", "UI_STAGE_NAME_02" }, Texts(stage));

            Slot_Data bomber = g.Game.a_BomberSlot[0];
            // Enough budget for the tier cost, so NextTierPlane goes through.
            g.Game._BudgetMD.Plus(bomber.TierCost());
            bomber.NextTierPlane();   // a tier upgrade from the quick slot (UI_Manager.Bottom_QuickSlot)
            ui.SlotChangePopup_SetData(bomber);
            Run(ui, "SlotChangePopup_InitFrame");
            Assert.Equal(new[] { "Allied special plane", bomber._Plane_Data._NameIndex + " joins the fight" }, Texts(slot));

            Run(ui, "BuffPopup_InitFrame");
            ui.BuffPopup_Continue();   // after a watched "continue" ad (AdsControl.ReturnEndAds)
            Assert.Equal(new[] { "Buffs extended by 10 min" }, Texts(buff));
            Assert.Empty(EngineHost.Log);
        }
    }
}
