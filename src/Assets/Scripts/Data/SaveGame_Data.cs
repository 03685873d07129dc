/*
 * Serializable root of a saved game: version, four Money_Data balances, stage and timer state,
 * selections, container lists for uniforms, medals, communications, decals, abilities and items,
 * bomber and fighter slot arrays, best tiers, and the daily, date, diplomacy, skill, leaderboard
 * and historical mode containers. The constructor creates every container, list and slot, so a
 * freshly built save has no null members, and it sets version 0.
 */
using System.Collections.Generic;

// _Version 0 = no save (a new game starts)
[System.Serializable]
public class SaveGame_Data
{
    public int _Version;
    public GameCodeContainer _GameCodeContainer;
    /// <summary>
    /// Each balance starts as an empty Money_Data, which ConvertText shows as "0".
    /// </summary>
    public Money_Data _OrderMD;
    public Money_Data _BudgetMD;
    public Money_Data _FameMD;
    public Money_Data _QuestPointMD;
    public int _ResetCount;
    public int _StageNum;
    public bool _StageStart;
    public float _WarSituation;
    public bool _IsEventEnd;
    public int _StageOrderStack;
    public int _ReturnBonusStack;
    public float _GameOverTimer;
    public float _GameOverInterval;
    public float _RetireInterval;
    public int _SelectedUniformIndex;
    public List<SaveUniformContainer> l_UniformContainer;
    public List<SaveMedalContainer> l_MedalContainer;
    public List<SaveFieldCommunicationContainer> l_FieldCommunicationContainer;
    public int _SelectedDecalIndex;
    public List<SaveDecalContainer> l_DecalContainer;
    public CustomContainer _CustomContainer;
    public List<SaveAbilityContainer> l_AbilityContainer;
    public List<SaveItemContainer> l_ItemContainer;
    public SaveAdsContainer _AdsContainer;
    public bool _IsAutoFire;
    public SaveSlot_Data[] a_BomberSlot;
    public SaveSlot_Data[] a_FighterSlot;
    public int _BomberBestTier;
    public int _FighterBestTier;
    public DayOnceReward_Data _DayOnceReward_Data;
    public DayOnceQuest_Data _DayOnceQuest_Data;
    public Date_Data _Date_Data;
    public DiplomacyContainer _DiplomacyContainer;
    public ActiveSkillContainer _ActiveSkillContainer;
    public LeaderBoardContainer _LeaderBoardContainer;
    public HistoricalModeContainer _HistoricalModeContainer;

    public SaveGame_Data()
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
        // Non-zero defaults: game-over interval 45 and retire interval 15, while the game-over
        // timer starts at 0.
        _GameOverInterval = 45.0f;
        _RetireInterval = 15.0f;
        _SelectedUniformIndex = 0;
        l_UniformContainer = new List<SaveUniformContainer>();
        l_MedalContainer = new List<SaveMedalContainer>();
        l_FieldCommunicationContainer = new List<SaveFieldCommunicationContainer>();
        // Starts at -1 while the uniform selection starts at 0, so no valid list index is selected
        // for decals.
        _SelectedDecalIndex = -1;
        l_DecalContainer = new List<SaveDecalContainer>();
        _CustomContainer = new CustomContainer();
        l_AbilityContainer = new List<SaveAbilityContainer>();
        l_ItemContainer = new List<SaveItemContainer>();
        _AdsContainer = new SaveAdsContainer();
        _IsAutoFire = true;
        // Three bomber slots and five fighter slots, each filled with a new SaveSlot_Data so code
        // walking the arrays finds an object in every entry.
        a_BomberSlot = new SaveSlot_Data[3];
        for (int i = 0; i < a_BomberSlot.Length; ++i)
        {
            a_BomberSlot[i] = new SaveSlot_Data();
        }
        a_FighterSlot = new SaveSlot_Data[5];
        for (int i = 0; i < a_FighterSlot.Length; ++i)
        {
            a_FighterSlot[i] = new SaveSlot_Data();
        }
        _BomberBestTier = 0;
        _FighterBestTier = 0;
        _DayOnceReward_Data = new DayOnceReward_Data();
        _DayOnceQuest_Data = new DayOnceQuest_Data();
        _Date_Data = new Date_Data();
        _DiplomacyContainer = new DiplomacyContainer();
        _ActiveSkillContainer = new ActiveSkillContainer();
        _LeaderBoardContainer = new LeaderBoardContainer();
        _HistoricalModeContainer = new HistoricalModeContainer();
    }
}
