/*
 * Runs the game's start, save and load end to end. Each test makes a fresh process over its own
 * temporary save folder, drives scenes and frames through EngineHost, and writes or alters ES2
 * save files. It then starts another process over the same folder and checks what LoadGameScene's
 * Load_Manager rebuilds. Differences walks two values field by field and list item by list item,
 * so a whole SaveGame_Data or Option_Data can be asserted equal, with a readable list of each path
 * that differs. Folders made by NewProcess are recorded and deleted in Dispose, after EngineHost
 * is reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start, the save and the load, through the host's scenes, the stand-in's frames and ES2 files in a temporary
// save folder.
public class SaveLoadTests : IDisposable
{
    /// <summary>
    /// Every temporary folder NewProcess creates; Dispose deletes each one recursively, so each
    /// test's save files go with it.
    /// </summary>
    readonly List<string> folders = new List<string>();

    public void Dispose()
    {
        // The host is reset first, ending the last process a test left running, and only then are
        // the folders removed.
        EngineHost.Reset();
        foreach (string folder in folders)
            Directory.Delete(folder, true);
    }

    // A new process of the game over the save folder (a fresh one unless given): no objects, no singletons.
    string NewProcess(string folder = null)
    {
        // Only a null folder gets a fresh GUID-named folder under the temp path, registered for
        // deletion; passing an existing folder keeps its save files, which is how a test
        // relaunches the game over an earlier save.
        if (folder == null)
        {
            folder = Path.Combine(Path.GetTempPath(), "SaveLoadTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            folders.Add(folder);
        }
        RulesGame.NewProcess(folder);
        return folder;
    }

    // LoadGameScene alone (what a later launch reaches after the boot scene): its Load_Manager loads the save.
    static LocalGame_Data LoadGameScene()
    {
        // Registered with port 0, since no responder is started for these loads.
        Program.RegisterScenes(0);
        EngineHost.LoadScene("LoadGameScene");
        // One frame must be enough for Load_Manager to finish loading; the assertion below fails
        // otherwise.
        EngineHost.Step();
        Assert.True(Load_Manager._Load_Manager.IsLoadEnd());
        return Load_Manager._Load_Manager._LocalGame_Data;
    }

    // Load_Manager.GetLastSaveFileName passes over save files of this size or less.
    const int SmallestSave = 3000;

    static void AssertLoadable(long saveSize)
    {
        // The message carries the actual size, so a save that has shrunk to 3000 bytes or less is
        // reported here instead of surfacing later as an unexpected new game.
        Assert.True(saveSize > SmallestSave, "a save of " + saveSize + " bytes: Load_Manager.GetLastSaveFileName passes over files of "
            + SmallestSave + " bytes or less");
    }

    // Load_Manager.SaveGameData, then the frames in which SaveSequence writes BT_SGD.
    static void SaveAndRunFrames()
    {
        Load_Manager._Load_Manager.SaveGameData();
        EngineHost.RunSeconds(1f);
    }

    [Fact]
    public void Boot_ReachesLoadGameScene_WhereANewGameStartsWithEveryTable()
    {
        NewProcess();
        using (SntpResponder sntp = SntpResponder.Start())
        {
            Program.RegisterScenes(sntp.Port);
            EngineHost.LoadScene(Program.BootScene);
            // Three seconds of frames while the responder runs; the using block then disposes it
            // before the asserts.
            EngineHost.RunSeconds(3f);
        }

        Assert.Equal("LoadGameScene", SceneManager.GetActiveScene().name);
        Load_Manager load = Load_Manager._Load_Manager;
        Assert.NotNull(load);
        Assert.True(load.IsLoadEnd());
        // Every public ScriptableObject-typed field of Load_Manager counts as a table and must be
        // non-null, so a table field added later is checked without changing this test.
        foreach (FieldInfo table in typeof(Load_Manager).GetFields().Where(f => typeof(ScriptableObject).IsAssignableFrom(f.FieldType)))
            Assert.True(table.GetValue(load) != null, table.Name + " is not loaded");

        LocalGame_Data game = load._LocalGame_Data;
        Assert.Equal(9, game._Version);
        Assert.Equal(0, game._StageNum);
        Assert.Equal(new[] { "0", "0", "0", "0" }, new[] { game._BudgetMD, game._OrderMD, game._FameMD, game._QuestPointMD }.Select(m => m.ConvertTextNormal()));
        // One bomber slot and the first three fighter slots start at tier 1; the remaining slots
        // start at tier 0.
        Assert.Equal(new[] { 1, 0, 0 }, game.a_BomberSlot.Select(s => s._CurrentTier_Data._Tier));
        Assert.Equal(new[] { 1, 1, 1, 0, 0 }, game.a_FighterSlot.Select(s => s._CurrentTier_Data._Tier));
        Assert.True(game.l_UniformContainer[0]._IsGet);
        // The selected uniform is the first row of the uniform table, matching the container
        // marked as owned just above.
        Assert.Equal(load._SOUniform_Data.l_Data[0]._Index, game._SelectedUniformIndex);
    }

    // Every part of the save away from its default, through the game's own methods (plain fields where none sets them).
    static void PlayAWhile(LocalGame_Data game, Load_Manager load)
    {
        // An Achievement_Manager exists before the calls below, as it does in the game scene.
        new GameObject("Achievement_Manager").AddComponent<Achievement_Manager>();
        game._BudgetMD.Plus(2000000);
        game._OrderMD.Plus(90000);
        game._FameMD.Plus(50000);
        game._QuestPointMD.Plus(77);
        // Slots are given planes both before and after CommanderReturn, so the return and the
        // later calls each find an Air_Method in every slot.
        RulesGame.GivePlanes(game);
        game.CommanderReturn();
        RulesGame.GivePlanes(game);
        game._BudgetMD.Plus(3000000);
        // Eight rounds of war-situation reset and diplomacy counting, with the leaderboard's
        // maximum stage checked against the current stage each round.
        for (int i = 0; i < 8; i++)
        {
            game.WarSituationReset();
            game._DiplomacyContainer.PolicyPointCountControl();
            game._DiplomacyContainer.WenigmaCountControl();
            game._LeaderBoardContainer.MaxStageCheck(game._StageNum);
        }
        // Fields with no setting method are written directly, each to a non-default value such as
        // 42.5f or 12.25f that a dropped field would expose.
        game._StageStart = true;
        game._WarSituation = 42.5f;
        game._IsEventEnd = true;
        game._StageOrderStack = 3;
        game._GameOverTimer = 12.25f;
        game.ReturnRewardBonusStack();

        load._SOGameCode_Data.l_Data.Add(new GameCode_Data { _CodeName = "SAVETEST", _RewardOrders = 30 });   // the table ships empty
        game._GameCodeContainer.CheckCoupon(load._SOGameCode_Data.l_Data[0]._CodeName);
        game.UniformBuy(1);
        game.SelectUniform(1);
        game.CreateMedal();
        game.CreateMedal();
        // Fills uniform 1's medal slots with medals 0 and 1, after the two CreateMedal calls
        // above.
        game.SetUniformMedalSlot(1, new List<int> { 0, 1 });
        game.UseFieldCommunication(game.SelectFieldCommunication(2));
        game.UseFieldCommunication(game.SelectFieldCommunication(4));
        game.GetCamoflage(1);
        game.UseCamoflage(1);
        game._CustomContainer.GetCustomByOrder(0);
        game._CustomContainer.GetCustomByOrder(3);
        game._CustomContainer.UseCustom(3);
        // The enemy custom uses the index of the table's second row and is both owned and
        // selected.
        game._CustomContainer.GetEnemyCustom(load._SOEnemyPlaneCustom_Data.l_Data[1]._Index);
        game._CustomContainer._SelectedEnemyBomberCustomIndex = load._SOEnemyPlaneCustom_Data.l_Data[1]._Index;
        // Skill 101 is upgraded twice and 403 once, so two skills with different levels go into
        // the save.
        game.AcademySkillUpgrade(game.AcademySkillSelect(101));
        game.AcademySkillUpgrade(game.AcademySkillSelect(101));
        game.AcademySkillUpgrade(game.AcademySkillSelect(403));
        game._ActiveSkillContainer.ActiveSkillCharge();
        game.ItemLevelControl(0, 3);
        game.ItemVariantLevelControl(1, 0, 1);
        game.SelectAds(0);
        game.SelectAds(1);
        game.SetAutoFire();
        game.a_BomberSlot[0].NextTierPlane();
        game.a_FighterSlot[1].SetRetire(4.5f);
        game.a_FighterSlot[2]._RepairCoolTimer = 2.75f;
        game._DayOnceReward_Data.GetReward();
        game._DayOnceQuest_Data.SetData();
        // The stack is added for the condition of the first daily quest that SetData just drew.
        game._DayOnceQuest_Data.AddStack(load.SetDailyQuestData(game._DayOnceQuest_Data.a_QuestIndex[0])._ConditionIndex);
        game._Date_Data.FocusTimeCheck();
        game._Date_Data.BonusReward();
        // The bonus category of the first battlefront row picks the policy whose result is set.
        int category = load._SOBattleFrontCategory_Data.l_Data[0]._BonusCategory;
        game._DiplomacyContainer.SetPolicyResult(category, 0);
        game._DiplomacyContainer.SetWenigmaResult(game._DiplomacyContainer.l_WenigmaIndex[0], WenigmaChoiceType.Positive);
        game._LeaderBoardContainer.ViewAdCountCheck(3);
        game._LeaderBoardContainer.DownCountCheck(12);
        game._HistoricalModeContainer.RefreshControl();
        game._HistoricalModeContainer.WinCheck(true);
        // what every load does besides reading the file (unlocks by stage, the nations of the table, best tiers), so that the
        // state is one a load gives back unchanged
        game._DiplomacyContainer.SetData(game._ResetCount, game._StageNum);
        game.SetUnlockActiveSkill();
        game.SetUnlockSlotData();
        game.SetPlaneBestTier();
    }

    // the planes Game_Manager puts in the slots (not flying here: no body), which upgrades, buffs and the return count
    [Fact]
    public void SavedGame_ComesBackTheSame_InANewProcess()
    {
        string folder = NewProcess();
        SaveGame_Data before;
        using (SntpResponder sntp = SntpResponder.Start())
        {
            RulesGame.Boot(sntp);
            Assert.True(NTP_Manager._NTP_Manager.IsInitNTP());
            PlayAWhile(Load_Manager._Load_Manager._LocalGame_Data, Load_Manager._Load_Manager);
            // Any entry in EngineHost.Log at this point fails the test before anything is saved.
            Assert.Empty(EngineHost.Log);
            SaveAndRunFrames();
            // The expected data is taken after the save frames, from the same live game that wrote
            // the file.
            before = Load_Manager._Load_Manager._LocalGame_Data.SaveGameData();
        }
        // BT_SGD must be larger than 3000 bytes, or the reload below would pass it over.
        AssertLoadable(new FileInfo(Path.Combine(folder, "BT_SGD")).Length);
        // Fields still equal to a new SaveGame_Data's defaults are collected; only the two named
        // ones may be, so a field PlayAWhile leaves at its default shows up in this list.
        List<string> unchanged = typeof(SaveGame_Data).GetFields()
            .Where(f => Differences(f.GetValue(before), f.GetValue(new SaveGame_Data()), f.Name).Count == 0).Select(f => f.Name).ToList();
        Assert.Equal(new[] { "_GameOverInterval", "_RetireInterval" }, unchanged);   // kept in the file, no longer filled by the game

        // Same folder, new process: only the file on disk carries the game across.
        NewProcess(folder);
        SaveGame_Data after = LoadGameScene().SaveGameData();

        // Every public field, list entry and nested field must match; a failure lists each
        // differing path with both values.
        Assert.Empty(Differences(before, after, "SaveGame_Data"));
        Assert.Empty(EngineHost.Log);
    }

    [Fact]
    public void SaveOfVersion4_IsReadThroughTheVersionGates_WithTheirDefaults()
    {
        string folder = NewProcess();
        LocalGame_Data game = LoadGameScene();
        // Stage and budget are written in version 4 files and must come back as 7 and 123,456.
        game._StageNum = 7;
        game._BudgetMD.Plus(123456);
        game._QuestPointMD.Plus(5);          // none of these are in a version 4 file
        game._StageStart = true;
        game._CustomContainer.l_CustomIndex.Add(1101);
        game._IsAutoFire = false;
        game._BomberBestTier = 3;
        game._LeaderBoardContainer._MaxStage = 6;
        game._HistoricalModeContainer._StageNum = 1;
        SaveGame_Data old = game.SaveGameData();
        // Only the version number changes; SaveAsVersion4 then leaves out every field gated on a
        // version above 4.
        old._Version = 4;
        SaveAsVersion4(old, "BT_SGD");

        NewProcess(folder);
        game = LoadGameScene();

        // The load raises the version to 9, while each field absent from the file keeps its
        // default.
        Assert.Equal(9, game._Version);
        Assert.Equal(7, game._StageNum);
        Assert.Equal("123,456", game._BudgetMD.ConvertTextNormal());
        Assert.Equal("0", game._QuestPointMD.ConvertTextNormal());
        Assert.False(game._StageStart);
        Assert.Empty(Differences(new CustomContainer(), game._CustomContainer, "_CustomContainer"));
        Assert.True(game._IsAutoFire);
        Assert.Equal(1, game._BomberBestTier);   // 0 in the file, then the best tier of the slots
        Assert.Empty(Differences(new LeaderBoardContainer(), game._LeaderBoardContainer, "_LeaderBoardContainer"));
        // The historical mode stage comes back as -1 when the file has no such field.
        Assert.Equal(-1, game._HistoricalModeContainer._StageNum);
        Assert.Empty(EngineHost.Log);
    }

    // A version 4 file: what ES2UserType_SaveGame_Data wrote then (no fields gated on _Version > 4).
    static void SaveAsVersion4(SaveGame_Data d, string file)
    {
        // Fields go in the order the version 4 reader expects; a missing or reordered field would
        // shift every read after it.
        MemoryStream stream = new MemoryStream();
        ES2Writer w = new ES2Writer(stream);
        w.writer.Write(true);   // the stand-in's mark of a present object before the SaveGame_Data itself
        w.Write(d._Version); w.Write(d._GameCodeContainer); w.Write(d._OrderMD); w.Write(d._BudgetMD); w.Write(d._FameMD);
        w.Write(d._ResetCount); w.Write(d._StageNum); w.Write(d._WarSituation); w.Write(d._IsEventEnd); w.Write(d._StageOrderStack);
        w.Write(d._ReturnBonusStack); w.Write(d._GameOverTimer); w.Write(d._GameOverInterval); w.Write(d._RetireInterval);
        w.Write(d._SelectedUniformIndex); w.Write(d.l_UniformContainer); w.Write(d.l_MedalContainer);
        w.Write(d.l_FieldCommunicationContainer); w.Write(d._SelectedDecalIndex); w.Write(d.l_DecalContainer);
        w.Write(d.l_AbilityContainer); w.Write(d.l_ItemContainer); w.Write(d._AdsContainer); w.Write(d.a_BomberSlot);
        w.Write(d.a_FighterSlot); w.Write(d._DayOnceReward_Data); w.Write(d._DayOnceQuest_Data); w.Write(d._Date_Data);
        w.Write(d._DiplomacyContainer); w.Write(d._ActiveSkillContainer);
        w.writer.Flush();
        // SaveRaw stores these bytes as BT_SGD without further encoding by ES2.
        ES2.SaveRaw(stream.ToArray(), file);
        // The written file must be over 3000 bytes, or the load would pass it over.
        AssertLoadable(stream.Length);
    }

    [Fact]
    public void SaveFilesOf3000BytesOrLess_ArePassedOver()
    {
        string folder = NewProcess();
        LoadGameScene()._StageNum = 12;
        SaveAndRunFrames();
        byte[] good = File.ReadAllBytes(Path.Combine(folder, "BT_SGD"));
        AssertLoadable(good.Length);
        // SmallestSave * 2 / 3 is 2000 bytes, below the limit, so this emergency save must be
        // ignored even though E_ normally beats BT_.
        File.WriteAllBytes(Path.Combine(folder, "E_BT_SGD"), good.Take(SmallestSave * 2 / 3).ToArray());   // an emergency save cut short

        NewProcess(folder);
        // Stage 12 comes from BT_SGD, and the short E_BT_SGD is left in place, not deleted.
        Assert.Equal(12, LoadGameScene()._StageNum);
        Assert.True(File.Exists(Path.Combine(folder, "E_BT_SGD")));

        File.Delete(Path.Combine(folder, "E_BT_SGD"));
        // Exactly 3000 bytes: the limit itself is also passed over, so the load falls back to a
        // new game at stage 0 and version 9.
        File.WriteAllBytes(Path.Combine(folder, "BT_SGD"), good.Take(SmallestSave).ToArray());
        NewProcess(folder);
        LocalGame_Data game = LoadGameScene();
        Assert.Equal(0, game._StageNum);
        Assert.Equal(9, game._Version);
        Assert.Empty(EngineHost.Log);
    }

    // A save that lists an item's variants in another order than the table: each variant keeps its own level.
    [Fact]
    public void ItemVariantLevels_ComeBackByTheirIndex()
    {
        string folder = NewProcess();
        LocalGame_Data game = LoadGameScene();
        // The first item with two or more variants, so that reversing the lists actually changes
        // their order.
        ItemContainer item = game.l_ItemContainer.First(i => i.l_PlaneItemVariant_DataIndex.Count > 1);
        // Levels 1, 2, 3 and so on make each variant's level unique, and levels then maps each
        // variant index to its level.
        for (int j = 0; j < item.l_PlaneItemVariant_DataLevel.Count; j++)
            item.l_PlaneItemVariant_DataLevel[j] = j + 1;
        Dictionary<string, int> levels = Enumerable.Range(0, item.l_PlaneItemVariant_DataIndex.Count)
            .ToDictionary(j => item.l_PlaneItemVariant_DataIndex[j], j => item.l_PlaneItemVariant_DataLevel[j]);
        SaveGame_Data save = game.SaveGameData();
        SaveItemContainer saved = save.l_ItemContainer.First(i => i._PlaneItem_DataIndex == item._PlaneItem_DataIndex);
        // Both lists are reversed together, so index and level pairs stay matched but no longer
        // follow the table's order.
        saved.l_PlaneItemVariant_DataIndex.Reverse();
        saved.l_PlaneItemVariant_DataLevel.Reverse();
        ES2.Save(save, "BT_SGD");

        NewProcess(folder);
        item = LoadGameScene().l_ItemContainer.First(i => i._PlaneItem_DataIndex == saved._PlaneItem_DataIndex);
        // The loaded levels must follow the table's variant order, each found by index: variants A
        // and B at levels 1 and 2, saved as [B, A] and [2, 1], load back as 1 then 2.
        Assert.Equal(item.l_PlaneItemVariant_Data.Select(v => levels[v._Index]), item.l_PlaneItemVariant_DataLevel);
    }

    // The stage change's emergency save (E_BT_SGD) does not outlive a later save.
    [Fact]
    public void APurchaseAfterAStageChange_ComesBackInANewProcess()
    {
        using (RulesGame g = new RulesGame())
        {
            // The purchase comes after the stage change, and one second of frames lets the later
            // save finish before the relaunch.
            g.Game.NextStage();
            g.Game.UniformBuy(1);
            EngineHost.RunSeconds(1f);
            // Relaunching over the same folder: if the older emergency save were loaded instead,
            // uniform 1 would not be owned.
            NewProcess(g.Folder);
            Assert.True(LoadGameScene().l_UniformContainer[1]._IsGet);
        }
    }

    [Fact]
    public void OptionsAndTutorialFlags_ComeBackInANewProcess()
    {
        string folder = NewProcess();
        Option_Manager options = new GameObject("Option_Manager").AddComponent<Option_Manager>();
        // Each option is moved off its default: volumes to 0.25 and 0.5, each toggle call made
        // once, and the language set to Korean.
        options.BGMVolume(0.25f);
        options.SEVolume(0.5f);
        options.HowToPlayPopup();
        options.PowerSaveMode();
        options.PowerSaveUI();
        options.AutoReadyAirRaid();
        options.AutoReadyEvent();
        options.OpeningSkip();
        options.BuffPushVibration();
        options.AirRaidPushVibration();
        options.Language(SystemLanguage.Korean);
        // This data object is kept to compare with what a new Option_Manager loads after the
        // relaunch.
        Option_Data saved = options._Option_Data;

        Tutorial_Manager tutorial = NewTutorialManager();
        // One frame lets Tutorial_Manager start before its page list is replaced.
        EngineHost.Step();
        // The page is nested as Category, then Frame, then Page, so it has both a parent and a
        // grandparent.
        GameObject page = new GameObject("Page");
        page.transform.SetParent(new GameObject("Frame").transform);
        page.transform.parent.SetParent(new GameObject("Category").transform);
        tutorial.l_StageAirTD = new List<UI_TutorialDiscription> { page.AddComponent<UI_TutorialDiscription>() };
        // TT_StageAir is the tutorial whose end flag is slot 1 of a_TutorialEndType, as the
        // asserts here and after the reload check.
        tutorial._TutorialType = Tutorial_Manager.TutorialType.TT_StageAir;
        Click();   // opens the one page
        Click();   // closes it: the tutorial ends and is saved
        Assert.True(tutorial._Tutorial_Data.a_TutorialEndType[1]);

        NewProcess(folder);
        Option_Manager loaded = new GameObject("Option_Manager").AddComponent<Option_Manager>();
        tutorial = NewTutorialManager();
        // One frame lets the new Tutorial_Manager load its saved data.
        EngineHost.Step();

        Assert.Empty(Differences(saved, loaded._Option_Data, "Option_Data"));
        // Of the 25 end flags, only index 1 may be set.
        Assert.Equal(Enumerable.Range(0, 25).Select(i => i == 1), tutorial._Tutorial_Data.a_TutorialEndType);
        Assert.True(tutorial._Tutorial_Data._IsConvertData);
        Assert.Equal(6, tutorial._Tutorial_Data._Version);
        Assert.Empty(EngineHost.Log);
    }

    static Tutorial_Manager NewTutorialManager()
    {
        Tutorial_Manager tutorial = new GameObject("Tutorial_Manager").AddComponent<Tutorial_Manager>();
        // Gives the manager a Background child before its first frame runs.
        new GameObject("Background").transform.SetParent(tutorial.transform);
        return tutorial;
    }

    static void Click()
    {
        // A press frame, then a release frame, with mouse button 0 each time.
        EngineHost.SetMouseButton(0, true);
        EngineHost.Step();
        EngineHost.SetMouseButton(0, false);
        EngineHost.Step();
    }

    // Where two values differ, field by field (public fields), list item by list item.
    static List<string> Differences(object a, object b, string path)
    {
        List<string> found = new List<string>();
        Compare(a, b, path, found);
        return found;
    }

    static void Compare(object a, object b, string path, List<string> found)
    {
        // A null or a mismatch of runtime types ends the walk at this path: two nulls match, and
        // anything else counts as one difference.
        if (a == null || b == null || a.GetType() != b.GetType())
        {
            if (!(a == null && b == null))
                found.Add(path + ": " + Show(a) + " / " + Show(b));
            return;
        }
        Type type = a.GetType();
        // Primitives, enums, strings and DateTime compare by Equals; for example, 0.25f against
        // 0.5f records "path: 0.25 / 0.5".
        if (type.IsPrimitive || type.IsEnum || a is string || a is DateTime)
        {
            if (!a.Equals(b))
                found.Add(path + ": " + Show(a) + " / " + Show(b));
            return;
        }
        IList la = a as IList;
        // Lists of unequal length give a single line showing both lists; lists of equal length are
        // compared item by item under path[i].
        if (la != null)
        {
            IList lb = (IList)b;
            if (la.Count != lb.Count)
            {
                found.Add(path + ": " + Show(a) + " / " + Show(b));
                return;
            }
            for (int i = 0; i < la.Count; i++)
                Compare(la[i], lb[i], path + "[" + i + "]", found);
            return;
        }
        // Any other object recurses through its public instance fields only, so properties and
        // private fields are never compared.
        foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            Compare(field.GetValue(a), field.GetValue(b), path + "." + field.Name, found);
    }

    static string Show(object value)
    {
        if (value == null) return "null";
        IList list = value as IList;
        // Lists are shown with their items joined and each item shown the same way; anything else
        // uses ToString.
        if (list != null) return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
        return value.ToString();
    }
}
