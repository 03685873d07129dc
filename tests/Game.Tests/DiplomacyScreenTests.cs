/*
 * The first two tests advance the game with NextStage, open the Diplomacy frame through Open and
 * tap through it. They then check DiplomacyContainer's points, policies, intimacy and telegram
 * state. The end-popup test calls PolicyValidityControl by hand and watches the popup's label
 * change as EngineHost runs seconds. Open builds three widget groups: the front with two policy
 * cells, and the telegram panel with three cells. It wires each button to its UI_Manager handler
 * by name. Every test ends by checking that nothing was logged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuScreen;

// The Diplomacy screen (UI_Diplomacy) through UI_Manager's Diplomacy_* methods: battle front lines, policies bought with
// policy points, telegrams answered; and UI_Manager's popup of the policies that ran out.
public class DiplomacyScreenTests
{
    [Fact]
    public void BattleFront_AnotherLineChosen_ThenAPolicyBoughtWithItsPoints()
    {
        using (RulesGame g = new RulesGame())
        {
            DiplomacyContainer diplomacy = g.Game._DiplomacyContainer;
            for (int stage = 0; stage < 4; stage++)
                g.Game.NextStage();
            Assert.False(diplomacy._NewPolicyPointAlarm);   // a point every fifth stage
            for (int stage = 4; stage < 10; stage++)
                g.Game.NextStage();
            Assert.True(diplomacy._NewPolicyPointAlarm);
            // After ten stages the frame shows 2 points.
            Transform front = Open(Manager()).Find("InfoFrame/Diplomacy");
            Assert.Equal("2", Shown(front, "PolicyPoint/Value"));

            // The two cell names are gathered on each of the three fronts; together they must list
            // each policy once, in order.
            List<string> policies = Policies(front);
            Tap(Find(front, "Right"));
            Assert.Equal("UI_BATTLEFRONT_CATEGORY_02", Shown(front, "Name"));
            Assert.Equal(new[] { "Flag_SOV", "Flag_FRA" },
                front.GetComponentsInChildren<UISprite>().Where(s => s.name == "Flag").Select(s => s.spriteName));
            Assert.False(Enabled(Find(front, "DiplomacyCell02/Use")));   // 301 wants a friendly nation
            policies.AddRange(Policies(front));
            Tap(Find(front, "Right"));
            // On the third front Right is hidden and Left is shown, so that front is the last.
            Assert.Equal(new[] { true, false }, new[] { "Left", "Right" }.Select(b => Node(front, b).gameObject.activeSelf));
            policies.AddRange(Policies(front));
            Assert.Equal(new[] { 102, 201, 202, 301, 302, 401 }.Select(p => "UI_BATTLEFRONT_BONUS_NAME_" + p), policies);   // each policy the game reads

            // Two Left taps return to the first front, whose first cell holds policy 102.
            Tap(Find(front, "Left"));
            Tap(Find(front, "Left"));
            Tap(Find(front, "DiplomacyCell01/Use"));   // 102, 1 point
            // Two points less one leaves 1, and the policy is recorded with a limit of 5.
            Assert.Equal("1", diplomacy._PolicyPointMD.ConvertTextNormal());
            Assert.Equal(new[] { 102 }, diplomacy.l_EffectIndex);
            Assert.Equal(new[] { 5 }, diplomacy.l_EffectLimit);
            Assert.Equal("1", Shown(front, "PolicyPoint/Value"));
            // A bought cell swaps its Use button for the Used marker.
            Assert.Equal(new[] { false, true }, new[] { "Use", "Used" }.Select(b => Node(front, "DiplomacyCell01/" + b).gameObject.activeSelf));
            Assert.False(Enabled(Find(front, "DiplomacyCell02/Use")));   // 201 wants a friendly nation
            Assert.Empty(EngineHost.Log);
        }
    }

    static List<string> Policies(Transform front)
    {
        // Reads the shown names of the current front's two cells.
        return new[] { "DiplomacyCell01/Name", "DiplomacyCell02/Name" }.Select(cell => Shown(front, cell)).ToList();
    }

    [Fact]
    public void Telegrams_DealtEveryFifthStage_AnsweredOnTheScreen_PositiveCostsBudget_AnswersMoveIntimacy()
    {
        using (RulesGame g = new RulesGame())
        {
            DiplomacyContainer diplomacy = g.Game._DiplomacyContainer;
            for (int stage = 0; stage < 4; stage++)
                g.Game.NextStage();
            Assert.Empty(diplomacy.l_WenigmaIndex);
            // After sixteen NextStage calls, three different telegrams have been dealt.
            for (int stage = 4; stage < 16; stage++)
                g.Game.NextStage();
            Assert.Equal(3, diplomacy.l_WenigmaIndex.Distinct().Count());
            g.Game._BudgetMD.Plus(diplomacy.l_WenigmaCost[0]);   // one positive answer
            Transform screen = Open(Manager()), telegram = screen.Find("InfoFrame/Telegram");
            // The front's Telegram button switches to the telegram panel through
            // Diplomacy_SetFrame.
            Tap(Find(screen, "InfoFrame/Diplomacy/Telegram"));

            // The positive answer in cell 1 spends the whole budget, so cell 2's positive choice
            // is disabled; Select stays disabled until all three cells are answered.
            Tap(Find(telegram, "TelegramCell01/Choice/PositiveFalse"));
            Assert.False(Enabled(Find(telegram, "TelegramCell02/Choice/PositiveFalse")));
            Tap(Find(telegram, "TelegramCell02/Choice/NegativeFalse"));
            Assert.False(Enabled(Find(telegram, "Result/Select")));
            Tap(Find(telegram, "TelegramCell03/Choice/NegativeFalse"));
            Tap(Find(telegram, "Result/Select"));

            Assert.Equal("0", g.Game._BudgetMD.ConvertTextNormal());
            // The expected intimacy is rebuilt from the tables: each nation starts at 0, and each
            // chosen answer adds its positive intimacy to its positive nations and subtracts its
            // negative intimacy from its negative nations.
            Dictionary<int, float> intimacy = g.Load._SOBattleFrontNation_Data.l_Data.ToDictionary(n => n._NationIndex, n => 0f);
            for (int i = 0; i < 3; i++)
            {
                // Answer 1 is taken for the first telegram (the positive tap) and answer 0 for the
                // other two (the negative taps).
                BattleFrontWenigmaAnswer_Data answer = g.Load.SetBattleFrontWenigmaData(diplomacy.l_WenigmaIndex[i]).a_AnswerResult[i == 0 ? 1 : 0];
                answer.l_PositiveNation.ForEach(n => intimacy[n] += answer._PositiveIntimacy);
                answer.l_NegativeNation.ForEach(n => intimacy[n] -= answer._NegativeIntimacy);
            }
            Assert.Equal(intimacy.Values, intimacy.Keys.Select(diplomacy.GetNationIntimacy));
            // After Select the telegrams count as answered, the first cell shows its result and
            // Select is hidden.
            Assert.True(diplomacy._IsSelectWenigma);
            Assert.Equal(new[] { false, true },
                new[] { "Choice", "Result" }.Select(p => Node(telegram, "TelegramCell01/" + p).gameObject.activeSelf));
            Assert.False(Node(telegram, "Result/Select").gameObject.activeSelf);
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void DiplomacyEndPopup_ShowsEachPolicyThatRanOut_ThenCloses()
    {
        using (RulesGame g = new RulesGame())
        {
            DiplomacyContainer diplomacy = g.Game._DiplomacyContainer;
            // Two policy points are enough to buy the two policies set below.
            diplomacy._PolicyPointMD.Plus(2);
            diplomacy.SetPolicyResult(1, 0);   // 102
            diplomacy.SetPolicyResult(2, 0);   // 202
            // Four validity checks leave 102's bonus of 10 in force with nothing ended; the fifth
            // ends it, and the popup then shows both 102 and 202 as ended.
            for (int stage = 1; stage < 5; stage++)
                diplomacy.PolicyValidityControl();
            Assert.Equal(10f, diplomacy.ResultDiplomacyBonus(102));   // in force for its 5 stages
            Assert.Empty(diplomacy.l_EffectEndIndex);
            diplomacy.PolicyValidityControl();
            Assert.Equal(0f, diplomacy.ResultDiplomacyBonus(102));
            UI_Manager ui = Manager();
            // The popup frame and its tweened child are built before the opening message is sent.
            ui._PopupFrame = Add<UIPanel>(ui.transform, "PopupFrame");
            Transform popup = Add<TweenAlpha>(ui.transform, "PopupFrame/DiplomacyEndPopup").transform;
            Text(popup, "Name");
            ui.gameObject.SendMessage("DiplomacyEndPopup_InitFrame", null, SendMessageOptions.RequireReceiver);   // UI_Manager's opening

            // Play shows 202 first, then 102 after 4 s; by 7 s the popup is hidden and the list of
            // ended policies is empty.
            Tap(Button(ui.transform, "Bottom/DipliomacyEndSwitch", "DiplomacyEndPopup_Play"));
            Assert.True(popup.gameObject.activeSelf);
            Assert.Equal("UI_BATTLEFRONT_BONUS_NAME_202", Shown(popup, "Name"));
            Assert.True(diplomacy.IsViewEventEnd());
            EngineHost.RunSeconds(4f);
            Assert.Equal("UI_BATTLEFRONT_BONUS_NAME_102", Shown(popup, "Name"));
            EngineHost.RunSeconds(3f);
            Assert.False(popup.gameObject.activeSelf);
            Assert.Empty(diplomacy.l_EffectEndIndex);
            Assert.Empty(EngineHost.Log);
        }
    }

    // The Diplomacy frame under the category frame, opened by its main button.
    static Transform Open(UI_Manager ui)
    {
        Transform root = Node(ui._CategoryFrame.transform, "Diplomacy");
        Button(root, "ButtonFrame/Diplomacy");
        Button(root, "ButtonFrame/Telegram");

        Transform front = Node(root, "InfoFrame/Diplomacy");
        // The front's Telegram button and the telegram panel's Diplomacy button both use
        // Diplomacy_SetFrame to swap panels.
        Button(front, "Telegram", "Diplomacy_SetFrame");
        // Left and Right share one handler, which pages through the fronts.
        Button(front, "Left", "Diplomacy_BattleFrontLineChange");
        Button(front, "Right", "Diplomacy_BattleFrontLineChange");
        Text(front, "Name");
        Add<UISprite>(front, "CountryStatus/Flag");
        Button(front, "CountryStatus/Status");
        Text(front, "Description");
        Label(front, "PolicyPoint/Value");
        // Each front has two policy cells, each with two status rows, a Use button routed to
        // Diplomacy_SelectPolicy, and a Used marker.
        foreach (string cell in new[] { "DiplomacyCell01/", "DiplomacyCell02/" })
        {
            Text(front, cell + "Name");
            Text(front, cell + "Description");
            foreach (string status in new[] { "Status01", "Status02" })
            {
                Add<UISprite>(front, cell + status);
                Text(front, cell + status + "/Description");
                Text(front, cell + status + "/Value");
            }
            Button(front, cell + "Use", "Diplomacy_SelectPolicy");
            Button(front, cell + "Used");
            Add<UISprite>(front, cell + "Background");
        }

        Transform telegram = Node(root, "InfoFrame/Telegram");
        Button(telegram, "Diplomacy", "Diplomacy_SetFrame");
        Text(telegram, "Description");
        // Each of the three telegram cells has four choice buttons, a negative and a positive one
        // in a False and a True form. They share Diplomacy_SelectWenigma with the cell's Switch
        // and with the panel's Select.
        foreach (string cell in new[] { "TelegramCell01/", "TelegramCell02/", "TelegramCell03/" })
        {
            Text(telegram, cell + "Choice/Description");
            Text(telegram, cell + "Choice/Who");
            foreach (string choice in new[] { "NegativeFalse", "NegativeTrue", "PositiveFalse", "PositiveTrue" })
                Button(telegram, cell + "Choice/" + choice, "Diplomacy_SelectWenigma");
            Text(telegram, cell + "Result/Result");
            Button(telegram, cell + "Switch", "Diplomacy_SelectWenigma");
        }
        Text(telegram, "Result/Description");
        Button(telegram, "Result/Select", "Diplomacy_SelectWenigma");

        // The bottom Diplomacy tap runs Diplomacy_InitFrame, after every widget exists.
        Tap(Button(ui.transform, "Bottom/Diplomacy", "Diplomacy_InitFrame"));
        return root;
    }
}
