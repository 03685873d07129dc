/*
 * Each test sets up a rules game's stage, wallet or fame, then calls Open, whose last step taps
 * the bottom Commander button. It then taps buttons inside the frame. Each tap runs the UI_Manager
 * handler whose name the button was given. The checks cover the game data, the labels shown and an
 * empty engine log. Tabs and Info are the path prefixes that Open and the tests share.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuScreen;

// The Commander screen (UI_Commander) through UI_Manager's Commander_* methods: the return and its bonus stack, a uniform
// bought and worn, a medal crafted with Fame and set on the uniform.
public class CommanderScreenTests
{
    /// <summary>
    /// Prefix of the three tab buttons (Return, Uniform, Medal) in the horizontal scroll; Info is
    /// the prefix of the panels they switch between.
    /// </summary>
    const string Tabs = "InfoFrame/Commander/ScrollFrame_H/Scroll View/UIWrap Content/ButtonFrame/";
    const string Info = "InfoFrame/Commander/InfoFrame/";

    [Fact]
    public void Return_PaysFameForStagesPlanesAndTheBonusStack_AndStartsTheCampaignAgain()
    {
        using (RulesGame g = new RulesGame())
        {
            LocalGame_Data game = g.Game;
            // Stage 30 and its level data fix every reward figure checked below.
            game._StageNum = 30;
            game.SetLevelData(30);
            // Only slots with a tier above zero get a body; those planes are what the per-plane
            // reward counts.
            foreach (Slot_Data slot in game.a_BomberSlot.Concat(game.a_FighterSlot).Where(s => s._CurrentTier_Data._Tier > 0))
                slot._Air_Method._BodyT = new GameObject("Body").transform;   // the planes' models, as the battle has them
            // 400 orders pay for one stack step: after the tap 100 remain, so the step costs 300.
            game._OrderMD.Plus(400);
            // Budget is added so that its reset to zero by the return can be seen.
            game._BudgetMD.Plus(5000);
            UI_Manager ui = Manager();
            Transform ret = Open(ui).Find(Info + "Return");

            // After one tap the count reads 1 of 10 and the button is disabled.
            Tap(Find(ret, "RewardBonusOrder"));
            Assert.Equal("100", game._OrderMD.ConvertTextNormal());
            Assert.Equal("(1/10)", Shown(ret, "RewardBonusCount"));
            Assert.False(Enabled(Find(ret, "RewardBonusOrder")));
            // stage 30: 1.5 a stage; (one bomber x0.8 + three fighters x0.5) a stage; 3 a plane; the stack 10% of those
            Assert.Equal(new[] { "45", "69", "12", "13", "139" },
                new[] { "Reward01", "Reward02", "Reward03", "Reward04", "Reward" }.Select(r => Shown(ret, r + "/Value")));

            // Worked figures: 30 × 1.5 = 45; 30 × (0.8 + 3 × 0.5) = 69; four planes × 3 = 12; 10%
            // of 126 is 12.6, shown as 13; 45 + 69 + 12 + 13 = 139, which becomes the Fame.
            Tap(Find(ret, "Return"));
            Tap(Find(ret, "Return"));   // once: the screen waits for the fade to reload the scene
            Assert.Equal("139", game._FameMD.ConvertTextNormal());
            Assert.Equal("0", game._BudgetMD.ConvertTextNormal());
            // The return clears the stage and the stack and counts one reset.
            Assert.Equal(new[] { 0, 0, 1 }, new[] { game._StageNum, game._ReturnBonusStack, game._ResetCount });
            // The tiers are listed bomber slots first, then fighter slots, in the order Concat
            // gives them.
            Assert.Equal(new[] { 1, 0, 0, 1, 1, 1, 0, 0 }, game.a_BomberSlot.Concat(game.a_FighterSlot).Select(s => s._CurrentTier_Data._Tier));
            Assert.True(ui._FadeFrame.transform.Find("FadeIn").GetComponent<TweenAlpha>().enabled);
            EngineHost.RunSeconds(1f);   // the save it asked for is written
            // The save under the BT_SGD key already holds the cleared stage and the new reset
            // count.
            Assert.Equal(new[] { 0, 1 }, new[] { ES2.Load<SaveGame_Data>("BT_SGD")._StageNum, ES2.Load<SaveGame_Data>("BT_SGD")._ResetCount });
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void Uniform_IsBoughtForItsPrice_ThenWorn()
    {
        using (RulesGame g = new RulesGame())
        {
            LocalGame_Data game = g.Game;
            // With 6000 budget and 60 fame, the budget buy takes 5000 (6000 to 1,000) and leaves
            // fame unchanged.
            game._BudgetMD.Plus(6000);
            game._FameMD.Plus(60);
            Transform screen = Open(Manager());
            Transform uniform = screen.Find(Info + "Uniform");
            Tap(Find(screen, Tabs + "Uniform"));
            Assert.True(Node(uniform, "SelectedUniform").gameObject.activeSelf);

            // After Right, the wear button stays hidden until the buy below.
            Tap(Find(uniform, "Right"));
            Assert.False(Node(uniform, "SelectUniform").gameObject.activeSelf);
            Tap(Find(uniform, "BuyBudget"));
            Assert.Equal("1,000", game._BudgetMD.ConvertTextNormal());
            Assert.Equal("60", game._FameMD.ConvertTextNormal());
            Tap(Find(uniform, "SelectUniform"));

            // Wearing records the choice in the game; only the second icon stays shown.
            Assert.Equal(new[] { 2, 1 }, new[] { game._SelectedUniformIndex, game._SelectedUniformNum });
            Assert.True(Node(uniform, "SelectedUniform").gameObject.activeSelf);
            Assert.Equal(new[] { false, true },
                new[] { "Uniform_01", "Uniform_02" }.Select(u => Node(uniform, "UniformIcon/" + u).gameObject.activeSelf));
            Assert.Empty(EngineHost.Log);
        }
    }

    [Fact]
    public void Medal_CraftedWithFame_IsSetOnTheUniform()
    {
        using (RulesGame g = new RulesGame())
        {
            LocalGame_Data game = g.Game;
            // 25 fame less the craft cost of 10 leaves 15.
            game._FameMD.Plus(25);
            UI_Manager ui = Manager();
            Transform screen = Open(ui);
            Transform craft = screen.Find(Info + "Medal/CreateMedalInfo"), uniform = screen.Find(Info + "Uniform");
            Tap(Find(screen, Tabs + "Medal"));
            Tap(Find(screen, Info + "Medal/Create"));
            Assert.Equal("10", Shown(craft, "Craft/Cost"));
            Tap(Find(craft, "Craft"));

            // The crafted medal is the first container entry at level 1; its index in the list is
            // also its row in the uniform's medal scroll.
            int slot = game.l_MedalContainer.FindIndex(m => m._Medal_DataLevel == 1);
            MedalContainer medal = game.l_MedalContainer[slot];
            Assert.Equal("15", game._FameMD.ConvertTextNormal());
            Assert.Equal(medal._Medal_Data._NameIndex, Shown(craft, "Name"));
            // The craft plays the particle effect that Open placed under the UI Root's Reward.
            Assert.True(ui.transform.Find("Reward/MedalCraft").GetComponent<ParticleSystem>().isPlaying);

            Tap(Find(screen, Tabs + "Uniform"));
            // MedalInfo opens the uniform's medal list; after the row is tapped the count reads
            // 1/1, and AddMedal puts the medal on the uniform.
            Tap(Find(uniform, "MedalInfo"));
            Tap(Node(uniform, "Medal/ScrollFrame_V/Scroll View/UIWrap Content").GetChild(slot).Find("Medal").GetComponent<UI_CustomButton>());
            Assert.Equal("1/1", Shown(uniform, "Medal/SelectCount/Value"));
            Tap(Find(uniform, "Medal/AddMedal"));

            // The medal is stored on the first uniform, its name leads the status text, and its
            // sprite is the only active child of the first uniform icon.
            Assert.Equal(new[] { medal._MedalIndex }, game.l_UniformContainer[0].l_MedalIndex);
            Assert.StartsWith(medal._Medal_Data._NameIndex, Shown(uniform, "Status/Description"));
            Assert.Equal(new[] { medal._Medal_Data._ResourceIndex }, Node(uniform, "UniformIcon/Uniform_01").Cast<Transform>()
                .Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<UISprite>().spriteName));
            Assert.Empty(EngineHost.Log);
        }
    }

    // The Commander frame under the category frame, with the fade and the reward effect of the UI Root; opened by its
    // main button.
    static Transform Open(UI_Manager ui)
    {
        Transform root = Node(ui._CategoryFrame.transform, "Commander");
        // Buttons given no method name are only built; a name given to Button is the handler a tap
        // on that button runs.
        Button(root, "ButtonFrame/Commander");
        Button(root, Tabs + "Return");
        Button(root, Tabs + "Uniform", "Commender_SemiCategory");
        Button(root, Tabs + "Medal", "Commender_SemiCategory");

        Transform ret = Node(root, Info + "Return");
        // The reward labels are Reward01 to Reward04 and then the total, Reward, in the order the
        // return test reads them.
        foreach (string reward in new[] { "Reward01", "Reward02", "Reward03", "Reward04", "Reward" })
            Label(ret, reward + "/Value");
        Label(ret, "RewardBonusCount");
        Label(ret, "ReturnLock");
        Button(ret, "RewardBonusOrder", "Commander_RewardBonusStack");
        Button(ret, "Return", "Commander_CommanderReturn");

        Transform uniform = Node(root, Info + "Uniform");
        Text(uniform, "Status/Description");
        Label(uniform, "SelectCount/Value");
        // Each uniform icon carries two medal sprites; the medal test counts which of these are
        // active.
        foreach (string icon in new[] { "Uniform_01", "Uniform_02" })
        {
            Add<UISprite>(uniform, "UniformIcon/" + icon);
            Add<UISprite>(uniform, "UniformIcon/" + icon + "/Medal01");
            Add<UISprite>(uniform, "UniformIcon/" + icon + "/Medal02");
        }
        // All six uniform buttons share Commander_HowToUniform, so the handler tells them apart by
        // the button that was tapped.
        foreach (string button in new[] { "MedalInfo", "Left", "Right", "BuyBudget", "BuyFame", "SelectUniform" })
            Button(uniform, button, "Commander_HowToUniform");
        Text(uniform, "Name");
        Text(uniform, "Description");
        Label(uniform, "BuyPrice");
        Add<UISprite>(uniform, "SelectedUniform");
        Transform medals = Node(uniform, "Medal");
        // The uniform's medal list selects with Commander_SelectMedal; the Medal tab's own list
        // below gets no handler for its rows.
        MedalList(medals, "Commander_SelectMedal");
        Label(medals, "SelectCount/Value");
        foreach (string button in new[] { "ResetMedal", "AddMedal", "Back" })
            Button(medals, button, "Commander_HowToUniform");

        Transform medal = Node(root, Info + "Medal");
        MedalList(medal, null);
        Button(medal, "Create", "Commander_OpenCreateMedal");
        Transform craft = Node(medal, "CreateMedalInfo");
        Text(craft, "Question");
        Label(craft, "MedalCount/Value");
        Label(craft, "Fame/Value");
        Add<UISprite>(craft, "Icon");
        Text(craft, "Name");
        Text(craft, "Description");
        // MedalCraft here is a bare node; the effect checked as playing is the one under the UI
        // Root's Reward.
        Node(craft, "MedalCraft");
        Button(craft, "Craft", "Commander_CreateMedal");
        Button(craft, "Return", "Commander_CloseCreateMedal");
        Button(craft, "Complete");

        // The fade panel is set on the manager because the return test reads its FadeIn tween.
        ui._FadeFrame = Add<UIPanel>(ui.transform, "FadeFrame");
        Add<TweenAlpha>(ui.transform, "FadeFrame/FadeIn");
        Node(ui.transform, "OrderTarget");
        Node(ui.transform, "BudgetTarget");
        Add<ParticleSystem>(ui.transform, "Reward/MedalCraft");
        Add<UI_Reward>(ui.transform, "Reward");

        // The bottom Commander tap runs Commander_InitFrame; it comes last so that every widget
        // above exists when the opening runs.
        Tap(Button(ui.transform, "Bottom/Commander", "Commander_InitFrame"));
        return root;
    }

    // The medal count and the list of medals, one a row.
    static void MedalList(Transform panel, string method)
    {
        Label(panel, "MedalCount/Value");
        // Only one template row is built; its Medal button holds the level sprites, the add and
        // remove marks and a description.
        UI_CustomButton medal = Button(ScrollRow(panel), "Medal", method);
        medal._IsChangeSprite = true;
        foreach (string part in new[] { "Level01", "Level02", "Level03", "Add", "Remove" })
            Add<UISprite>(medal.transform, part);
        Text(medal.transform, "Description");
    }
}
