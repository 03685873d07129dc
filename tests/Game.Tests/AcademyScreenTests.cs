/*
 * Plays the Academy screen through in one xUnit fact. Open uses the statically imported MenuScreen
 * helpers to build the screen's objects under UI_Manager's category frame, gives its buttons their
 * UI_Manager handlers by name, and then taps the bottom Academy button. The test then taps price
 * buttons and reads back several things: LocalGame_Data's Orders and Fame, the skill levels, the
 * active skill list, and which row widgets are shown or enabled. Stage 6 is set first, and every
 * lock check rests on that stage.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static MenuScreen;

// The Academy screen (UI_Academy) through UI_Manager.Academy_SkillUpgrade: active skills bought with Orders, theory with Fame.
public class AcademyScreenTests
{
    /// <summary>
    /// Path from a skill list's frame to the node its rows sit under; row i is GetChild(i) of that
    /// node.
    /// </summary>
    const string Rows = "ScrollFrame_V/Scroll View/UIWrap Content";

    [Fact]
    public void SkillUpgrade_ActiveSkillsCostOrders_TheoryRisingFame_RefusedWithoutTheMoneyOrPastTheMaximum()
    {
        using (RulesGame g = new RulesGame())
        {
            LocalGame_Data game = g.Game;
            game._StageNum = 6;
            game._OrderMD.Plus(260);
            game._FameMD.Plus(30);
            Transform academy = Open(Manager());
            Transform active = Node(academy, "InfoFrame/ActiveSkill/" + Rows);   // 401..404, one a row
            // Five taps on the first row's Order price buy one level each. The 10 Orders left
            // afterwards, out of 260, mean those five levels cost 250 together.
            for (int level = 0; level < 5; level++)
                Tap(Find(active.GetChild(0), "UpgradePrice/Order"));

            Assert.Equal("10", game._OrderMD.ConvertTextNormal());
            Assert.Equal(5, game.l_AbilityContainer[game.AcademySkillSelect(401)]._SkillLevel);
            // Buying levels puts 401 into the active skill list once only, not once per purchase.
            Assert.Equal(new[] { 401 }, game._ActiveSkillContainer.l_SkillIndex);
            Assert.Equal("Lv5", Shown(active.GetChild(0), "Level/Value"));
            // At level 5 the row shows the UpgradeMax marker in place of its price, so 5 is this
            // skill's top level here.
            Assert.Equal(new[] { true, false },
                new[] { "UpgradeMax", "UpgradePrice" }.Select(n => Node(active.GetChild(0), n).gameObject.activeSelf));
            Assert.False(Enabled(Find(active.GetChild(1), "UpgradePrice/Order")));   // 50 Orders
            Assert.True(Node(active.GetChild(2), "LockDescription").gameObject.activeSelf);   // from stage 9

            // The theory rows are used only after the Theory tab's tap, which calls
            // Academy_SetFrame.
            Tap(Find(academy, "ButtonFrame/Theory"));
            Transform common = Node(academy, "InfoFrame/Theory/InfoFrame/Common/" + Rows).GetChild(0);   // 101
            Tap(Find(common, "UpgradePrice/Fame"));
            Tap(Find(common, "UpgradePrice/Fame"));
            Assert.Equal("5", game._FameMD.ConvertTextNormal());   // 10, then 15
            // The Fame label shows the same 5 as the money, so the screen has followed the
            // purchases.
            Assert.Equal("5", Shown(academy, "InfoFrame/Theory/Fame/Value"));
            Assert.Equal(2, game.l_AbilityContainer[game.AcademySkillSelect(101)]._SkillLevel);
            Assert.False(Enabled(Find(common, "UpgradePrice/Fame")));   // 20 Fame
            Transform locked = common.parent.GetChild(5);   // 106, from stage 8
            Assert.Equal(new[] { true, false }, new[] { "LockDescription", "UpgradePrice" }.Select(n => Node(locked, n).gameObject.activeSelf));
            // Nothing may have been written to the engine host's log during the whole run.
            Assert.Empty(EngineHost.Log);
        }
    }

    // The Academy frame under the category frame, opened by its main button.
    static Transform Open(UI_Manager ui)
    {
        // The tabs and price buttons get their UI_Manager handlers by name, and the bottom
        // button's tap comes last, so Academy_InitFrame runs on the finished screen.
        Transform root = Node(ui._CategoryFrame.transform, "Academy");
        Button(root, "ButtonFrame/ActiveSkill", "Academy_SetFrame");
        Button(root, "ButtonFrame/Theory", "Academy_SetFrame");
        SkillList(Node(root, "InfoFrame/ActiveSkill"));
        Transform theory = Node(root, "InfoFrame/Theory");
        // Three theory categories, each with a tab in the horizontal strip and its own skill list;
        // the test itself uses only Common.
        foreach (string category in new[] { "Common", "Fighter", "Bomber" })
        {
            Button(theory, "ScrollFrame_H/Scroll View/UIWrap Content/ButtonFrame/" + category);
            SkillList(Node(theory, "InfoFrame/" + category));
        }
        Label(theory, "Fame");
        Label(theory, "Fame/Value");
        Tap(Button(ui.transform, "Bottom/Academy", "Academy_InitFrame"));
        return root;
    }

    /// <summary>
    /// Both price buttons of a row call Academy_SkillUpgrade; the test taps Order on active skills
    /// and Fame on theory.
    /// </summary>
    static void SkillList(Transform category)
    {
        Transform row = ScrollRow(category);
        Add<UISprite>(row, "Icon");
        Add<UISprite>(row, "Icon/Lock");
        Add<UISprite>(row, "Level");
        Label(row, "Level/Value");
        Text(row, "Name");
        Text(row, "Description");
        Text(row, "LockDescription/Frame/Text");
        Node(row, "UpgradeMax");
        Button(row, "UpgradePrice/Fame", "Academy_SkillUpgrade");
        Button(row, "UpgradePrice/Order", "Academy_SkillUpgrade");
    }
}
