/*
 * Keeps the player's whole game state: currencies as Money_Data, stage and war-situation counters,
 * bomber and fighter slots, and container lists that mirror Load_Manager's data tables.
 * LoadGameData turns a SaveGame_Data into this form by rebuilding each list from the tables and
 * then copying saved values onto entries with matching indices. SaveGameData copies the persistent
 * parts back out, and ResetLocalGame_Data builds a new start. SetNormalGame drives stage start, ad
 * timers, active skills and plane retire countdowns on each call. Reward, shop and upgrade methods
 * change currencies, mostly save through Load_Manager, and push new stats to live planes through
 * the RuntimePlane methods.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

[System.Serializable]
public class LocalGame_Data
{
    /// <summary>
    /// Save format number. The default constructor leaves it at 0 and ResetLocalGame_Data sets 9.
    /// Save and load copy it unchanged.
    /// </summary>
    public int _Version;
    public GameCodeContainer _GameCodeContainer;
    public Money_Data _OrderMD;
    public Money_Data _BudgetMD;
    public Money_Data _FameMD;
    public Money_Data _QuestPointMD;
    public int _ResetCount;
    public bool _StageStart;
    public int _StageNum;
    /// <summary>
    /// Stage progress from 0 to 100, kept in that range by the clamp in WarSituationRefresh.
    /// WarSituationStatus reports it as a 0 to 1 fraction, and WarSituationCheck treats exactly 100
    /// as complete.
    /// </summary>
    public float _WarSituation;
    public bool _IsEventEnd;
    /// <summary>
    /// Counts orders dropped by enemy kills in the current stage. EnemyPlaneReward stops dropping
    /// them once this reaches _LevelBalance_Data._OrderCount, and NextStage and CommanderReturn set
    /// it back to 0.
    /// </summary>
    public int _StageOrderStack;
    /// <summary>
    /// Raised by ReturnRewardBonusStack and cleared by CommanderReturn. ReturnRewardBonusInfo shows
    /// it against _ReturnBonusMaxStack.
    /// </summary>
    public int _ReturnBonusStack;
    /// <summary>
    /// Read only by ReturnRewardBonusInfo, as the displayed maximum.
    /// </summary>
    int _ReturnBonusMaxStack = 10;
    public float _GameOverTimer;
    public Level_Data _LevelData;
    public LevelBalance_Data _LevelBalance_Data;
    /// <summary>
    /// Holds at most one weather debuff, chosen in SetLevelData from the first two characters of
    /// _LevelData._AirWeather.
    /// </summary>
    public List<Buff_Data> l_WeatherBD;
    public LevelEncounter_Data _LevelEncounter_Data;
    public Return_Data _Return_Data;
    /// <summary>
    /// _SelectedUniformIndex is the uniform table's _Index value and is the one that gets saved.
    /// _SelectedUniformNum is that entry's position in l_UniformContainer: SetUniformData
    /// recomputes it, SelectUniform sets it directly, and GetGameReturnTimer uses it as a list
    /// index.
    /// </summary>
    public int _SelectedUniformIndex;
    public int _SelectedUniformNum;
    public List<UniformContainer> l_UniformContainer;
    public List<MedalContainer> l_MedalContainer;
    public List<FieldCommunicationContainer> l_FieldCommunicationContainer;
    /// <summary>
    /// -1 in both decal fields means no decal is applied. _SelectedDecalNum is the list position
    /// found for _SelectedDecalIndex by SetDecalData, or set by UseCamoflage.
    /// </summary>
    public int _SelectedDecalIndex;
    public int _SelectedDecalNum;
    public List<DecalContainer> l_DecalContainer;
    /// <summary>
    /// SaveGameData does not write this texture. After a load, SetDecalData reloads it from the
    /// selected decal's resource index.
    /// </summary>
    public Texture _SelectedDecalMap;
    public CustomContainer _CustomContainer;
    public DiplomacyContainer _DiplomacyContainer;
    public List<AbilityContainer> l_AbilityContainer;
    public ActiveSkillContainer _ActiveSkillContainer;
    public List<ItemContainer> l_ItemContainer;
    public AdsContainer _AdsContainer;
    public bool _IsAutoFire;
    /// <summary>
    /// SaveGameData, the copy constructor, ResetLocalGame_Data, CommanderReturn and
    /// SetUnlockSlotData all assume three bomber slots and five fighter slots at fixed positions.
    /// </summary>
    public Slot_Data[] a_BomberSlot;
    public Slot_Data[] a_FighterSlot;
    public int _BomberBestTier;
    public int _FighterBestTier;
    public DayOnceReward_Data _DayOnceReward_Data;
    public DayOnceQuest_Data _DayOnceQuest_Data;
    public Date_Data _Date_Data;
    public LeaderBoardContainer _LeaderBoardContainer;
    public HistoricalModeContainer _HistoricalModeContainer;
    public HistoricalModeLevel_Data _HistoricalModeLevel_Data;
    public List<HistoricalModeLevelBalance_Data> l_HistoricalModeLevelBalance_Data;
    public HistoricalModeInfo_Data _HistoricalModeInfo_Data;
    public Money_Data _HistoricalModeMD;
    /// <summary>
    /// Hand-off from SetUnlockSlotData to SetNormalGame. SetNormalGame shows the slot-change popup
    /// for this slot once and then sets the field back to null.
    /// </summary>
    Slot_Data _UnlockSlotData;

    #region 생성자
    /// <summary>
    /// Only allocates empty containers and the two slot arrays. The table-backed lists stay empty
    /// until the Set*Data methods fill them during LoadGameData or ResetLocalGame_Data.
    /// _SelectedUniformNum keeps its default of 0 here.
    /// </summary>
    public LocalGame_Data()
    {
        _Version = 0;
        _GameCodeContainer = new GameCodeContainer();
        _OrderMD = new Money_Data();
        _BudgetMD = new Money_Data();
        _FameMD = new Money_Data();
        _QuestPointMD = new Money_Data();
        _ResetCount = 0;
        _StageNum = 0;
        _StageStart = false;
        _WarSituation = 0;
        _IsEventEnd = false;
        _StageOrderStack = 0;
        _ReturnBonusStack = 0;
        _GameOverTimer = 0;
        _LevelData = new Level_Data();
        _LevelBalance_Data = new LevelBalance_Data();
        l_WeatherBD = new List<Buff_Data>();
        _LevelEncounter_Data = new LevelEncounter_Data();
        _Return_Data = new Return_Data();
        _SelectedUniformIndex = 0;
        l_UniformContainer = new List<UniformContainer>();
        l_MedalContainer = new List<MedalContainer>();
        l_FieldCommunicationContainer = new List<FieldCommunicationContainer>();
        // -1 marks that no decal is selected. SetDecalData and UnuseCamoflage use the same marker.
        _SelectedDecalIndex = -1;
        _SelectedDecalNum = -1;
        l_DecalContainer = new List<DecalContainer>();
        _CustomContainer = new CustomContainer();
        _DiplomacyContainer = new DiplomacyContainer();
        l_AbilityContainer = new List<AbilityContainer>();
        _ActiveSkillContainer = new ActiveSkillContainer();
        l_ItemContainer = new List<ItemContainer>();
        _AdsContainer = new AdsContainer();
        _IsAutoFire = true;
        // Each slot gets its own Slot_Data, so later code can index any slot without a null check.
        a_BomberSlot = new Slot_Data[3];
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            a_BomberSlot[i] = new Slot_Data();
        }
        a_FighterSlot = new Slot_Data[5];
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            a_FighterSlot[i] = new Slot_Data();
        }
        _BomberBestTier = 0;
        _FighterBestTier = 0;
        _DayOnceReward_Data = new DayOnceReward_Data();
        _DayOnceQuest_Data = new DayOnceQuest_Data();
        _Date_Data = new Date_Data();
        _LeaderBoardContainer = new LeaderBoardContainer();
        _HistoricalModeContainer = new HistoricalModeContainer();
        _HistoricalModeLevel_Data = new HistoricalModeLevel_Data();
        l_HistoricalModeLevelBalance_Data = new List<HistoricalModeLevelBalance_Data>();
        _HistoricalModeInfo_Data = new HistoricalModeInfo_Data();
        _HistoricalModeMD = new Money_Data();
    }

    /// <summary>
    /// Builds a copy of data with mixed depth. Lists become new List objects holding the same
    /// elements. Fields such as _OrderMD, _LevelData and _DiplomacyContainer are assigned directly.
    /// Members passed to a constructor (GameCodeContainer, CustomContainer, the daily, leaderboard
    /// and historical types) get whatever that constructor copies. Where a directly assigned type
    /// is a class, both instances share the same object.
    /// </summary>
    public LocalGame_Data(LocalGame_Data data)
    {
        _Version = data._Version;
        _GameCodeContainer = new GameCodeContainer(data._GameCodeContainer);
        _OrderMD = data._OrderMD;
        _BudgetMD = data._BudgetMD;
        _FameMD = data._FameMD;
        _QuestPointMD = data._QuestPointMD;
        _ResetCount = data._ResetCount;
        _StageNum = data._StageNum;
        _StageStart = data._StageStart;
        _WarSituation = data._WarSituation;
        _IsEventEnd = data._IsEventEnd;
        _StageOrderStack = data._StageOrderStack;
        _ReturnBonusStack = data._ReturnBonusStack;
        _GameOverTimer = data._GameOverTimer;
        _LevelData = data._LevelData;
        _LevelBalance_Data = data._LevelBalance_Data;
        l_WeatherBD = new List<Buff_Data>();
        for (int i = 0; i < data.l_WeatherBD.Count; ++i)
        {
            l_WeatherBD.Add(data.l_WeatherBD[i]);
        }
        _LevelEncounter_Data = data._LevelEncounter_Data;
        _Return_Data = data._Return_Data;
        _SelectedUniformIndex = data._SelectedUniformIndex;
        _SelectedUniformNum = data._SelectedUniformNum;
        l_UniformContainer = new List<UniformContainer>();
        for (int i = 0; i < data.l_UniformContainer.Count; ++i)
        {
            l_UniformContainer.Add(data.l_UniformContainer[i]);
        }
        l_MedalContainer = new List<MedalContainer>();
        for (int i = 0; i < data.l_MedalContainer.Count; ++i)
        {
            l_MedalContainer.Add(data.l_MedalContainer[i]);
        }
        l_FieldCommunicationContainer = new List<FieldCommunicationContainer>();
        for (int i = 0; i < data.l_FieldCommunicationContainer.Count; ++i)
        {
            l_FieldCommunicationContainer.Add(data.l_FieldCommunicationContainer[i]);
        }
        _SelectedDecalIndex = data._SelectedDecalIndex;
        _SelectedDecalNum = data._SelectedDecalNum;
        l_DecalContainer = new List<DecalContainer>();
        for (int i = 0; i < data.l_DecalContainer.Count; ++i)
        {
            l_DecalContainer.Add(data.l_DecalContainer[i]);
        }
        _CustomContainer = new CustomContainer(data._CustomContainer);
        _DiplomacyContainer = data._DiplomacyContainer;
        l_AbilityContainer = new List<AbilityContainer>();
        for (int i = 0; i < data.l_AbilityContainer.Count; ++i)
        {
            l_AbilityContainer.Add(data.l_AbilityContainer[i]);
        }
        _ActiveSkillContainer = data._ActiveSkillContainer;
        _AdsContainer = data._AdsContainer;
        _IsAutoFire = data._IsAutoFire;
        l_ItemContainer = new List<ItemContainer>();
        for (int i = 0; i < data.l_ItemContainer.Count; ++i)
        {
            l_ItemContainer.Add(data.l_ItemContainer[i]);
        }
        // The new arrays have fixed lengths of 3 and 5, but the loops run to data's lengths, so
        // data must not hold more slots than that. A shorter source leaves the remaining entries
        // null.
        a_BomberSlot = new Slot_Data[3];
        for (int i = 0; i < data.a_BomberSlot.Length; ++i)
        {
            a_BomberSlot[i] = data.a_BomberSlot[i];
        }
        a_FighterSlot = new Slot_Data[5];
        for (int i = 0; i < data.a_FighterSlot.Length; ++i)
        {
            a_FighterSlot[i] = data.a_FighterSlot[i];
        }
        _BomberBestTier = data._BomberBestTier;
        _FighterBestTier = data._FighterBestTier;
        _DayOnceReward_Data = new DayOnceReward_Data(data._DayOnceReward_Data);
        _DayOnceQuest_Data = new DayOnceQuest_Data(data._DayOnceQuest_Data);
        _Date_Data = new Date_Data(data._Date_Data);
        _LeaderBoardContainer = new LeaderBoardContainer(data._LeaderBoardContainer);
        _HistoricalModeContainer = new HistoricalModeContainer(data._HistoricalModeContainer);
        _HistoricalModeLevel_Data = new HistoricalModeLevel_Data(data._HistoricalModeLevel_Data);
        l_HistoricalModeLevelBalance_Data = new List<HistoricalModeLevelBalance_Data>();
        for (int i = 0; i < data.l_HistoricalModeLevelBalance_Data.Count; ++i)
        {
            l_HistoricalModeLevelBalance_Data.Add(new HistoricalModeLevelBalance_Data(data.l_HistoricalModeLevelBalance_Data[i]));
        }
        _HistoricalModeInfo_Data = new HistoricalModeInfo_Data(data._HistoricalModeInfo_Data);
        // _HistoricalModeMD is not taken from data; the copy always starts with a new Money_Data.
        _HistoricalModeMD = new Money_Data();
    }
    #endregion
    #region 세이브 / 로드
    /// <summary>
    /// Copies the persistent part of the state into a new SaveGame_Data. Table-backed lists are
    /// saved as slim Save*Container entries that hold only the index and the values that change,
    /// because LoadGameData rebuilds the table references. List positions such as
    /// _SelectedUniformNum and _SelectedDecalNum, the decal texture, the level data and the
    /// historical-mode level data are left out. Loading derives them again from _StageNum and the
    /// saved indices.
    /// </summary>
    public SaveGame_Data SaveGameData()
    {
        SaveGame_Data retVal = new SaveGame_Data();
        retVal._Version = _Version;
        retVal._GameCodeContainer = new GameCodeContainer(_GameCodeContainer);
        retVal._OrderMD = _OrderMD;
        retVal._BudgetMD = _BudgetMD;
        retVal._FameMD = _FameMD;
        retVal._QuestPointMD = _QuestPointMD;
        retVal._ResetCount = _ResetCount;
        retVal._StageNum = _StageNum;
        retVal._StageStart = _StageStart;
        retVal._WarSituation = _WarSituation;
        retVal._IsEventEnd = _IsEventEnd;
        retVal._StageOrderStack = _StageOrderStack;
        retVal._ReturnBonusStack = _ReturnBonusStack;
        retVal._GameOverTimer = _GameOverTimer;
        retVal._SelectedUniformIndex = _SelectedUniformIndex;
        // The uniform, medal and decal lists on retVal are cleared before filling. The field
        // communication, ability and item loops below append to whatever SaveGame_Data's
        // constructor already put in those lists.
        retVal.l_UniformContainer.Clear();
        for (int i = 0; i < l_UniformContainer.Count; ++i)
        {
            SaveUniformContainer unicon = new SaveUniformContainer();
            unicon._UniformIndex = l_UniformContainer[i]._UniformIndex;
            // Assigns the uniform's medal index list itself, not a copy, so both containers refer
            // to one list object.
            unicon.l_MedalIndex = l_UniformContainer[i].l_MedalIndex;
            unicon._IsGet = l_UniformContainer[i]._IsGet;
            retVal.l_UniformContainer.Add(unicon);
        }
        retVal.l_MedalContainer.Clear();
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            SaveMedalContainer medcon = new SaveMedalContainer();
            medcon._MedalIndex = l_MedalContainer[i]._MedalIndex;
            medcon._Medal_DataLevel = l_MedalContainer[i]._Medal_DataLevel;
            retVal.l_MedalContainer.Add(medcon);
        }
        for (int i = 0; i < l_FieldCommunicationContainer.Count; ++i)
        {
            SaveFieldCommunicationContainer fieldcon = new SaveFieldCommunicationContainer();
            fieldcon._Index = l_FieldCommunicationContainer[i]._Index;
            fieldcon._IsUsed = l_FieldCommunicationContainer[i]._IsUsed;
            retVal.l_FieldCommunicationContainer.Add(fieldcon);
        }
        retVal._SelectedDecalIndex = _SelectedDecalIndex;
        retVal.l_DecalContainer.Clear();
        for (int i = 0; i < l_DecalContainer.Count; ++i)
        {
            SaveDecalContainer decalcon = new SaveDecalContainer();
            decalcon._PlaneDecalIndex = l_DecalContainer[i]._PlaneDecalIndex;
            decalcon._IsGet = l_DecalContainer[i]._IsGet;
            retVal.l_DecalContainer.Add(decalcon);
        }
        retVal._CustomContainer = new CustomContainer(_CustomContainer);
        retVal._DiplomacyContainer = new DiplomacyContainer(_DiplomacyContainer);
        for (int i = 0; i < l_AbilityContainer.Count; ++i)
        {
            SaveAbilityContainer abilicon = new SaveAbilityContainer();
            abilicon._SkillIndex = l_AbilityContainer[i]._SkillIndex;
            abilicon._SkillLevel = l_AbilityContainer[i]._SkillLevel;
            retVal.l_AbilityContainer.Add(abilicon);
        }
        retVal._ActiveSkillContainer = new ActiveSkillContainer(_ActiveSkillContainer);
        for (int i = 0; i < l_ItemContainer.Count; ++i)
        {
            SaveItemContainer itemslotcon = new SaveItemContainer();
            itemslotcon._PlaneItem_DataIndex = l_ItemContainer[i]._PlaneItem_DataIndex;
            itemslotcon._PlaneItem_DataLevel = l_ItemContainer[i]._PlaneItem_DataLevel;
            itemslotcon.l_PlaneItemVariant_DataIndex = l_ItemContainer[i].l_PlaneItemVariant_DataIndex;
            itemslotcon.l_PlaneItemVariant_DataLevel = l_ItemContainer[i].l_PlaneItemVariant_DataLevel;
            retVal.l_ItemContainer.Add(itemslotcon);
        }
        // The loop body runs exactly once. It stores a single SaveAdsContainer holding the ad
        // index array, the level array and the shared timer.
        for (int i = 0; i < 1; ++i)
        {
            SaveAdsContainer adscon = new SaveAdsContainer();
            adscon.a_Index = _AdsContainer.a_Index;
            adscon.a_Level = _AdsContainer.a_Level;
            adscon._Timer = _AdsContainer._Timer;
            retVal._AdsContainer = adscon;
        }
        retVal._IsAutoFire = _IsAutoFire;
        // Writes into slot objects that must already exist in retVal's arrays, so SaveGame_Data
        // has to create at least three bomber and five fighter entries. Only the tier data, repair
        // cooldown and retire timer are kept for each slot.
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            retVal.a_BomberSlot[i]._CurrentTier_Data = a_BomberSlot[i]._CurrentTier_Data;
            retVal.a_BomberSlot[i]._RepairCoolTimer = a_BomberSlot[i]._RepairCoolTimer;
            retVal.a_BomberSlot[i]._RetireTimer = a_BomberSlot[i]._RetireTimer;
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            retVal.a_FighterSlot[i]._CurrentTier_Data = a_FighterSlot[i]._CurrentTier_Data;
            retVal.a_FighterSlot[i]._RepairCoolTimer = a_FighterSlot[i]._RepairCoolTimer;
            retVal.a_FighterSlot[i]._RetireTimer = a_FighterSlot[i]._RetireTimer;
        }
        retVal._BomberBestTier = _BomberBestTier;
        retVal._FighterBestTier = _FighterBestTier;
        retVal._DayOnceReward_Data = new DayOnceReward_Data(_DayOnceReward_Data);
        retVal._DayOnceQuest_Data = new DayOnceQuest_Data(_DayOnceQuest_Data);
        retVal._Date_Data = new Date_Data(_Date_Data);
        retVal._LeaderBoardContainer = new LeaderBoardContainer(_LeaderBoardContainer);
        retVal._HistoricalModeContainer = new HistoricalModeContainer(_HistoricalModeContainer);


        return retVal;
    }

    /// <summary>
    /// Order matters here. Scalars come first so that SetLevelData, diplomacy and the unlock checks
    /// see the saved _StageNum and _ResetCount. Medals are rebuilt before uniforms, whose medal
    /// positions are resolved against l_MedalContainer. Field communications come before
    /// SetAdsData, which reads one of them. Skill levels come before SetUnlockActiveSkill, and
    /// slots before SetUnlockSlotData and SetPlaneBestTier. Each table-backed list is rebuilt from
    /// its table and then takes values from the saved entry with the same index. Saved entries with
    /// no table match are dropped; table entries with no saved match keep their defaults.
    /// </summary>
    public void LoadGameData(SaveGame_Data saveGame_Data)
    {
        _Version = saveGame_Data._Version;
        _GameCodeContainer = new GameCodeContainer(saveGame_Data._GameCodeContainer);
        _OrderMD = saveGame_Data._OrderMD;
        _BudgetMD = saveGame_Data._BudgetMD;
        _FameMD = saveGame_Data._FameMD;
        _QuestPointMD = saveGame_Data._QuestPointMD;
        _ResetCount = saveGame_Data._ResetCount;
        _StageNum = saveGame_Data._StageNum;
        _StageStart = saveGame_Data._StageStart;
        _WarSituation = saveGame_Data._WarSituation;
        _IsEventEnd = saveGame_Data._IsEventEnd;
        _StageOrderStack = saveGame_Data._StageOrderStack;
        _ReturnBonusStack = saveGame_Data._ReturnBonusStack;
        _GameOverTimer = saveGame_Data._GameOverTimer;
        SetLevelData(_StageNum);
        SetMedalData();
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            foreach (SaveMedalContainer medcon in saveGame_Data.l_MedalContainer)
            {
                if (medcon._MedalIndex == l_MedalContainer[i]._MedalIndex)
                {
                    // Saved medal levels are forced into 0 to 3, the same top level that
                    // CreateMedal and GetAllMedalCheck treat as the maximum. For example, a saved
                    // 5 becomes 3.
                    l_MedalContainer[i]._Medal_DataLevel = Mathf.Clamp(medcon._Medal_DataLevel, 0, 3);
                    break;
                }
            }
        }
        _SelectedUniformIndex = saveGame_Data._SelectedUniformIndex;
        SetUniformData();
        for (int i = 0; i < l_UniformContainer.Count; ++i)
        {
            foreach (SaveUniformContainer unicon in saveGame_Data.l_UniformContainer)
            {
                if (unicon._UniformIndex == l_UniformContainer[i]._UniformIndex)
                {
                    // The uniform's medal positions are rebuilt from its saved medal indices. Each
                    // index is looked up in the freshly built l_MedalContainer, and its position
                    // is added to l_MedalListNum. An index that no longer exists in the medal
                    // table is skipped, so l_MedalListNum can end up shorter than l_MedalIndex.
                    l_UniformContainer[i].l_MedalIndex = unicon.l_MedalIndex;
                    for (int j = 0; j < l_UniformContainer[i].l_MedalIndex.Count; ++j)
                    {
                        for (int k = 0; k < l_MedalContainer.Count; ++k)
                        {
                            if (l_UniformContainer[i].l_MedalIndex[j] == l_MedalContainer[k]._MedalIndex)
                            {
                                l_UniformContainer[i].l_MedalListNum.Add(k);
                                break;
                            }
                        }
                    }
                    l_UniformContainer[i]._IsGet = unicon._IsGet;
                    break;
                }
            }
        }
        SetFieldCommunication();
        for (int i = 0; i < l_FieldCommunicationContainer.Count; ++i)
        {
            foreach (SaveFieldCommunicationContainer fieldcon in saveGame_Data.l_FieldCommunicationContainer)
            {
                if (fieldcon._Index == l_FieldCommunicationContainer[i]._Index)
                {
                    l_FieldCommunicationContainer[i]._IsUsed = fieldcon._IsUsed;
                    break;
                }
            }
        }
        _SelectedDecalIndex = saveGame_Data._SelectedDecalIndex;
        SetDecalData();
        for (int i = 0; i < l_DecalContainer.Count; ++i)
        {
            foreach (SaveDecalContainer decalcon in saveGame_Data.l_DecalContainer)
            {
                if (decalcon._PlaneDecalIndex == l_DecalContainer[i]._PlaneDecalIndex)
                {
                    l_DecalContainer[i]._IsGet = decalcon._IsGet;
                    break;
                }
            }
        }
        _CustomContainer = new CustomContainer(saveGame_Data._CustomContainer);
        _DiplomacyContainer = new DiplomacyContainer(saveGame_Data._DiplomacyContainer);
        // The diplomacy container is checked and then given the reset count and stage restored
        // above, which is why _ResetCount and _StageNum are loaded first.
        _DiplomacyContainer.PolicyValidityCheck();
        _DiplomacyContainer.SetData(_ResetCount, _StageNum);
        SetSkillData();
        for (int i = 0; i < l_AbilityContainer.Count; ++i)
        {
            foreach (SaveAbilityContainer abilicon in saveGame_Data.l_AbilityContainer)
            {
                if (abilicon._SkillIndex == l_AbilityContainer[i]._SkillIndex)
                {
                    l_AbilityContainer[i]._SkillLevel = abilicon._SkillLevel;
                    break;
                }
            }
        }
        // The active skill container is restored before SetUnlockActiveSkill, which may add skills
        // to it and raise the matching ability levels.
        _ActiveSkillContainer = new ActiveSkillContainer(saveGame_Data._ActiveSkillContainer);
        _ActiveSkillContainer.SetSkillNum();
        SetUnlockActiveSkill();
        SetItemDataList();
        for (int i = 0; i < l_ItemContainer.Count; ++i)
        {
            foreach (SaveItemContainer itemslotcon in saveGame_Data.l_ItemContainer)
            {
                if (itemslotcon._PlaneItem_DataIndex == l_ItemContainer[i]._PlaneItem_DataIndex)
                {
                    // Item levels are forced into 0 to 200. Variant levels are matched by variant
                    // index. There is no break in the inner loop, so if the saved list repeats an
                    // index, the last match wins. The saved level list must be at least as long as
                    // the saved index list.
                    l_ItemContainer[i]._PlaneItem_DataLevel = Mathf.Clamp(itemslotcon._PlaneItem_DataLevel, 0, 200);
                    for (int j = 0; j < l_ItemContainer[i].l_PlaneItemVariant_DataIndex.Count; ++j)
                    {
                        for (int k = 0; k < itemslotcon.l_PlaneItemVariant_DataIndex.Count; ++k)
                        {
                            if (itemslotcon.l_PlaneItemVariant_DataIndex[k] == l_ItemContainer[i].l_PlaneItemVariant_DataIndex[j])
                            {
                                l_ItemContainer[i].l_PlaneItemVariant_DataLevel[j] = itemslotcon.l_PlaneItemVariant_DataLevel[k];
                            }
                        }
                    }
                    break;
                }
            }
        }
        SetAdsData();
        // Ad levels are matched by Equals on the index entries and forced into 0 to 2. The timer
        // is assigned inside the outer loop, so it is restored only when the rebuilt a_Index array
        // has at least one entry.
        for (int i = 0; i < _AdsContainer.a_Index.Length; ++i)
        {
            for (int j = 0; j < saveGame_Data._AdsContainer.a_Index.Length; ++j)
            {
                if (_AdsContainer.a_Index[i].Equals(saveGame_Data._AdsContainer.a_Index[j]))
                {
                    _AdsContainer.a_Level[i] = Mathf.Clamp(saveGame_Data._AdsContainer.a_Level[j], 0, 2);
                    break;
                }
            }
            _AdsContainer._Timer = saveGame_Data._AdsContainer._Timer;
        }
        _IsAutoFire = saveGame_Data._IsAutoFire;
        // These loops run to the saved array lengths, so a save must not hold more than three
        // bomber and five fighter slots. The first LoadSlot_Data argument is 0 for bombers and 1
        // for fighters, the same convention that NewPlane and ResetSlot use.
        for (int i = 0; i < saveGame_Data.a_BomberSlot.Length; ++i)
        {
            a_BomberSlot[i].LoadSlot_Data(0, saveGame_Data.a_BomberSlot[i]);
        }
        for (int i = 0; i < saveGame_Data.a_FighterSlot.Length; ++i)
        {
            a_FighterSlot[i].LoadSlot_Data(1, saveGame_Data.a_FighterSlot[i]);
        }
        // Runs after the slot data so that slots still at tier 0 can be opened for the restored
        // stage. It runs before SetPlaneBestTier so that newly opened planes count toward the best
        // tiers.
        SetUnlockSlotData();

        _BomberBestTier = saveGame_Data._BomberBestTier;
        _FighterBestTier = saveGame_Data._FighterBestTier;
        SetPlaneBestTier();
        _DayOnceReward_Data = new DayOnceReward_Data(saveGame_Data._DayOnceReward_Data);
        _DayOnceQuest_Data = new DayOnceQuest_Data(saveGame_Data._DayOnceQuest_Data);
        _Date_Data = new Date_Data(saveGame_Data._Date_Data);
        _LeaderBoardContainer = new LeaderBoardContainer(saveGame_Data._LeaderBoardContainer);
        _HistoricalModeContainer = new HistoricalModeContainer(saveGame_Data._HistoricalModeContainer);
        // Historical-mode level data is not saved; it is rebuilt here from the restored
        // container's stage number.
        SetHistoricalModeLevelData();
    }

    /// <summary>
    /// Builds a new game's state, filling every list from the tables. _SelectedUniformIndex is set
    /// to the first uniform in the table before SetUniformData runs, so _SelectedUniformNum comes
    /// out as 0. That uniform is then marked owned, which requires a non-empty uniform table. Field
    /// communications are rebuilt before SetAdsData reads one of them. The existing slot objects
    /// are reused: bomber 0 and fighters 0 to 2 get new planes, and the other slots are reset.
    /// </summary>
    public void ResetLocalGame_Data()
    {
        _Version = 9;
        _GameCodeContainer = new GameCodeContainer();
        _OrderMD = new Money_Data();
        _BudgetMD = new Money_Data();
        _FameMD = new Money_Data();
        _QuestPointMD = new Money_Data();
        _ResetCount = 0;
        _StageNum = 0;
        _StageStart = false;
        _WarSituation = 0;
        _IsEventEnd = false;
        _StageOrderStack = 0;
        _ReturnBonusStack = 0;
        _GameOverTimer = 0;
        SetLevelData(_StageNum);
        _SelectedUniformIndex = Load_Manager._Load_Manager._SOUniform_Data.l_Data[0]._Index;
        SetUniformData();
        l_UniformContainer[0]._IsGet = true;
        SetMedalData();
        SetFieldCommunication();
        _SelectedDecalIndex = -1;
        _SelectedDecalNum = -1;
        SetDecalData();
        _CustomContainer = new CustomContainer();
        _DiplomacyContainer = new DiplomacyContainer();
        SetSkillData();
        _ActiveSkillContainer = new ActiveSkillContainer();
        SetItemDataList();
        SetAdsData();
        _IsAutoFire = true;
        a_BomberSlot[0].NewPlane(0);
        a_BomberSlot[1].ResetSlot(0);
        a_BomberSlot[2].ResetSlot(0);
        a_FighterSlot[0].NewPlane(1);
        a_FighterSlot[1].NewPlane(1);
        a_FighterSlot[2].NewPlane(1);
        a_FighterSlot[3].ResetSlot(1);
        a_FighterSlot[4].ResetSlot(1);
        SetPlaneBestTier();
        _DayOnceReward_Data = new DayOnceReward_Data();
        _DayOnceQuest_Data = new DayOnceQuest_Data();
        _Date_Data = new Date_Data();
        _LeaderBoardContainer = new LeaderBoardContainer();
        _HistoricalModeContainer = new HistoricalModeContainer();
        SetHistoricalModeLevelData();
    }
    #endregion
    #region 세팅
    /// <summary>
    /// Reads the level, balance and return data for the _StageNum field. Callers in this class pass
    /// that same value.
    /// </summary>
    public void SetLevelData(int stageNum)
    {
        _LevelData = new Level_Data(Load_Manager._Load_Manager.SetLevelData(_StageNum));
        _LevelBalance_Data = new LevelBalance_Data(Load_Manager._Load_Manager.SetLevelBalanceData(_StageNum));
        // Caps the wave count at 8. For example, a table value of 12 is stored as 8.
        if (_LevelBalance_Data._WaveCount > 8)
        {
            _LevelBalance_Data._WaveCount = 8;
        }
        // The first two characters of _AirWeather select at most one weather debuff. "Sa", "Ra"
        // and "Sn" map to Debuff_201, Debuff_202 and Debuff_203; any other prefix leaves the list
        // empty. _AirWeather must hold at least two characters.
        string weather = _LevelData._AirWeather[0].ToString() + _LevelData._AirWeather[1].ToString();
        l_WeatherBD = new List<Buff_Data>();
        switch (weather)
        {
            case "Sa":
                l_WeatherBD.Add(Load_Manager._Load_Manager.SetBuffData("Debuff_201"));
                break;
            case "Ra":
                l_WeatherBD.Add(Load_Manager._Load_Manager.SetBuffData("Debuff_202"));
                break;
            case "Sn":
                l_WeatherBD.Add(Load_Manager._Load_Manager.SetBuffData("Debuff_203"));
                break;
            default:
                break;
        }

        // Picks one colour at random from the day or night list, depending on _DayType, and cuts
        // that list down to the pick, so GetDayColor can read element 0 for the whole stage. The
        // chosen list must not be empty: Random.Range(0, 0) returns 0 and the index then fails.
        _LevelEncounter_Data = Load_Manager._Load_Manager.SetLevelEncounterData(_LevelData._AirColorType);
        if (_LevelData._DayType.Equals("Day"))
        {
            Color tempColor = _LevelEncounter_Data.l_DayColor[Random.Range(0, _LevelEncounter_Data.l_DayColor.Count)];
            _LevelEncounter_Data.l_DayColor.Clear();
            _LevelEncounter_Data.l_DayColor.Add(tempColor);
        }
        else
        {
            Color tempColor = _LevelEncounter_Data.l_NightColor[Random.Range(0, _LevelEncounter_Data.l_NightColor.Count)];
            _LevelEncounter_Data.l_NightColor.Clear();
            _LevelEncounter_Data.l_NightColor.Add(tempColor);
        }

        _Return_Data = new Return_Data(Load_Manager._Load_Manager.SetReturnData(_StageNum));
    }

    /// <summary>
    /// Rebuilds the uniform list from the table with ownership and medals cleared.
    /// _SelectedUniformNum is taken as the list count just before the matching entry is added,
    /// which is that entry's position; a match on the third table entry gives 2. If no entry
    /// matches, _SelectedUniformNum keeps its old value.
    /// </summary>
    public void SetUniformData()
    {
        l_UniformContainer = new List<UniformContainer>();
        for (int i = 0; i < Load_Manager._Load_Manager._SOUniform_Data.l_Data.Count; ++i)
        {
            UniformContainer unicon = new UniformContainer();
            unicon._UniformIndex = Load_Manager._Load_Manager._SOUniform_Data.l_Data[i]._Index;
            unicon._Uniform_Data = Load_Manager._Load_Manager._SOUniform_Data.l_Data[i];
            if (unicon._UniformIndex.Equals(_SelectedUniformIndex))
            {
                _SelectedUniformNum = l_UniformContainer.Count;
            }
            l_UniformContainer.Add(unicon);
        }
    }

    /// <summary>
    /// Rebuilds the medals from the table with default levels. LoadGameData then copies saved
    /// levels over them.
    /// </summary>
    public void SetMedalData()
    {
        l_MedalContainer = new List<MedalContainer>();
        for (int i = 0; i < Load_Manager._Load_Manager._SOMedal_Data.l_Data.Count; ++i)
        {
            MedalContainer medcon = new MedalContainer();
            medcon._MedalIndex = Load_Manager._Load_Manager._SOMedal_Data.l_Data[i]._Index;
            medcon._Medal_Data = Load_Manager._Load_Manager._SOMedal_Data.l_Data[i];

            l_MedalContainer.Add(medcon);
        }
    }

    /// <summary>
    /// Rebuilds the field communication entries from the table with default used flags.
    /// </summary>
    public void SetFieldCommunication()
    {
        l_FieldCommunicationContainer = new List<FieldCommunicationContainer>();
        for (int i = 0; i < Load_Manager._Load_Manager._SOFieldCommunication_Data.l_Data.Count; ++i)
        {
            FieldCommunicationContainer fieldcon = new FieldCommunicationContainer();
            fieldcon._Index = Load_Manager._Load_Manager._SOFieldCommunication_Data.l_Data[i]._Index;
            fieldcon._FieldCommunication_Data = Load_Manager._Load_Manager._SOFieldCommunication_Data.l_Data[i];

            l_FieldCommunicationContainer.Add(fieldcon);
        }
    }

    /// <summary>
    /// Rebuilds the decal entries. When one matches _SelectedDecalIndex, it records that entry's
    /// position and reloads its texture. Exactly one entry is added per iteration, so i equals the
    /// new entry's position. With _SelectedDecalIndex at -1, nothing matches unless a table entry
    /// has that index, so the selection fields stay as they are.
    /// </summary>
    public void SetDecalData()
    {
        l_DecalContainer = new List<DecalContainer>();
        for (int i = 0; i < Load_Manager._Load_Manager._SOPlaneDecal_Data.l_Data.Count; ++i)
        {
            DecalContainer decalcon = new DecalContainer();
            decalcon._PlaneDecalIndex = Load_Manager._Load_Manager._SOPlaneDecal_Data.l_Data[i]._Index;
            decalcon._PlaneDecal_Data = Load_Manager._Load_Manager._SOPlaneDecal_Data.l_Data[i];

            l_DecalContainer.Add(decalcon);
            if (_SelectedDecalIndex == decalcon._PlaneDecalIndex)
            {
                _SelectedDecalNum = i;
                _SelectedDecalMap = Load_Manager._Load_Manager.SelectDecalMap(l_DecalContainer[_SelectedDecalNum]._PlaneDecal_Data._ResourceIndex);
            }
        }
    }

    /// <summary>
    /// Rebuilds the ability list from the academy table with every level at 0.
    /// </summary>
    public void SetSkillData()
    {
        l_AbilityContainer = new List<AbilityContainer>();
        for (int i = 0; i < Load_Manager._Load_Manager._SOAirforceAcademyAbility_Data.l_Data.Count; ++i)
        {
            AbilityContainer abilicon = new AbilityContainer();
            abilicon._SkillIndex = Load_Manager._Load_Manager._SOAirforceAcademyAbility_Data.l_Data[i]._AbilityIndex;
            abilicon._SkillLevel = 0;
            abilicon._SkillData = Load_Manager._Load_Manager._SOAirforceAcademyAbility_Data.l_Data[i];
            l_AbilityContainer.Add(abilicon);
        }
    }

    /// <summary>
    /// Skills whose _SkillIndex divided by 100 (integer division) is 4, that is indices 400 to 499,
    /// are the active skills. Each one unlocked at the current stage is handled here. If it already
    /// has a level, it is registered with _ActiveSkillContainer. If it is still at level 0, it gets
    /// level 1 for free when AddActiveSkill accepts it.
    /// </summary>
    public void SetUnlockActiveSkill()
    {
        for (int i = 0; i < l_AbilityContainer.Count; ++i)
        {
            if (l_AbilityContainer[i]._SkillIndex / 100 == 4)
            {
                if (AcademySkillUnlockCheck(i))
                {
                    if (l_AbilityContainer[i]._SkillLevel > 0)
                    {
                        _ActiveSkillContainer.AddActiveSkill(i);
                    }
                    else if (_ActiveSkillContainer.AddActiveSkill(i))
                    {
                        l_AbilityContainer[i]._SkillLevel++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears the existing list instead of replacing it. For each item, the variant names in
    /// l_VariantIndex are looked up in the variant table. Each variant found appends to three
    /// parallel lists (index, data, and level 0), so one position refers to the same variant in all
    /// three. Names with no table entry are skipped.
    /// </summary>
    public void SetItemDataList()
    {
        l_ItemContainer.Clear();
        for (int i = 0; i < Load_Manager._Load_Manager._SOPlaneItem_Data.l_Data.Count; ++i)
        {
            ItemContainer item = new ItemContainer();
            item._PlaneItem_Data = Load_Manager._Load_Manager._SOPlaneItem_Data.l_Data[i];
            item._PlaneItem_DataIndex = item._PlaneItem_Data._Index;
            item._PlaneItem_DataLevel = 0;
            foreach (string vIndex in item._PlaneItem_Data.l_VariantIndex)
            {
                foreach (PlaneItemVariant_Data variant in Load_Manager._Load_Manager._SOPlaneItemVariant_Data.l_Data)
                {
                    if (vIndex.Equals(variant._Index))
                    {
                        item.l_PlaneItemVariant_DataIndex.Add(variant._Index);
                        item.l_PlaneItemVariant_Data.Add(variant);
                        item.l_PlaneItemVariant_DataLevel.Add(0);
                        break;
                    }
                }
            }
            l_ItemContainer.Add(item);
        }
    }

    /// <summary>
    /// Recreates the ads container with state that depends on whether the field communication entry
    /// with _Index 2 has been used. SelectFieldCommunication falls back to position 0 when no entry
    /// has that index, and an empty list makes the lookup fail.
    /// </summary>
    public void SetAdsData()
    {
        _AdsContainer = new AdsContainer();
        _AdsContainer.SetData(l_FieldCommunicationContainer[SelectFieldCommunication(2)]._IsUsed);
    }

    /// <summary>
    /// A slot whose current tier is 0 is treated as locked. Bomber slot 1 opens from stage 15 and
    /// bomber slot 2 from stage 30; fighter slot 3 opens from stage 10 and fighter slot 4 from
    /// stage 20. No other position is opened here. Only the last slot opened in one call stays in
    /// _UnlockSlotData, so at most one popup is shown. For example, at stage 25 with those slots
    /// locked, bomber 1 and fighters 3 and 4 open, and the popup shows fighter 4.
    /// </summary>
    public void SetUnlockSlotData()
    {
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            if (a_BomberSlot[i]._CurrentTier_Data._Tier == 0)
            {
                if (i == 1)
                {
                    if (_StageNum >= 15)
                    {
                        a_BomberSlot[i].NewPlane(0);
                        // Retry is called only when the slot already has a plane object attached.
                        if (a_BomberSlot[i]._Air_Method != null) a_BomberSlot[i]._Air_Method.Retry();
                        _UnlockSlotData = a_BomberSlot[i];
                    }
                }
                else if (i == 2)
                {
                    if (_StageNum >= 30)
                    {
                        a_BomberSlot[i].NewPlane(0);
                        if (a_BomberSlot[i]._Air_Method != null) a_BomberSlot[i]._Air_Method.Retry();
                        _UnlockSlotData = a_BomberSlot[i];
                    }
                }
            }
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            if (a_FighterSlot[i]._CurrentTier_Data._Tier == 0)
            {
                if (i == 3)
                {
                    if (_StageNum >= 10)
                    {
                        a_FighterSlot[i].NewPlane(1);
                        if (a_FighterSlot[i]._Air_Method != null) a_FighterSlot[i]._Air_Method.Retry();
                        _UnlockSlotData = a_FighterSlot[i];
                    }
                }
                else if (i == 4)
                {
                    if (_StageNum >= 20)
                    {
                        a_FighterSlot[i].NewPlane(1);
                        if (a_FighterSlot[i]._Air_Method != null) a_FighterSlot[i]._Air_Method.Retry();
                        _UnlockSlotData = a_FighterSlot[i];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Scans each slot array from position 0 and raises the stored best tier to the first slot tier
    /// above it, then stops scanning that array. The stored value is never lowered.
    /// </summary>
    public void SetPlaneBestTier()
    {
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            if (_BomberBestTier < a_BomberSlot[i]._CurrentTier_Data._Tier)
            {
                _BomberBestTier = a_BomberSlot[i]._CurrentTier_Data._Tier;
                break;
            }
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            if (_FighterBestTier < a_FighterSlot[i]._CurrentTier_Data._Tier)
            {
                _FighterBestTier = a_FighterSlot[i]._CurrentTier_Data._Tier;
                break;
            }
        }
    }

    /// <summary>
    /// A negative historical stage number leaves all historical-mode data as it was. Otherwise, the
    /// level and info data are fetched for that stage, and each balance entry is wrapped in a new
    /// HistoricalModeLevelBalance_Data. The historical-mode currency starts again from an empty
    /// Money_Data.
    /// </summary>
    public void SetHistoricalModeLevelData()
    {
        if (_HistoricalModeContainer._StageNum < 0)
        {
            return;
        }
        _HistoricalModeLevel_Data = new HistoricalModeLevel_Data(Load_Manager._Load_Manager.SetHistoricalModeLevelData(_HistoricalModeContainer._StageNum));
        List<HistoricalModeLevelBalance_Data> temp_l = Load_Manager._Load_Manager.SetHistoricalModeLevelBalanceData(_HistoricalModeContainer._StageNum);
        l_HistoricalModeLevelBalance_Data = new List<HistoricalModeLevelBalance_Data>();
        for (int i = 0; i < temp_l.Count; ++i)
        {
            l_HistoricalModeLevelBalance_Data.Add(new HistoricalModeLevelBalance_Data(temp_l[i]));
        }
        _HistoricalModeInfo_Data = new HistoricalModeInfo_Data(Load_Manager._Load_Manager.SetHistoricalModeInfoData(_HistoricalModeContainer._StageNum));
        _HistoricalModeMD = new Money_Data();
    }
    #endregion
    #region 광고
    /// <summary>
    /// The ad methods pass in the used flag of the field communication entry with _Index 2, the
    /// same entry SetAdsData reads.
    /// </summary>
    public void SelectAds(int selectNum)
    {
        _AdsContainer.SelectAds(selectNum, l_FieldCommunicationContainer[SelectFieldCommunication(2)]._IsUsed);
    }

    public void ContinueAds()
    {
        _AdsContainer.ContinueAds();
    }

    public void AllAdsBuff()
    {
        _AdsContainer.AllAdsBuff();
    }

    public int BuffCount()
    {
        return _AdsContainer.BuffCount(l_FieldCommunicationContainer[SelectFieldCommunication(2)]._IsUsed);
    }

    public bool IsBuffCountMax()
    {
        return _AdsContainer.IsBuffCountMax(l_FieldCommunicationContainer[SelectFieldCommunication(2)]._IsUsed);
    }

    public bool IsBuffMax(int selectNum)
    {
        return _AdsContainer.IsBuffMax(selectNum);
    }

    /// <summary>
    /// Auto fire needs both the ad level at position 2 above 0 and the player's toggle on.
    /// UseFieldCommunication sets that level to 2 when the matching entry is used.
    /// </summary>
    public bool CheckAutoFire()
    {
        return _AdsContainer.a_Level[2] > 0 && _IsAutoFire;
    }
    #endregion
    #region 전황
    /// <summary>
    /// Once the player has reset at least once, every stage counts as unlocked. Otherwise, the
    /// stage must not be beyond the current one.
    /// </summary>
    public bool UnlockStageCheck(int stage)
    {
        return _ResetCount > 0 || _StageNum >= stage;
    }

    /// <summary>
    /// The air-raid stage is the one just before _MaxStage; with _MaxStage 10, that is stage 9.
    /// </summary>
    public bool AirRaidStageCheck()
    {
        return _LevelBalance_Data._MaxStage - 1 == _StageNum;
    }

    /// <summary>
    /// A boss stage needs the stage to equal _MaxStage, a positive boss index and boss count, and
    /// the event not yet finished. EventReward sets _IsEventEnd, so after the boss reward this
    /// returns false.
    /// </summary>
    public bool BossStageCheck()
    {
        return _LevelBalance_Data._MaxStage == _StageNum && _LevelBalance_Data._BossIndex > 0 && _LevelBalance_Data._BossCount > 0 && !_IsEventEnd;
    }

    /// <summary>
    /// Advances the stage number; NextStage relies on this call for the increment.
    /// </summary>
    public void WarSituationReset()
    {
        _StageNum++;
        _StageStart = false;
        _WarSituation = 0;
    }

    /// <summary>
    /// Converts the 0 to 100 progress into a fraction; for example, 45 becomes 0.45.
    /// </summary>
    public float WarSituationStatus()
    {
        return _WarSituation * 0.01f;
    }

    void WarSituationRefresh(float rewardWarSituation)
    {
        _WarSituation = Mathf.Clamp(_WarSituation + rewardWarSituation, 0.0f, 100.0f);
    }

    public bool WarSituationCheck()
    {
        // The exact float comparison works because WarSituationRefresh clamps to exactly 100.0.
        return _WarSituation == 100.0f;
    }

    /// <summary>
    /// On a non-boss stage the event counts as ended. On a boss stage the result follows
    /// _IsEventEnd.
    /// </summary>
    public bool EventEndCheck()
    {
        return (BossStageCheck()) ? _IsEventEnd : true;
    }

    /// <summary>
    /// Scales the base retire time of 15 seconds by the percentage from academy skill 103. A skill
    /// value of -20 gives about 15 × 0.8 = 12 seconds; an unlearned skill gives 0, so the time
    /// stays 15 seconds.
    /// </summary>
    public float SetRetire()
    {
        float retVal = 0;

        retVal += AcademySkillStatusConvert(103);


        return GetRetireTimer() * (1.0f + retVal * 0.01f);
    }
    #endregion
    #region 업데이트
    /// <summary>
    /// Does nothing until the game manager, the UI manager and the audio, bomb and explosion pools
    /// all exist and report that initialisation has ended. The first call with isSceneChange while
    /// the stage has not started marks it started and grants orders from diplomacy bonus 202,
    /// rounded up; this happens once per stage. Each call then shows any pending unlock popup,
    /// updates daily quests and historical data, and runs the ad timer only in the fight and event
    /// states. Finally it updates active skills and steps each slot's retire countdown.
    /// </summary>
    public void SetNormalGame(bool isSceneChange)
    {
        if (Game_Manager._Game_Manager == null || !Game_Manager._Game_Manager.IsInitStatusEnd())
        {
            return;
        }
        if (UI_Manager._UI_Manager == null || !UI_Manager._UI_Manager.IsInitStatusEnd())
        {
            return;
        }
        if (Audio_Pool._Audio_Pool == null || !Audio_Pool._Audio_Pool.IsInitStatusEnd())
        {
            return;
        }
        if (Bomb_Pool._Bomb_Pool == null || !Bomb_Pool._Bomb_Pool.IsInitStatusEnd())
        {
            return;
        }
        if (Explosion_Pool._Explosion_Pool == null || !Explosion_Pool._Explosion_Pool.IsInitStatusEnd())
        {
            return;
        }
        if (!_StageStart && isSceneChange)
        {
            Load_Manager._Load_Manager.IsSceneChangeCheck();
            _StageStart = true;
            _OrderMD.Plus(Mathf.CeilToInt(_DiplomacyContainer.ResultDiplomacyBonus(202)));
            _DiplomacyContainer.PolicyValidityControl();
        }
        if (_UnlockSlotData != null)
        {
            UI_Manager._UI_Manager.SlotChangePopup_SetData(_UnlockSlotData);
            _UnlockSlotData = null;
        }
        _DayOnceQuest_Data.SetData();
        if (_HistoricalModeContainer.RefreshControl())
        {
            SetHistoricalModeLevelData();
        }
        if (Game_Manager._Game_Manager._GameStatus == GameStatus.S_Fight || Game_Manager._Game_Manager._GameStatus == GameStatus.S_Event)
        {
            _AdsContainer.AdTimerControl(l_FieldCommunicationContainer[SelectFieldCommunication(2)]._IsUsed);
        }

        _ActiveSkillContainer.ActiveSkillEnemyPlaneDamage();
        _ActiveSkillContainer.ActiveSkillControl();
        // Every slot must have an _Air_Method here, since it is used without a null check. A plane
        // that has no body, or has health above 0, gets its retire timer set to 0. At health of 0
        // or below: if the timer is 0 and health is exactly 0, a countdown of SetRetire() seconds
        // starts. Otherwise, the timer drops by Time.deltaTime, bounded by 0 and GetRetireTimer(),
        // and the plane retries when the timer reaches 0.
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            if (!a_BomberSlot[i]._Air_Method.CheckBody())
            {
                a_BomberSlot[i].SetRetire(0);
            }
            else if (a_BomberSlot[i]._Air_Method._PlaneStatus.CheckHealth() > 0)
            {
                a_BomberSlot[i].SetRetire(0);
            }
            else
            {
                if (a_BomberSlot[i]._RetireTimer == 0 && a_BomberSlot[i]._Air_Method._PlaneStatus.CheckHealth() == 0)
                {
                    a_BomberSlot[i].SetRetire(SetRetire());
                }
                else
                {
                    a_BomberSlot[i]._RetireTimer = Mathf.Clamp(a_BomberSlot[i]._RetireTimer - Time.deltaTime, 0.0f, GetRetireTimer());
                    if (a_BomberSlot[i]._RetireTimer == 0.0f)
                    {
                        a_BomberSlot[i]._Air_Method.Retry();
                    }
                }
            }
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            if (!a_FighterSlot[i]._Air_Method.CheckBody())
            {
                a_FighterSlot[i].SetRetire(0);
            }
            else if (a_FighterSlot[i]._Air_Method._PlaneStatus.CheckHealth() > 0)
            {
                a_FighterSlot[i].SetRetire(0);
            }
            else
            {
                if (a_FighterSlot[i]._RetireTimer == 0 && a_FighterSlot[i]._Air_Method._PlaneStatus.CheckHealth() == 0)
                {
                    a_FighterSlot[i].SetRetire(SetRetire());
                }
                else
                {
                    a_FighterSlot[i]._RetireTimer = Mathf.Clamp(a_FighterSlot[i]._RetireTimer - Time.deltaTime, 0.0f, GetRetireTimer());
                    if (a_FighterSlot[i]._RetireTimer == 0.0f)
                    {
                        a_FighterSlot[i]._Air_Method.Retry();
                    }
                }
            }
        }
    }

    public void SetHistoricalGame(bool isSceneChange)
    {
        if (HistoricalMode_Manager._HistoricalMode_Manager == null || !HistoricalMode_Manager._HistoricalMode_Manager.IsInitStatusEnd())
        {
            return;
        }
        if (UI_Manager._UI_Manager == null || !UI_Manager._UI_Manager.IsInitStatusEnd())
        {
            return;
        }
        if (Audio_Pool._Audio_Pool == null || !Audio_Pool._Audio_Pool.IsInitStatusEnd())
        {
            return;
        }
    }
    #endregion
    #region 보상
    /// <summary>
    /// who is passed to EnemyFighterRewardBudget as the legion position for the custom elite bonus,
    /// and downCount scales the ace reward. Targets 0, 1 and 3 give nothing. Targets 2 and 4
    /// advance the war situation, pay budget, may drop one order, charge active skills and count a
    /// quest kill. Targets 5, 6 and 7 pay the default reward times a random count taken from the
    /// matching game-manager data.
    /// </summary>
    public void EnemyPlaneReward(int who, int target, Transform targetT, int downCount)
    {
        switch (target)
        {
            case 0: // 자폭기
                {
                    break;
                }
            case 1: // 폭격기
                {
                    break;
                }
            case 2: // 전투기
                {
                    WarSituationRefresh(_LevelBalance_Data._AirWarsituation);
                    _BudgetMD.Plus(EnemyFighterRewardBudget(who));
                    UI_Reward._UI_Reward.NormalBudgetRewardEffect(targetT, false);
                    // Order drop chance in percent: the balance rate plus the ad buff at position
                    // 3 for its current level. A rate of 5 with ad level 2 and effect values 3 and
                    // 6 gives 11. An order then drops when Random.Range(0, 100) is below 11 and
                    // fewer than _OrderCount orders have dropped this stage.
                    float _orderRate = _LevelBalance_Data._OrderRate;
                    if (_AdsContainer.a_Level[3] > 0)
                    {
                        _orderRate += _AdsContainer.a_Buff_Data[3].a_EffectValue[_AdsContainer.a_Level[3] - 1];
                    }
                    if (_orderRate > Random.Range(0, 100.0f) && _StageOrderStack < _LevelBalance_Data._OrderCount)
                    {
                        _StageOrderStack++;
                        _OrderMD.Plus(1);
                        UI_Reward._UI_Reward.NormalOrderRewardEffect(targetT, false);
                    }
                    _ActiveSkillContainer.ActiveSkillCharge();
                    _DayOnceQuest_Data.AddStack("QUEST_Die");
                    break;
                }
            case 3: // 호위기
                {
                    break;
                }
            case 4: // 에이스기
                {
                    WarSituationRefresh(_LevelBalance_Data._AirWarsituation);
                    // The per-kill factor is multiplied by downCount and truncated; for example,
                    // 100 + (int)(2.5 × 3) = 107.
                    _BudgetMD.Plus(_LevelBalance_Data._AceReward + (int)(_LevelBalance_Data._AceRewardFactor * downCount));
                    UI_Reward._UI_Reward.NormalBudgetRewardEffect(targetT, false);
                    float _orderRate = _LevelBalance_Data._OrderRate;
                    if (_AdsContainer.a_Level[3] > 0)
                    {
                        _orderRate += _AdsContainer.a_Buff_Data[3].a_EffectValue[_AdsContainer.a_Level[3] - 1];
                    }
                    if (_orderRate > Random.Range(0, 100.0f) && _StageOrderStack < _LevelBalance_Data._OrderCount)
                    {
                        _StageOrderStack++;
                        _OrderMD.Plus(1);
                        UI_Reward._UI_Reward.NormalOrderRewardEffect(targetT, false);
                    }
                    _ActiveSkillContainer.ActiveSkillCharge();
                    _DayOnceQuest_Data.AddStack("QUEST_Die");
                    break;
                }
            case 5: // 비행선
                {
                    _BudgetMD.Plus(EnemyFightDefaultReward() * Random.Range(Game_Manager._Game_Manager._ZeppelinLEOD._MinRewardCount, Game_Manager._Game_Manager._ZeppelinLEOD._MaxRewardCount));
                    UI_Reward._UI_Reward.WaitTimeRewardEffect(UI_Reward._UI_Reward._ThisT.parent);
                    break;
                }
            case 6: // 목표
                {
                    _BudgetMD.Plus(EnemyFightDefaultReward() * Random.Range(Game_Manager._Game_Manager._BalloonLEOD._MinRewardCount, Game_Manager._Game_Manager._BalloonLEOD._MaxRewardCount));
                    UI_Reward._UI_Reward.NormalBudgetRewardEffect(targetT, false);
                    break;
                }
            case 7: // 특수 목표
                {
                    _BudgetMD.Plus(EnemyFightDefaultReward() * Random.Range(Game_Manager._Game_Manager._EliteBalloonLEOD._MinRewardCount, Game_Manager._Game_Manager._EliteBalloonLEOD._MaxRewardCount));
                    UI_Reward._UI_Reward.WaitTimeRewardEffect(UI_Reward._UI_Reward._ThisT.parent);
                    break;
                }
        }
    }

    /// <summary>
    /// Base enemy reward, growing with the stage and rounded up. Default 10 and factor 1.5 at stage
    /// 7 give 10 + ceil(10.5) = 21.
    /// </summary>
    public int EnemyFightDefaultReward()
    {
        return _LevelBalance_Data._AirRewardDefault + Mathf.CeilToInt(_LevelBalance_Data._AirRewardFactor * _StageNum);
    }

    /// <summary>
    /// Adds up percentage bonuses and then scales the base, rounding up. The bonuses are the custom
    /// elite bonus for that legion, medal 1103 (rounded up), a flat 100 when the field
    /// communication entry with _Index 4 is used, academy skill 105, the active skill bonus and the
    /// ad buff at position 1. Base 21 with a total of 150 gives ceil(21 × 2.5) = ceil(52.5) = 53.
    /// </summary>
    public int EnemyFighterRewardBudget(int legionListNum)
    {
        int reward = EnemyFightDefaultReward();
        float rate = 0;
        if (_CustomContainer.GetCustomEliteBonusStatusIndex(legionListNum).Equals("CUSTOM_Reward"))
        {
            rate += _CustomContainer.GetCustomEliteBonus(legionListNum);
        }
        rate += Mathf.CeilToInt(MedalBuffControl(1103));
        if (l_FieldCommunicationContainer[SelectFieldCommunication(4)]._IsUsed)
        {
            rate += 100;
        }
        rate += AcademySkillStatusConvert(105);
        rate += _ActiveSkillContainer.ActiveSkillEnemyPlaneRewardBonus();
        if (_AdsContainer.a_Level[1] > 0)
        {
            rate += _AdsContainer.a_Buff_Data[1].a_EffectValue[_AdsContainer.a_Level[1] - 1];
        }
        return Mathf.CeilToInt(reward * (1.0f + rate * 0.01f));
    }

    /// <summary>
    /// Marks the event finished, pays the boss reward and one order, counts the boss quest and
    /// saves immediately.
    /// </summary>
    public void EventReward()
    {
        _IsEventEnd = true;
        _BudgetMD.Plus(EventRewardBudget());
        _OrderMD.Plus(1);
        _DayOnceQuest_Data.AddStack("QUEST_Boss");
        Load_Manager._Load_Manager.SaveGameData();
    }

    public int EventRewardBudget()
    {
        return _LevelBalance_Data._BossReward;
    }

    /// <summary>
    /// Negative types are computed bonuses: -3 comes from medal 1104 and -2 from diplomacy bonus
    /// 102, both rounded up. -1 is the sum of the rounded _BudgetBonus values of bomber planes that
    /// exist and have health above 0. Any other type is looked up in the ground bonus table by
    /// _Index, giving 0 when absent. Types 5 and 6 also add legion 0's custom elite bonus when its
    /// status index is CUSTOM_AddBonus.
    /// </summary>
    public int GroundBonus(int type)
    {
        int retVal = 0;
        switch (type)
        {
            default:
                {
                    for (int i = 0; i < Load_Manager._Load_Manager._SOGroundBonus_Data.l_Data.Count; ++i)
                    {

                        if (type == Load_Manager._Load_Manager._SOGroundBonus_Data.l_Data[i]._Index)
                        {
                            retVal = Load_Manager._Load_Manager._SOGroundBonus_Data.l_Data[i]._Bonus;
                            if (type == 5 || type == 6)
                            {
                                if (_CustomContainer.GetCustomEliteBonusStatusIndex(0).Equals("CUSTOM_AddBonus"))
                                {
                                    retVal += _CustomContainer.GetCustomEliteBonus(0);
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            case -3:
                {
                    retVal = Mathf.CeilToInt(MedalBuffControl(1104));
                    break;
                }
            case -2:
                {
                    retVal = Mathf.CeilToInt(_DiplomacyContainer.ResultDiplomacyBonus(102));
                    break;
                }
            case -1:
                {
                    for (int i = 0; i < a_BomberSlot.Length; ++i)
                    {
                        if (a_BomberSlot[i]._Air_Method.CheckBody())
                        {
                            if (a_BomberSlot[i]._Air_Method._PlaneStatus.CheckHealth() > 0)
                            {
                                retVal += Mathf.RoundToInt(a_BomberSlot[i]._Air_Method._PlaneStatus._BudgetBonus);
                            }
                        }
                    }
                    break;
                }
        }
        return retVal;
    }

    /// <summary>
    /// Maps each type that GroundBonus knows to its UI text key. Types outside -3 to 8 give an
    /// empty string.
    /// </summary>
    public string GroundBonusType(int type)
    {
        switch (type)
        {
            default:
                {
                    return string.Empty;
                }
            case -3:
                {
                    return "UI_GROUND_BONUS_TEXT_12";
                }
            case -2:
                {
                    return "UI_GROUND_BONUS_TEXT_11";
                }
            case -1:
                {
                    return "UI_GROUND_BONUS_TEXT_01";
                }
            case 0:
                {
                    return "UI_GROUND_BONUS_TEXT_09";
                }
            case 1:
                {
                    return "UI_GROUND_BONUS_TEXT_02";
                }
            case 2:
                {
                    return "UI_GROUND_BONUS_TEXT_03";
                }
            case 3:
                {
                    return "UI_GROUND_BONUS_TEXT_04";
                }
            case 4:
                {
                    return "UI_GROUND_BONUS_TEXT_05";
                }
            case 5:
                {
                    return "UI_GROUND_BONUS_TEXT_06";
                }
            case 6:
                {
                    return "UI_GROUND_BONUS_TEXT_07";
                }
            case 7:
                {
                    return "UI_GROUND_BONUS_TEXT_08";
                }
            case 8:
                {
                    return "UI_GROUND_BONUS_TEXT_10";
                }
        }
    }

    /// <summary>
    /// Base ground reward grows with the stage and is scaled by rewardBonus as a percentage, then
    /// truncated. Default 50 and factor 2 at stage 10 give 70, and a bonus of 50 turns that into 70
    /// × 1.5 = 105.
    /// </summary>
    public int GetGroundReward(int rewardBonus)
    {
        float reward = _LevelBalance_Data._GroundRewardDefault + _LevelBalance_Data._GroundRewardFactor * _StageNum;
        reward *= 0.01f * rewardBonus + 1;
        return (int)(reward);
    }

    /// <summary>
    /// Runs the auto-bombing active skill step before paying, then counts the quest and saves.
    /// </summary>
    public void GroundReward(int rewardBonus)
    {
        _ActiveSkillContainer.ActiveSkillControlAutoBombing();
        _BudgetMD.Plus(GetGroundReward(rewardBonus));
        _DayOnceQuest_Data.AddStack("QUEST_GroundAtk");
        Load_Manager._Load_Manager.SaveGameData();
    }
    #endregion
    #region 스테이지 전환
    /// <summary>
    /// The leaderboard sees the finished stage number before WarSituationReset increments it, while
    /// the achievement coroutine receives the new number. The per-stage order count and the event
    /// flag are cleared, diplomacy counters advance, historical mode is marked off and an emergency
    /// save is made.
    /// </summary>
    public void NextStage()
    {
        _LeaderBoardContainer.MaxStageCheck(_StageNum);
        _StageStart = false;
        WarSituationReset();
        _StageOrderStack = 0;
        _IsEventEnd = false;
        _DiplomacyContainer.PolicyPointCountControl();
        _DiplomacyContainer.WenigmaCountControl();
        Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.StageClear(_StageNum));
        Load_Manager._Load_Manager._IsHistoricalModeStart = false;
        Load_Manager._Load_Manager.EmergencySave();
    }
    #endregion
    #region 역사
    /// <summary>
    /// The historical-mode methods flip Load_Manager's flag (start also sets the container's start
    /// flag) and make an emergency save.
    /// </summary>
    public void HistoricalModeStart()
    {
        _HistoricalModeContainer._IsStart = true;
        Load_Manager._Load_Manager._IsHistoricalModeStart = true;
        Load_Manager._Load_Manager.EmergencySave();
    }

    public void HistoricalModeEnd()
    {
        Load_Manager._Load_Manager._IsHistoricalModeStart = false;
        Load_Manager._Load_Manager.EmergencySave();
    }
    public void HistoricalModeDiscard()
    {
        Load_Manager._Load_Manager._IsHistoricalModeStart = false;
        Load_Manager._Load_Manager.EmergencySave();
    }

    /// <summary>
    /// During normal play, returns the stage's single chosen day or night colour, since
    /// SetLevelData reduced that list to one entry. Without a game manager it uses the
    /// historical-mode fog colour, and with neither manager present it returns white.
    /// </summary>
    public Color GetDayColor()
    {
        return (Game_Manager._Game_Manager != null) ? ((_LevelData._DayType.Equals("Day")) ? _LevelEncounter_Data.l_DayColor[0] : _LevelEncounter_Data.l_NightColor[0])
            : ((HistoricalMode_Manager._HistoricalMode_Manager != null) ? HistoricalMode_Manager._HistoricalMode_Manager._FogColor : Color.white);
    }
    #endregion
    #region 보충 보상
    /// <summary>
    /// Formats the counter as "(stack/max)", for example "(3/10)".
    /// </summary>
    public string ReturnRewardBonusInfo()
    {
        StringBuilder sb = new StringBuilder("(");
        sb.Append(_ReturnBonusStack.ToString());
        sb.Append("/");
        sb.Append(_ReturnBonusMaxStack.ToString());
        sb.Append(")");
        return sb.ToString();
    }

    /// <summary>
    /// Spends 300 orders and raises the stack without checking the balance or a cap itself, then
    /// saves.
    /// </summary>
    public void ReturnRewardBonusStack()
    {
        _OrderMD.Minus(300);
        _ReturnBonusStack++;
        Load_Manager._Load_Manager.SaveGameData();
    }
    #endregion
    #region 지휘관 복귀
    /// <summary>
    /// The return reward is the sum of three SetRewardReturnData calls, plus a fourth call that
    /// receives that running total. Budget is replaced by an empty Money_Data and fame gains the
    /// reward. Stage progress and counters go back to their start values, while uniforms, medals,
    /// skill levels, items, decals and diplomacy are kept. Both slot arrays are replaced by new
    /// Slot_Data objects in the same starting layout that ResetLocalGame_Data uses, and active
    /// skills are reset before saving.
    /// </summary>
    public void CommanderReturn()
    {
        int reward = 0;
        reward += Load_Manager._Load_Manager.SetRewardReturnData(0, 0);
        reward += Load_Manager._Load_Manager.SetRewardReturnData(1, 0);
        reward += Load_Manager._Load_Manager.SetRewardReturnData(2, 0);
        reward += Load_Manager._Load_Manager.SetRewardReturnData(3, reward);
        _BudgetMD = new Money_Data();
        _FameMD.Plus(reward);
        _LeaderBoardContainer.GetFameCheck(reward);
        _ResetCount++;
        _StageNum = 0;
        _StageStart = false;
        _WarSituation = 0;
        _IsEventEnd = false;
        _StageOrderStack = 0;
        _ReturnBonusStack = 0;
        _GameOverTimer = 0;

        a_BomberSlot = new Slot_Data[3];
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            a_BomberSlot[i] = new Slot_Data();
        }
        a_BomberSlot[0].NewPlane(0);
        a_BomberSlot[1].ResetSlot(0);
        a_BomberSlot[2].ResetSlot(0);
        a_FighterSlot = new Slot_Data[5];
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            a_FighterSlot[i] = new Slot_Data();
        }
        a_FighterSlot[0].NewPlane(1);
        a_FighterSlot[1].NewPlane(1);
        a_FighterSlot[2].NewPlane(1);
        a_FighterSlot[3].ResetSlot(1);
        a_FighterSlot[4].ResetSlot(1);
        _ActiveSkillContainer.ResetActiveSkill();

        Load_Manager._Load_Manager.SaveGameData();
        Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.ReturnCommander());
    }
    #endregion
    #region 제복
    /// <summary>
    /// Returns the entry for _SelectedUniformIndex. When none matches, it returns a new empty
    /// UniformContainer, so callers such as MedalBuffControl always get an object to read.
    /// </summary>
    public UniformContainer GetUniform()
    {
        UniformContainer retVal = new UniformContainer();
        for (int i = 0; i < l_UniformContainer.Count; ++i)
        {
            if (l_UniformContainer[i]._UniformIndex.Equals(_SelectedUniformIndex))
            {
                retVal = l_UniformContainer[i];
                break;
            }
        }
        return retVal;
    }

    public UniformContainer GetUniform(int selectNum)
    {
        return l_UniformContainer[selectNum];
    }

    /// <summary>
    /// Same search, keyed on the uniform data's resource index, with the same empty fallback.
    /// </summary>
    public UniformContainer GetUniform(string resourceName)
    {
        UniformContainer retVal = new UniformContainer();
        for (int i = 0; i < l_UniformContainer.Count; ++i)
        {
            if (l_UniformContainer[i]._Uniform_Data._ResourceIndex.Equals(resourceName))
            {
                retVal = l_UniformContainer[i];
                break;
            }
        }
        return retVal;
    }

    /// <summary>
    /// True when the counts differ, or when the number of selected positions found among the
    /// uniform's current ones differs from the current count. Order does not matter: current 1 and
    /// 4 against a selection of 4 and 1 finds 2 matches and returns false.
    /// </summary>
    public bool UniformMedalChangeCheck(List<int> l_SelectNum, int selectNum)
    {
        bool retVal = false;
        if (l_UniformContainer[selectNum].l_MedalListNum.Count != l_SelectNum.Count)
        {
            retVal = true;
        }
        else
        {
            int check = 0;
            for (int i = 0; i < l_SelectNum.Count; ++i)
            {
                for (int j = 0; j < l_UniformContainer[selectNum].l_MedalListNum.Count; ++j)
                {
                    if (l_SelectNum[i] == l_UniformContainer[selectNum].l_MedalListNum[j])
                    {
                        check++;
                        break;
                    }
                }
            }
            if (check != l_UniformContainer[selectNum].l_MedalListNum.Count)
            {
                retVal = true;
            }
        }
        return retVal;
    }

    /// <summary>
    /// True when selectNum appears in l_SelectNum.
    /// </summary>
    public bool UniformUsedMedalCheck(List<int> l_SelectNum, int selectNum)
    {
        bool retVal = false;
        for (int i = 0; i < l_SelectNum.Count; ++i)
        {
            if (l_SelectNum[i] == selectNum)
            {
                retVal = true;
                break;
            }
        }
        return retVal;
    }

    public string GetMedalResourceName(int selectNum)
    {
        return l_MedalContainer[selectNum]._Medal_Data._ResourceIndex;
    }

    /// <summary>
    /// Counts medals with a level above 0; CreateMedalCount instead adds up the levels.
    /// </summary>
    public int GetMedalCount()
    {
        int retVal = 0;
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            if (l_MedalContainer[i]._Medal_DataLevel > 0)
            {
                retVal++;
            }
        }
        return retVal;
    }

    /// <summary>
    /// True only when every medal is at level 3; an empty medal list also gives true.
    /// </summary>
    public bool GetAllMedalCheck()
    {
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            if (l_MedalContainer[i]._Medal_DataLevel != 3)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Applies the medal 2213 and 2313 percentages to the uniform's budget cost and rounds up; 1000
    /// with a total of 25 gives 1250. UniformFameCost does the same for the fame cost.
    /// </summary>
    public int UniformBudgetCost(int selectNum)
    {
        int cost = l_UniformContainer[selectNum]._Uniform_Data._CostBudget;
        float rate = 0;
        rate += MedalBuffControl(2213);
        rate += MedalBuffControl(2313);
        return Mathf.CeilToInt(cost * (1.0f + rate * 0.01f));
    }


    public int UniformFameCost(int selectNum)
    {
        int cost = l_UniformContainer[selectNum]._Uniform_Data._CostFame;
        float rate = 0;
        rate += MedalBuffControl(2213);
        rate += MedalBuffControl(2313);
        return Mathf.CeilToInt(cost * (1.0f + rate * 0.01f));
    }

    /// <summary>
    /// Marks the uniform owned before paying, and charges budget and fame only when each cost is
    /// positive. The balance is not checked here. Then it saves and starts the uniform achievement
    /// check.
    /// </summary>
    public void UniformBuy(int selectNum)
    {
        l_UniformContainer[selectNum]._IsGet = true;
        int cost = UniformBudgetCost(selectNum);
        if (cost > 0)
        {
            _BudgetMD.Minus(cost);
        }
        cost = UniformFameCost(selectNum);
        if (cost > 0)
        {
            _FameMD.Minus(cost);
        }
        Load_Manager._Load_Manager.SaveGameData();
        Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.UniformCommander());
    }

    /// <summary>
    /// Plane stats are recomputed after the change because medal bonuses follow the selected
    /// uniform through GetUniform.
    /// </summary>
    public void SelectUniform(int selectNum)
    {
        _SelectedUniformIndex = l_UniformContainer[selectNum]._UniformIndex;
        _SelectedUniformNum = selectNum;
        Load_Manager._Load_Manager.SaveGameData();
        RuntimePlaneStatusConvert();
    }

    /// <summary>
    /// Returns a copy of the medal positions so callers can edit it; a negative selectNum gives an
    /// empty list.
    /// </summary>
    public List<int> GetUniformMedalSlot(int selectNum)
    {
        List<int> retVal = new List<int>();
        if (selectNum < 0)
        {
            return retVal;
        }
        for (int i = 0; i < l_UniformContainer[selectNum].l_MedalListNum.Count; ++i)
        {
            retVal.Add(l_UniformContainer[selectNum].l_MedalListNum[i]);
        }
        return retVal;
    }

    /// <summary>
    /// Rewrites the uniform's two parallel lists from medal positions: the medal index, which is
    /// saved, and the position itself. Every value in l_SlotNum must be a valid l_MedalContainer
    /// position.
    /// </summary>
    public void SetUniformMedalSlot(int selectNum, List<int> l_SlotNum)
    {
        l_UniformContainer[selectNum].l_MedalIndex.Clear();
        l_UniformContainer[selectNum].l_MedalListNum.Clear();
        for (int i = 0; i < l_SlotNum.Count; ++i)
        {
            l_UniformContainer[selectNum].l_MedalIndex.Add(l_MedalContainer[l_SlotNum[i]]._MedalIndex);
            l_UniformContainer[selectNum].l_MedalListNum.Add(l_SlotNum[i]);
        }
        Load_Manager._Load_Manager.SaveGameData();
        RuntimePlaneStatusConvert();
    }
    #endregion
    #region 훈장
    public int CreateMedalCount()
    {
        int retVal = 0;
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            retVal += l_MedalContainer[i]._Medal_DataLevel;
        }
        return retVal;
    }

    /// <summary>
    /// Collects the medals below level 3 and looks up the craft data for the total of all levels.
    /// It then raises one random candidate by a level, paying _NeedFame, and returns that medal's
    /// position. When every medal is at level 3, it returns -1 at no cost. For example, levels 3, 1
    /// and 0 give a total of 4 and candidates at positions 1 and 2.
    /// </summary>
    public int CreateMedal()
    {
        List<int> l_MaxLevelCheck = new List<int>();
        int level = 0;
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            level += l_MedalContainer[i]._Medal_DataLevel;
            if (l_MedalContainer[i]._Medal_DataLevel == 3)
            {
                continue;
            }
            else
            {
                l_MaxLevelCheck.Add(i);
            }
        }
        MedalCraft_Data medalCraft_Data = Load_Manager._Load_Manager.SetMedalCraftData(level);
        int retVal = (l_MaxLevelCheck.Count > 0) ? l_MaxLevelCheck[Random.Range(0, l_MaxLevelCheck.Count)] : -1;
        if (retVal >= 0)
        {
            l_MedalContainer[retVal]._Medal_DataLevel++;
            _FameMD.Minus(medalCraft_Data._NeedFame);
            Load_Manager._Load_Manager.SaveGameData();
            Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.HonorCommander());
        }

        return retVal;
    }

    /// <summary>
    /// Returns 0 unless the medal index is equipped on the selected uniform. Otherwise it returns
    /// the first non-zero ResultMedalBonus across all medals, or 0 if none gives one.
    /// </summary>
    public float MedalBuffControl(int index)
    {
        bool check = false;
        UniformContainer unicon = GetUniform();
        for (int i = 0; i < unicon.l_MedalIndex.Count; ++i)
        {
            if (index == unicon.l_MedalIndex[i])
            {
                check = true;
                break;
            }
        }
        if (!check)
        {
            return 0;
        }
        float retVal = 0;
        for (int i = 0; i < l_MedalContainer.Count; ++i)
        {
            retVal = l_MedalContainer[i].ResultMedalBonus(index);
            if (retVal != 0)
            {
                break;
            }
        }
        return retVal;
    }
    #endregion
    #region 야전통신
    /// <summary>
    /// Returns the list position of the entry with that _Index, or 0 when no entry has it.
    /// </summary>
    public int SelectFieldCommunication(int index)
    {
        int retVal = 0;
        for (int i = 0; i < l_FieldCommunicationContainer.Count; ++i)
        {
            if (l_FieldCommunicationContainer[i]._Index == index)
            {
                retVal = i;
                break;
            }
        }
        return retVal;
    }

    /// <summary>
    /// The order cost is always deducted first, then the effect depends on the entry's _Index. 1
    /// applies every ad buff. 2 marks it used and sets ad level 2 to 2, which enables
    /// CheckAutoFire. 3 marks it used and refreshes plane stats. 4 marks it used, which adds 100
    /// percent in EnemyFighterRewardBudget. 5, 6 and 7 pay 100, 500 and 1000 times the default
    /// enemy reward. Any other index only costs orders. The result is then saved.
    /// </summary>
    public void UseFieldCommunication(int selectNum)
    {
        _OrderMD.Minus(l_FieldCommunicationContainer[selectNum]._FieldCommunication_Data._CostOrder);
        switch (l_FieldCommunicationContainer[selectNum]._Index)
        {
            default:
                {
                    break;
                }
            case 1:
                {
                    AllAdsBuff();
                    break;
                }
            case 2:
                {
                    l_FieldCommunicationContainer[selectNum]._IsUsed = true;
                    _AdsContainer.a_Level[2] = 2;
                    break;
                }
            case 3:
                {
                    l_FieldCommunicationContainer[selectNum]._IsUsed = true;
                    RuntimePlaneStatusConvert();
                    break;
                }
            case 4:
                {
                    l_FieldCommunicationContainer[selectNum]._IsUsed = true;
                    break;
                }
            case 5:
                {
                    _BudgetMD.Plus(EnemyFightDefaultReward() * 100);
                    break;
                }
            case 6:
                {
                    _BudgetMD.Plus(EnemyFightDefaultReward() * 500);
                    break;
                }
            case 7:
                {
                    _BudgetMD.Plus(EnemyFightDefaultReward() * 1000);
                    break;
                }
        }
        Load_Manager._Load_Manager.SaveGameData();
    }
    #endregion
    #region 도색
    /// <summary>
    /// Buys every decal in the list that is not yet owned, summing their default order prices, then
    /// applies the category's discount and rounds. 40 + 60 = 100 with a discount of 0.25 costs 75;
    /// decals already owned add nothing.
    /// </summary>
    public void GetCamoflageCagegory(int categoryNum, List<int> l_CategoryDecalNum)
    {
        PlaneDecalCategory_Data data = Load_Manager._Load_Manager._SOPlaneDecalCategory_Data.l_Data[categoryNum];
        int confirm = 0;
        for (int i = 0; i < l_CategoryDecalNum.Count; ++i)
        {
            if (l_DecalContainer[l_CategoryDecalNum[i]]._IsGet)
            {
                continue;
            }
            l_DecalContainer[l_CategoryDecalNum[i]]._IsGet = true;
            confirm += l_DecalContainer[l_CategoryDecalNum[i]]._PlaneDecal_Data._DefaultOrders;
        }
        confirm = Mathf.RoundToInt(confirm * (1.0f - data._Discount));
        _OrderMD.Minus(confirm);
        Load_Manager._Load_Manager.SaveGameData();
    }

    /// <summary>
    /// Grants the decal and charges for it without checking ownership or balance here, then saves
    /// and starts the decal achievement check.
    /// </summary>
    public void GetCamoflage(int selectNum)
    {
        l_DecalContainer[selectNum]._IsGet = true;
        _OrderMD.Minus(l_DecalContainer[selectNum]._PlaneDecal_Data._DefaultOrders);
        Load_Manager._Load_Manager.SaveGameData();
        Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.DecalCollect());
    }

    /// <summary>
    /// A decal that is already owned pays out its default order price instead; an unowned one is
    /// granted for free. Nothing is saved here.
    /// </summary>
    public void GetCamoflageNonCost(int selectNum)
    {
        if (l_DecalContainer[selectNum]._IsGet)
        {
            _OrderMD.Plus(l_DecalContainer[selectNum]._PlaneDecal_Data._DefaultOrders);
        }
        else
        {
            l_DecalContainer[selectNum]._IsGet = true;
            Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.DecalCollect());
        }
    }

    /// <summary>
    /// Records the selection, loads its texture, repaints live planes and then saves.
    /// </summary>
    public void UseCamoflage(int selectNum)
    {
        _SelectedDecalIndex = l_DecalContainer[selectNum]._PlaneDecal_Data._Index;
        _SelectedDecalNum = selectNum;
        _SelectedDecalMap = Load_Manager._Load_Manager.SelectDecalMap(l_DecalContainer[_SelectedDecalNum]._PlaneDecal_Data._ResourceIndex);
        RuntimePlaneDecalConvert();
        Load_Manager._Load_Manager.SaveGameData();
    }

    /// <summary>
    /// Resets the selection to the -1 markers and a null texture before repainting.
    /// </summary>
    public void UnuseCamoflage(int selectNum)
    {
        _SelectedDecalIndex = -1;
        _SelectedDecalNum = -1;
        _SelectedDecalMap = null;
        RuntimePlaneDecalConvert();
        Load_Manager._Load_Manager.SaveGameData();
    }
    #endregion
    #region 친천조종
    public void SetAutoFire()
    {
        _IsAutoFire = !_IsAutoFire;
        Load_Manager._Load_Manager.SaveGameData();
    }

    public bool GetAutoFire()
    {
        return _IsAutoFire;
    }
    #endregion
    #region 공군 사관학교
    #region 특성
    /// <summary>
    /// A skill is unlocked once the current stage reaches its _UnlockStage.
    /// </summary>
    public bool AcademySkillUnlockCheck(int selectNum)
    {
        return (l_AbilityContainer[selectNum]._SkillData._UnlockStage <= _StageNum);
    }

    public bool AcademySkillLevelOverCheck(int selectNum)
    {
        return l_AbilityContainer[selectNum]._SkillLevel >= l_AbilityContainer[selectNum]._SkillData._MaxCount;
    }

    /// <summary>
    /// Active skills, those with indices 400 to 499, cost a flat order amount. Other skills cost
    /// fame that grows with level: default + round(factor × level). Default 20 and factor 1.2 at
    /// level 3 give 20 + round(3.6) = 24, before the medal percentages below.
    /// </summary>
    public int AcademySkillCost(int selectNum)
    {
        AbilityContainer abilicon = l_AbilityContainer[selectNum];
        if (abilicon._SkillIndex / 100 == 4)
        {
            int defaultCost = abilicon._SkillData._DefaultOrder;
            return AcademySkillOrderCost(defaultCost);
        }
        int increaseCost = abilicon._SkillData._DefaultFame + Mathf.RoundToInt(abilicon._SkillData._InceaseFameFactor * abilicon._SkillLevel);
        return AcademySkillFameCost(increaseCost);
    }

    /// <summary>
    /// Both cost helpers scale by two medal percentages and round up. The order helper uses medals
    /// 2211 and 2311; the fame helper uses 2212 and 2312.
    /// </summary>
    int AcademySkillOrderCost(int cost)
    {
        float rate = 0;
        rate += MedalBuffControl(2211);
        rate += MedalBuffControl(2311);
        return Mathf.CeilToInt(cost * (1.0f + rate * 0.01f));
    }
    int AcademySkillFameCost(int cost)
    {
        float rate = 0;
        rate += MedalBuffControl(2212);
        rate += MedalBuffControl(2312);
        return Mathf.CeilToInt(cost * (1.0f + rate * 0.01f));
    }

    /// <summary>
    /// Pays in orders for active skills, which are also registered, and in fame for the others. It
    /// then raises the level, saves and recomputes plane stats. No balance or maximum-level check
    /// is done here.
    /// </summary>
    public void AcademySkillUpgrade(int selectNum)
    {
        int cost = AcademySkillCost(selectNum);
        if (l_AbilityContainer[selectNum]._SkillIndex / 100 == 4)
        {
            _OrderMD.Minus(cost);
            _ActiveSkillContainer.AddActiveSkill(selectNum);
        }
        else
        {
            _FameMD.Minus(cost);
        }
        l_AbilityContainer[selectNum]._SkillLevel++;
        Load_Manager._Load_Manager.SaveGameData();
        RuntimePlaneStatusConvert();
    }

    /// <summary>
    /// Returns the list position of the skill with that _SkillIndex, or -1.
    /// </summary>
    public int AcademySkillSelect(int index)
    {
        for (int i = 0; i < l_AbilityContainer.Count; ++i)
        {
            if (index == l_AbilityContainer[i]._SkillIndex)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Only legion positions 0 and 1 qualify, matching the bomber and fighter slot arrays used in
    /// C03. The skill must exist and have a level. Each condition code then decides the result, and
    /// unknown codes give false.
    /// </summary>
    public bool AcademySkillConditionCheck(Air_Method air_Method, int selectNum)
    {
        if (air_Method._LegionListNum > 1)
        {
            return false;
        }
        if (selectNum >= l_AbilityContainer.Count || selectNum < 0)
        {
            return false;
        }
        AbilityContainer abilicon = new AbilityContainer(l_AbilityContainer[selectNum]);
        if (abilicon._SkillLevel == 0)
        {
            return false;
        }
        bool retVal = false;


        switch (abilicon._SkillData._ConditionIndex)
        {
            case "C01":
                retVal = true;
                break;
            case "C02":
                retVal = air_Method.FireCheck();
                break;
            // C03 also works as a cooldown kept in the slot's _RepairCoolTimer. While the timer is
            // above 0, it counts down by Time.deltaTime and the check fails. Once it reaches 0, it
            // restarts at _CoolTime and the plane's health is compared with _ConditionValue, so
            // the cooldown restarts even when health is too high.
            case "C03":
                if (air_Method._LegionListNum == 0)
                {
                    if (a_BomberSlot[air_Method._ListNum]._RepairCoolTimer > 0)
                    {
                        a_BomberSlot[air_Method._ListNum]._RepairCoolTimer = Mathf.Clamp(a_BomberSlot[air_Method._ListNum]._RepairCoolTimer - Time.deltaTime, 0, abilicon._SkillData._CoolTime);
                        return false;
                    }
                    else
                    {
                        a_BomberSlot[air_Method._ListNum]._RepairCoolTimer = abilicon._SkillData._CoolTime;
                    }
                }
                else if (air_Method._LegionListNum == 1)
                {
                    if (a_FighterSlot[air_Method._ListNum]._RepairCoolTimer > 0)
                    {
                        a_FighterSlot[air_Method._ListNum]._RepairCoolTimer = Mathf.Clamp(a_FighterSlot[air_Method._ListNum]._RepairCoolTimer - Time.deltaTime, 0, abilicon._SkillData._CoolTime);
                        return false;
                    }
                    else
                    {
                        a_FighterSlot[air_Method._ListNum]._RepairCoolTimer = abilicon._SkillData._CoolTime;
                    }
                }
                retVal = air_Method._PlaneStatus.CheckHealth() < abilicon._SkillData._ConditionValue;
                break;
            case "C04":
                retVal = air_Method._AS == ActionStatus.A_Defence;
                break;
            case "C05":
                retVal = air_Method._AS == ActionStatus.A_Offence;
                break;
            case "C06":
                retVal = true;
                break;
            case "C07":
                retVal = AntiAir_Manager._AntiAir_Manager._AntiAirType == AntiAirType.Manual;
                break;
            default:
                break;
        }


        return retVal;
    }

    /// <summary>
    /// Returns 0 for an unknown or unlearned skill. Otherwise the first status value grows by
    /// _InceaseValue for each level above 1; base 5 with an increase of 1 at level 4 gives 8. "HR"
    /// rolls against that value as a percent chance and returns the second status value on success.
    /// FS, RT, FE and BE return the value negated, and the other listed codes return it unchanged.
    /// </summary>
    public float AcademySkillStatusConvert(int index)
    {
        int selectNum = AcademySkillSelect(index);
        if (selectNum >= l_AbilityContainer.Count || selectNum < 0)
        {
            return 0;
        }
        AbilityContainer abilicon = new AbilityContainer(l_AbilityContainer[selectNum]);
        float retVal = 0;
        if (abilicon._SkillLevel == 0)
        {
            return retVal;
        }
        abilicon._SkillData._StatusValue[0] += abilicon._SkillData._InceaseValue * (abilicon._SkillLevel - 1);
        switch (abilicon._SkillData._AbilityStatus)
        {
            case "HR":
                if (Random.Range(0.0f, 100.0f) < abilicon._SkillData._StatusValue[0])
                {
                    retVal = abilicon._SkillData._StatusValue[1];
                }
                break;
            case "FS":
                retVal = -abilicon._SkillData._StatusValue[0];
                break;
            case "RT":
                retVal = -abilicon._SkillData._StatusValue[0];
                break;
            case "BR":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "CR":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "SR":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "AA":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "FA":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "FE":
                retVal = -abilicon._SkillData._StatusValue[0];
                break;
            case "MS":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "TS":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "BA":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "FR":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "BD":
                retVal = abilicon._SkillData._StatusValue[0];
                break;
            case "BE":
                retVal = -abilicon._SkillData._StatusValue[0];
                break;
            default:
                break;
        }

        return retVal;
    }
    #endregion
    #region 부품
    /// <summary>
    /// Cost grows with the square of the current level: round(factor × level²) + default. Factor
    /// 0.5 at level 10 with a default of 100 gives 150.
    /// </summary>
    public int ItemLevelCost(int selectNum)
    {
        int cost = Mathf.RoundToInt(l_ItemContainer[selectNum]._PlaneItem_Data._IncreaseCostFactor * Mathf.Pow(l_ItemContainer[selectNum]._PlaneItem_DataLevel, 2.0f));
        cost += l_ItemContainer[selectNum]._PlaneItem_Data._DefaultCost;
        return cost;
    }

    /// <summary>
    /// Charges one ItemLevelCost at the level before the raise, whatever the size of level, then
    /// adds level. It counts the quest, saves and reports the new level to achievements. A level of
    /// 0 or less changes nothing.
    /// </summary>
    public void ItemLevelControl(int selectNum, int level)
    {
        if (level > 0)
        {
            _BudgetMD.Minus(ItemLevelCost(selectNum));
            l_ItemContainer[selectNum]._PlaneItem_DataLevel += level;
            _DayOnceQuest_Data.AddStack("QUEST_Upgrade");
            Load_Manager._Load_Manager.SaveGameData();
            Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.ItemUpgrade(l_ItemContainer[selectNum]._PlaneItem_DataLevel));
        }
        else
        {
            return;
        }
        RuntimePlaneStatusConvert();
    }
    /// <summary>
    /// The first variant level costs the default fame. After that the cost is round(factor × level
    /// + 1) × default; factor 2 at level 3 with a default of 10 gives 7 × 10 = 70.
    /// </summary>
    public int ItemVariantLevelCost(int selectItemNum, int selectNum)
    {
        if (l_ItemContainer[selectItemNum].l_PlaneItemVariant_DataLevel[selectNum] == 0)
        {
            return l_ItemContainer[selectItemNum].l_PlaneItemVariant_Data[selectNum]._DefaultFameCost;
        }
        int cost = Mathf.RoundToInt(l_ItemContainer[selectItemNum].l_PlaneItemVariant_Data[selectNum]._IncreaseFameCostFactor * l_ItemContainer[selectItemNum].l_PlaneItemVariant_DataLevel[selectNum] + 1.0f);
        cost *= l_ItemContainer[selectItemNum].l_PlaneItemVariant_Data[selectNum]._DefaultFameCost;
        return cost;
    }
    /// <summary>
    /// Follows the same pattern as ItemLevelControl but pays in fame, with no quest or achievement
    /// step.
    /// </summary>
    public void ItemVariantLevelControl(int selectItemNum, int selectNum, int level)
    {
        if (level > 0)
        {
            _FameMD.Minus(ItemVariantLevelCost(selectItemNum, selectNum));
            l_ItemContainer[selectItemNum].l_PlaneItemVariant_DataLevel[selectNum] += level;
            Load_Manager._Load_Manager.SaveGameData();
        }
        else
        {
            return;
        }
        RuntimePlaneStatusConvert();
    }

    /// <summary>
    /// Returns a copy of the item data with each status raised by its increase for every level
    /// above 1. Level 1 gives the base values, and level 0 gives the base minus one increase.
    /// </summary>
    public PlaneItem_Data ItemStatusConvert(int itemSlotNum)
    {
        PlaneItem_Data retVal = new PlaneItem_Data(l_ItemContainer[itemSlotNum]._PlaneItem_Data);
        for (int i = 0; i < retVal.l_ItemStatus.Count; ++i)
        {
            retVal.l_ItemStatus[i]._ItemStatusValue += retVal.l_ItemStatus[i]._IncreaseValue * (l_ItemContainer[itemSlotNum]._PlaneItem_DataLevel - 1);
        }
        return retVal;
    }
    #endregion
    #region 항공기
    /// <summary>
    /// The three RuntimePlane methods skip slots without a plane body and push new data to the
    /// rest. Status changes go through RuntimeStatusConvert, decal changes through DecalChange, and
    /// custom changes through RuntimeCustom.
    /// </summary>
    public void RuntimePlaneStatusConvert()
    {
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            if (!a_BomberSlot[i]._Air_Method.CheckBody())
            {
                continue;
            }
            a_BomberSlot[i]._Air_Method.RuntimeStatusConvert(a_BomberSlot[i].GetPlaneStatusOverall());
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            if (!a_FighterSlot[i]._Air_Method.CheckBody())
            {
                continue;
            }
            a_FighterSlot[i]._Air_Method.RuntimeStatusConvert(a_FighterSlot[i].GetPlaneStatusOverall());
        }
    }

    public void RuntimePlaneDecalConvert()
    {
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            if (!a_BomberSlot[i]._Air_Method.CheckBody())
            {
                continue;
            }
            a_BomberSlot[i]._Air_Method.DecalChange();
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            if (!a_FighterSlot[i]._Air_Method.CheckBody())
            {
                continue;
            }
            a_FighterSlot[i]._Air_Method.DecalChange();
        }
    }

    public void RuntimePlaneCustomConvert()
    {
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            if (!a_BomberSlot[i]._Air_Method.CheckBody())
            {
                continue;
            }
            a_BomberSlot[i]._Air_Method.RuntimeCustom(a_BomberSlot[i].GetPlaneStatusOverall());
        }
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            if (!a_FighterSlot[i]._Air_Method.CheckBody())
            {
                continue;
            }
            a_FighterSlot[i]._Air_Method.RuntimeCustom(a_FighterSlot[i].GetPlaneStatusOverall());

        }
    }
    /// <summary>
    /// Type 1 refreshes legion list 5, type 2 list 3, and type 3 lists 2 and 4, skipping entries
    /// without a body; any other type does nothing.
    /// </summary>
    public void RuntimeEnemyPlaneCustomConvert(int type)
    {
        switch (type)
        {
            case 1: // 비행선
                {
                    for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList[5].l_Data.Count; ++i)
                    {
                        if (!Game_Manager._Game_Manager.l_LegionList[5].l_Data[i].CheckBody())
                        {
                            continue;
                        }
                        Game_Manager._Game_Manager.l_LegionList[5].l_Data[i].RuntimeEnemyCustom();
                    }
                    break;
                }
            case 2: // 목표
                {
                    for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList[3].l_Data.Count; ++i)
                    {
                        if (!Game_Manager._Game_Manager.l_LegionList[3].l_Data[i].CheckBody())
                        {
                            continue;
                        }
                        Game_Manager._Game_Manager.l_LegionList[3].l_Data[i].RuntimeEnemyCustom();
                    }
                    break;
                }
            case 3: // 특수 목표 // 지상 보스 // 탐조등
                {
                    for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList[2].l_Data.Count; ++i)
                    {
                        if (!Game_Manager._Game_Manager.l_LegionList[2].l_Data[i].CheckBody())
                        {
                            continue;
                        }
                        Game_Manager._Game_Manager.l_LegionList[2].l_Data[i].RuntimeEnemyCustom();
                    }
                    for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList[4].l_Data.Count; ++i)
                    {
                        if (!Game_Manager._Game_Manager.l_LegionList[4].l_Data[i].CheckBody())
                        {
                            continue;
                        }
                        Game_Manager._Game_Manager.l_LegionList[4].l_Data[i].RuntimeEnemyCustom();
                    }
                    break;
                }
            default:
                {
                    return;
                }
        }
    }

    #endregion
    #endregion
    #region 타이머
    public float GetRetireTimer()
    {
        return 15.0f;
    }

    public float GetGameOverTimer()
    {
        return 45.0f;
    }

    /// <summary>
    /// Returns seconds: 60 × (8 + the selected uniform's effect value), so an effect of 2 gives
    /// 600. It uses _SelectedUniformNum, so that position must be valid.
    /// </summary>
    public float GetGameReturnTimer()
    {
        return 60.0f * (8 + l_UniformContainer[_SelectedUniformNum]._Uniform_Data._EffectValue);
    }

    /// <summary>
    /// Formats the time as mm:ss. A zero is inserted before the last character, which is the single
    /// digit just appended. For example, 125.7 gives min 2 and sec 5, so "2" becomes "02", and then
    /// "02:5" becomes "02:05".
    /// </summary>
    public string SetTimerText(float timer)
    {
        int min = Mathf.FloorToInt(timer / 60.0f);
        int sec = Mathf.FloorToInt(timer % 60.0f);
        System.Text.StringBuilder sb = new StringBuilder(min.ToString());
        if (min < 10)
        {
            sb.Insert(sb.Length - 1, "0");
        }
        sb.Append(":");
        sb.Append(sec.ToString());
        if (sec < 10)
        {
            sb.Insert(sb.Length - 1, "0");
        }
        return sb.ToString();
    }
    #endregion
    #region 아이템 보상
    /// <summary>
    /// Rolls the reward value for the data's reward label. The budget label rolls between _Min and
    /// _Max and multiplies the result by the default enemy reward. The order, fame and mission
    /// point labels are plain rolls. The decal label picks a random unowned decal position, and the
    /// enemy custom label picks a random table _Index not yet in the custom container; each gives
    /// -1 when none is left. Unknown labels give 0. GetRewardHistoricalMode applies the value.
    /// </summary>
    public int SetRewardHistoricalMode(HistoricalModeReward_Data data)
    {
        int retVal = 0;
        switch (data._RewardStatusIndex)
        {
            case "예산":
                retVal = Random.Range(data._Min, data._Max) * EnemyFightDefaultReward();
                break;
            case "명령서":
                retVal = Random.Range(data._Min, data._Max);
                break;
            case "도색":
                List<int> confirm_l = new List<int>();
                for (int i = 0; i < l_DecalContainer.Count; ++i)
                {
                    if (l_DecalContainer[i]._IsGet)
                    {
                        continue;
                    }
                    confirm_l.Add(i);
                }
                if (confirm_l.Count == 0)
                {
                    retVal = -1;
                    break;
                }
                retVal = confirm_l[Random.Range(0, confirm_l.Count)];
                break;
            case "명성":
                retVal = Random.Range(data._Min, data._Max);
                break;
            case "임무 점수":
                retVal = Random.Range(data._Min, data._Max);
                break;
            case "적기 커스텀":
                List<int> custom_l = new List<int>();
                for (int i = 0; i < Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data.Count; ++i)
                {
                    bool confirm = false;
                    // The owned custom list is read through Load_Manager's _LocalGame_Data
                    // instance, not through this object.
                    for (int j = 0; j < Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.l_EnemyCustomIndex.Count; ++j)
                    {
                        if (Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[i]._Index == Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.l_EnemyCustomIndex[j])
                        {
                            confirm = true;
                            break;
                        }
                    }
                    if (!confirm)
                    {
                        custom_l.Add(i);
                    }
                }
                if (custom_l.Count == 0)
                {
                    retVal = -1;
                    break;
                }
                retVal = Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[custom_l[Random.Range(0, custom_l.Count)]]._Index;
                break;
        }
        return retVal;
    }

    /// <summary>
    /// Applies a value from SetRewardHistoricalMode to the matching currency or collection. A decal
    /// reward goes through GetCamoflageNonCost, so a decal that is already owned pays out its order
    /// price instead.
    /// </summary>
    public void GetRewardHistoricalMode(HistoricalModeReward_Data data, int reward)
    {
        switch (data._RewardStatusIndex)
        {
            case "예산":
                _BudgetMD.Plus(reward);
                break;
            case "명령서":
                _OrderMD.Plus(reward);
                break;
            case "도색":
                GetCamoflageNonCost(reward);
                break;
            case "명성":
                _FameMD.Plus(reward);
                break;
            case "임무 점수":
                _QuestPointMD.Plus(reward);
                break;
            case "적기 커스텀":
                _CustomContainer.GetEnemyCustom(reward);
                break;
        }
    }
    #endregion
}
