/*
 * Keeps one persistent object that loads every ScriptableObject table from Resources at startup,
 * restores the player's save through ES2, and then serves as the lookup point for game data and
 * prefab paths. Init makes the first instance the static _Load_Manager, fills the tables with
 * LoadSOData, picks and reads the newest usable save file with LoadGameData, and starts the
 * SaveSequence coroutine that writes requested saves and periodic backups. Lookup methods scan a
 * table and return a new data object built from the first matching row, or a default one on a
 * miss. Update and OnApplicationFocus stay idle until loading ends, then track scene changes and
 * pass them, and focus changes, to _LocalGame_Data.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Only one instance survives, because Init destroys every later copy, so other code should reach
/// this class through the static _Load_Manager rather than through a scene reference.
/// </summary>
public class Load_Manager : MonoBehaviour
{
    /// <summary>
    /// Set by Init on the first instance and never cleared here; SetPlaneData and SetHM_PlaneData
    /// read level balance through it rather than through this.
    /// </summary>
    public static Load_Manager _Load_Manager;
    /// <summary>
    /// Cached transform of the surviving instance, assigned in Init.
    /// </summary>
    public Transform _ThisT;

    /// <summary>
    /// True while the active scene is GameScene or HistoricalModeGameScene; recomputed only when
    /// Update detects a scene change, and it gates the timed backups in SaveSequence and the focus
    /// handling.
    /// </summary>
    bool _IsGameScene = false;
    /// <summary>
    /// Not set anywhere here; when true, SelectOBJ reads fighter, attacker, ace and terrain prefabs
    /// from the historical-mode folders.
    /// </summary>
    public bool _IsHistoricalModeStart = false;

    /// <summary>
    /// Live game state; LoadGameData replaces it with a new instance, and every save serializes it
    /// through SaveGameData().
    /// </summary>
    public LocalGame_Data            _LocalGame_Data;

    /// <summary>
    /// The tables below are filled from Resources/SOData by LoadSOData; an asset that cannot be
    /// found leaves its field null.
    /// </summary>
    public SOGameCode_Data           _SOGameCode_Data;
    public SODailyReward_Data        _SODailyReward_Data;
    public SODailyQuest_Data         _SODailyQuest_Data;
    public SOHowToPlay_Data          _SOHowToPlay_Data;
    public SOToolTip_Data            _SOToolTip_Data;
    public SOLevel_Data              _SOLevel_Data;
    public SOLevelBalance_Data       _SOLevelBalance_Data;
    public SOLevelEncounter_Data     _SOLevelEncounter_Data;
    public SOLevelEncounterObject_Data _SOLevelEncounterObject_Data;
    public SOBossEncounter_Data      _SOBossEncounter_Data;
    public SOBuff_Data               _SOBuff_Data;
    public SOEnemyPlaneBuff_Data     _SOEnemyPlaneBuff_Data;
    public SOGroundBonus_Data        _SOGroundBonus_Data;
    public SOGroundBonusText_Data    _SOGroundBonusText_Data;

    /// <summary>
    /// Plane tables, one per kind of plane; SetPlaneData chooses among them by its type argument.
    /// </summary>
    public SOPlane_Data              UB_SOPlane_Data;
    public SOPlane_Data              UF_SOPlane_Data;
    public SOPlane_Data              EB_SOPlane_Data;
    public SOPlane_Data              EF_SOPlane_Data;
    public SOPlane_Data              Z_SOPlane_Data;
    public SOPlane_Data              B_SOPlane_Data;

    /// <summary>
    /// Tier tables used by SetPlaneTierData: type 0 reads the first one, and any other type reads
    /// the second.
    /// </summary>
    public SOPlaneTier_Data          UB_SOPlaneTier_Data;
    public SOPlaneTier_Data          UF_SOPlaneTier_Data;

    public SOPlaneItem_Data          _SOPlaneItem_Data;
    public SOPlaneItemVariant_Data   _SOPlaneItemVariant_Data;

    public SOPlaneDecalCategory_Data _SOPlaneDecalCategory_Data;
    public SOPlaneDecal_Data         _SOPlaneDecal_Data;

    public SOPlaneCustom_Data        _SOPlaneCustom_Data;
    public SOPlaneCustomStatus_Data  _SOPlaneCustomStatus_Data;
    public SOEnemyPlaneCustomCategory_Data _SOEnemyPlaneCustomCategory_Data;
    public SOEnemyPlaneCustom_Data   _SOEnemyPlaneCustom_Data;

    public SOAirforceAcademyAbility_Data _SOAirforceAcademyAbility_Data;
    public SOReturn_Data             _SOReturn_Data;
    public SOMedal_Data              _SOMedal_Data;
    public SOMedalCraft_Data         _SOMedalCraft_Data;
    public SOUniform_Data            _SOUniform_Data;
    public SOFieldCommunication_Data _SOFieldCommunication_Data;
    public SOSupplyScript_Data       _SOSupplyScript_Data;

    public SOBattleFrontBonus_Data   _SOBattleFrontBonus_Data;
    public SOBattleFrontCategory_Data _SOBattleFrontCategory_Data;
    public SOBattleFrontNation_Data  _SOBattleFrontNation_Data;
    public SOBattleFrontWenigma_Data _SOBattleFrontWenigma_Data;

    public SOHistoricalModePilotName_Data _SOHistoricalModePilotName_Data;
    public SOHistoricalModeLevel_Data _SOHistoricalModeLevel_Data;
    public SOHistoricalModeLevelBalance_Data _SOHistoricalModeLevelBalance_Data;
    public SOHistoricalModeInfo_Data _SOHistoricalModeInfo_Data;
    public SOHistoricalModeReward_Data _SOHistoricalModeReward_Data;
    /// <summary>
    /// Plane tables used only by SetHM_PlaneData.
    /// </summary>
    public SOPlane_Data              HMUF_SOPlane_Data;
    public SOPlane_Data              HMEF_SOPlane_Data;
    public SOHistoricalModeExp_Data   _SOHistoricalModeExp_Data;
    public SOHistoricalModeSkill_Data  _SOHistoricalModeSkill_Data;
    public SOHistoricalModeSituation_Data _SOHistoricalModeSituation_Data;

    /// <summary>
    /// When true, LoadGameData resets the existing game data instead of reading a save file.
    /// </summary>
    bool _IsReset = false;
    /// <summary>
    /// Becomes true once save data has been applied; Update and OnApplicationFocus do nothing until
    /// then.
    /// </summary>
    bool _IsLoadEnd = false;

    /// <summary>
    /// Pending-save request, set by SaveGameData and consumed by SaveSequence at the end of a
    /// frame.
    /// </summary>
    bool _SaveGameStart = false;

    /// <summary>
    /// Build index seen at the previous scene check; -100 matches no real build index, so the first
    /// check after loading always counts as a scene change.
    /// </summary>
    int _LastSceneNum = -100;
    /// <summary>
    /// Stays true from a detected change until IsSceneChangeCheck clears it; while it is true,
    /// Update stops comparing build indices.
    /// </summary>
    bool _IsSceneChange = false;

    #region SelectSceneCheck
    //현재 씬이 GameScene인지 확인
    public bool IsNormalModeScene()
    {
        // GetSceneByName only finds scenes that are currently loaded, so this is true only when
        // the scene named GameScene is loaded and is also the active one.
        return (SceneManager.GetActiveScene().Equals(SceneManager.GetSceneByName("GameScene")));
    }

    //현재 씬이 HistoricalModeGameScene인지 확인
    public bool IsHistoricalModeScene()
    {
        // Same test as IsNormalModeScene, applied to the historical-mode scene.
        return (SceneManager.GetActiveScene().Equals(SceneManager.GetSceneByName("HistoricalModeGameScene")));
    }
    #endregion

    #region SelectPrefab
    //리소스 타입과 경로로 프리팹 불러오기
    public GameObject SelectOBJ(ResourceType type, string resourcePass)
    {
        // Prefixes the caller's relative path with a Resources folder chosen by type; a type with
        // no case keeps the path unchanged. Example: AllyFighter with F01 becomes
        // Prefab/Plane/AllyFighter/F01 in normal mode.
        switch (type)
        {
            case ResourceType.AllyAttacker:

                // In historical mode, ally attackers, ally fighters, enemy fighters and aces all
                // share the HistoricalModeFighter folder, so their prefab names share one
                // namespace there.
                if (_IsHistoricalModeStart)
                    resourcePass = "Prefab/Plane/HistoricalModeFighter/" + resourcePass;
                else
                    resourcePass = "Prefab/Plane/AllyBomber/" + resourcePass;
                break;

            case ResourceType.AllyFighter:
                if (_IsHistoricalModeStart)
                    resourcePass = "Prefab/Plane/HistoricalModeFighter/" + resourcePass;
                else
                    resourcePass = "Prefab/Plane/AllyFighter/" + resourcePass;
                break;

            // Enemy bombers, zeppelins, balloons and target points use the same folder in both
            // modes.
            case ResourceType.EnemyBomber:
                resourcePass = "Prefab/Plane/EnemyBomber/" + resourcePass;
                break;

            case ResourceType.EnemyFighter:
                if (_IsHistoricalModeStart)
                    resourcePass = "Prefab/Plane/HistoricalModeFighter/" + resourcePass;
                else
                    resourcePass = "Prefab/Plane/EnemyFighter/" + resourcePass;
                break;

            case ResourceType.Ace:
                if (_IsHistoricalModeStart)
                    resourcePass = "Prefab/Plane/HistoricalModeFighter/" + resourcePass;
                else
                    resourcePass = "Prefab/Plane/EnemyFighter/" + resourcePass;
                break;

            case ResourceType.Zeppelin:
                resourcePass = "Prefab/Plane/EnemyZeppelin/" + resourcePass;
                break;

            case ResourceType.Balloon:
                resourcePass = "Prefab/Plane/EnemyBalloon/" + resourcePass;
                break;

            // Terrain switches to the historical background folder in historical mode.
            case ResourceType.Terrain:
                if (_IsHistoricalModeStart)
                    resourcePass = "Prefab/Historical_BG/" + resourcePass;
                else
                    resourcePass = "Prefab/Terrain/" + resourcePass;
                break;

            case ResourceType.TargetPoint:
                resourcePass = "Prefab/TargetPoint/" + resourcePass;
                break;

            case ResourceType.HistoricalModeOpening:
                resourcePass = "Prefab/Plane/HistoricalModeAnim/" + resourcePass;
                break;
        }

        // Resources.Load returns null for a missing path, and the as cast also yields null if the
        // asset is not a GameObject, so callers must handle a null prefab.
        return Resources.Load(resourcePass, typeof(GameObject)) as GameObject;
    }

    //데칼 머티리얼 불러오기
    public Material SelectDecal(string resourcePass)
    {
        // Decal materials, decal maps and light maps all live under Prefab/Plane/Decals; each of
        // these loaders returns null when the asset is absent or of another type.
        resourcePass = "Prefab/Plane/Decals/" + resourcePass;

        return Resources.Load(resourcePass, typeof(Material)) as Material;
    }
    public Texture SelectDecalMap(string resourcePass)
    {
        resourcePass = "Prefab/Plane/Decals/" + resourcePass;

        return Resources.Load(resourcePass, typeof(Texture)) as Texture;
    }
    public Texture SelectLightMap(string resourcePass)
    {
        resourcePass = "Prefab/Plane/Decals/Plane_Lightmap/" + resourcePass;

        return Resources.Load(resourcePass, typeof(Texture)) as Texture;
    }
    public Texture SelectCustomImage(string resourcePass)
    {
        // Ally custom images come from UI/Materials/Custom, and enemy ones come from its Xaviet
        // subfolder.
        resourcePass = "UI/Materials/Custom/" + resourcePass;

        return Resources.Load(resourcePass, typeof(Texture)) as Texture;
    }
    public Texture SelectEnemyCustomImage(string resourcePass)
    {
        resourcePass = "UI/Materials/Custom/Xaviet/" + resourcePass;
        
        return Resources.Load(resourcePass, typeof(Texture)) as Texture;
    }
    public Texture SelectHistoricalModeImage(string resourcePass)
    {
        resourcePass = "UI/BG_Img/" + resourcePass;

        return Resources.Load(resourcePass, typeof(Texture)) as Texture;
    }
    #endregion

    //SO데이터 가져오기
    void LoadSOData()
    {
        // Each asset is loaded once, by its name under Resources/SOData; the as cast gives null if
        // the asset is missing or is of another type.
        _SOGameCode_Data = Resources.Load("SOData/GameCode_Data", typeof(SOGameCode_Data)) as SOGameCode_Data;

        _SODailyReward_Data = Resources.Load("SOData/DailyReward_Data", typeof(SODailyReward_Data)) as SODailyReward_Data;
        _SODailyQuest_Data = Resources.Load("SOData/DailyQuest_Data", typeof(SODailyQuest_Data)) as SODailyQuest_Data;

        _SOHowToPlay_Data = Resources.Load("SOData/HowToPlay_Data", typeof(SOHowToPlay_Data)) as SOHowToPlay_Data;
        _SOToolTip_Data = Resources.Load("SOData/ToolTip_Data", typeof(SOToolTip_Data)) as SOToolTip_Data;

        _SOLevel_Data = Resources.Load("SOData/Level_Data", typeof(SOLevel_Data)) as SOLevel_Data;
        _SOLevelBalance_Data = Resources.Load("SOData/LevelBalance_Data", typeof(SOLevelBalance_Data)) as SOLevelBalance_Data;
        _SOLevelEncounter_Data = Resources.Load("SOData/LevelEncounter_Data", typeof(SOLevelEncounter_Data)) as SOLevelEncounter_Data;
        _SOLevelEncounterObject_Data = Resources.Load("SOData/LevelEncounterObject_Data", typeof(SOLevelEncounterObject_Data)) as SOLevelEncounterObject_Data;
        _SOBossEncounter_Data = Resources.Load("SOData/BossEncounter_Data", typeof(SOBossEncounter_Data)) as SOBossEncounter_Data;

        _SOBuff_Data = Resources.Load("SOData/Buff_Data", typeof(SOBuff_Data)) as SOBuff_Data;
        _SOEnemyPlaneBuff_Data = Resources.Load("SOData/EnemyPlaneBuff_Data", typeof(SOEnemyPlaneBuff_Data)) as SOEnemyPlaneBuff_Data;
        _SOGroundBonus_Data = Resources.Load("SOData/GroundBonus_Data", typeof(SOGroundBonus_Data)) as SOGroundBonus_Data;
        _SOGroundBonusText_Data = Resources.Load("SOData/GroundBonusText_Data", typeof(SOGroundBonusText_Data)) as SOGroundBonusText_Data;

        // A single SOPlane_Data type backs six separate assets, and the field each one lands in
        // decides which type code in SetPlaneData reaches it.
        UB_SOPlane_Data = Resources.Load("SOData/UserBomberPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;
        UF_SOPlane_Data = Resources.Load("SOData/UserFighterPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;
        EB_SOPlane_Data = Resources.Load("SOData/EnemyBomberPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;
        EF_SOPlane_Data = Resources.Load("SOData/EnemyFighterPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;
        Z_SOPlane_Data = Resources.Load("SOData/EnemyZeppelinPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;
        B_SOPlane_Data = Resources.Load("SOData/EnemyBalloonPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;

        UB_SOPlaneTier_Data = Resources.Load("SOData/UserBomberPlaneTier_Data", typeof(SOPlaneTier_Data)) as SOPlaneTier_Data;
        UF_SOPlaneTier_Data = Resources.Load("SOData/UserFighterPlaneTier_Data", typeof(SOPlaneTier_Data)) as SOPlaneTier_Data;

        _SOPlaneItem_Data = Resources.Load("SOData/UserPlaneItem_Data", typeof(SOPlaneItem_Data)) as SOPlaneItem_Data;
        _SOPlaneItemVariant_Data = Resources.Load("SOData/UserPlaneItemVariant_Data", typeof(SOPlaneItemVariant_Data)) as SOPlaneItemVariant_Data;

        _SOPlaneDecalCategory_Data = Resources.Load("SOData/UserPlaneDecalCategory_Data", typeof(SOPlaneDecalCategory_Data)) as SOPlaneDecalCategory_Data;
        _SOPlaneDecal_Data = Resources.Load("SOData/UserPlaneDecal_Data", typeof(SOPlaneDecal_Data)) as SOPlaneDecal_Data;

        _SOPlaneCustom_Data = Resources.Load("SOData/UserPlaneCustom_Data", typeof(SOPlaneCustom_Data)) as SOPlaneCustom_Data;
        _SOPlaneCustomStatus_Data = Resources.Load("SOData/UserPlaneCustomStatus_Data", typeof(SOPlaneCustomStatus_Data)) as SOPlaneCustomStatus_Data;

        _SOEnemyPlaneCustomCategory_Data = Resources.Load("SOData/EnemyPlaneCustomCategory_Data", typeof(SOEnemyPlaneCustomCategory_Data)) as SOEnemyPlaneCustomCategory_Data;
        _SOEnemyPlaneCustom_Data = Resources.Load("SOData/EnemyPlaneCustom_Data", typeof(SOEnemyPlaneCustom_Data)) as SOEnemyPlaneCustom_Data;

        _SOAirforceAcademyAbility_Data = Resources.Load("SOData/AirforceAcademyAbility_Data", typeof(SOAirforceAcademyAbility_Data)) as SOAirforceAcademyAbility_Data;
        _SOReturn_Data = Resources.Load("SOData/CommanderReturn_Data", typeof(SOReturn_Data)) as SOReturn_Data;
        _SOMedal_Data = Resources.Load("SOData/CommanderMedal_Data", typeof(SOMedal_Data)) as SOMedal_Data;
        _SOMedalCraft_Data = Resources.Load("SOData/CommanderMedalCraft_Data", typeof(SOMedalCraft_Data)) as SOMedalCraft_Data;
        _SOUniform_Data = Resources.Load("SOData/CommanderUniform_Data", typeof(SOUniform_Data)) as SOUniform_Data;

        _SOFieldCommunication_Data = Resources.Load("SOData/FieldCommunication_Data", typeof(SOFieldCommunication_Data)) as SOFieldCommunication_Data;
        _SOSupplyScript_Data       = Resources.Load("SOData/SupplyScript_Data", typeof(SOSupplyScript_Data)) as SOSupplyScript_Data;

        _SOBattleFrontBonus_Data   = Resources.Load("SOData/BattleFrontBonus_Data", typeof(SOBattleFrontBonus_Data)) as SOBattleFrontBonus_Data;
        _SOBattleFrontCategory_Data= Resources.Load("SOData/BattleFrontCategory_Data", typeof(SOBattleFrontCategory_Data)) as SOBattleFrontCategory_Data;
        _SOBattleFrontNation_Data  = Resources.Load("SOData/BattleFrontNation_Data", typeof(SOBattleFrontNation_Data)) as SOBattleFrontNation_Data;
        _SOBattleFrontWenigma_Data = Resources.Load("SOData/BattleFrontWenigma_Data", typeof(SOBattleFrontWenigma_Data)) as SOBattleFrontWenigma_Data;

        _SOHistoricalModePilotName_Data = Resources.Load("SOData/HistoricalModePilotName_Data", typeof(SOHistoricalModePilotName_Data)) as SOHistoricalModePilotName_Data;
        _SOHistoricalModeLevel_Data = Resources.Load("SOData/HistoricalModeLevel_Data", typeof(SOHistoricalModeLevel_Data)) as SOHistoricalModeLevel_Data;
        _SOHistoricalModeLevelBalance_Data = Resources.Load("SOData/HistoricalModeLevelBalance_Data", typeof(SOHistoricalModeLevelBalance_Data)) as SOHistoricalModeLevelBalance_Data;
        _SOHistoricalModeInfo_Data = Resources.Load("SOData/HistoricalModeInfo_Data", typeof(SOHistoricalModeInfo_Data)) as SOHistoricalModeInfo_Data;
        _SOHistoricalModeReward_Data = Resources.Load("SOData/HistoricalModeReward_Data", typeof(SOHistoricalModeReward_Data)) as SOHistoricalModeReward_Data;
        HMUF_SOPlane_Data = Resources.Load("SOData/HistoricalModeUserFighterPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;
        HMEF_SOPlane_Data = Resources.Load("SOData/HistoricalModeEnemyFighterPlane_Data", typeof(SOPlane_Data)) as SOPlane_Data;

        _SOHistoricalModeExp_Data = Resources.Load("SOData/HistoricalModeExp_Data", typeof(SOHistoricalModeExp_Data)) as SOHistoricalModeExp_Data;
        _SOHistoricalModeSkill_Data = Resources.Load("SOData/HistoricalModeSkill_Data", typeof(SOHistoricalModeSkill_Data)) as SOHistoricalModeSkill_Data;
        _SOHistoricalModeSituation_Data = Resources.Load("SOData/HistoricalModeSituation_Data", typeof(SOHistoricalModeSituation_Data)) as SOHistoricalModeSituation_Data;
    }
    //SO 게임 부가데이터
    public GameCode_Data SetGameCodeData(string index)
    {
        // Linear scan by code name using ordinal, case-sensitive string equality. The first
        // matching row is wrapped in a new GameCode_Data, and an unknown name gives a
        // default-constructed one rather than null.
        for (int i = 0; i < _SOGameCode_Data.l_Data.Count; i++)
        {
            if (_SOGameCode_Data.l_Data[i]._CodeName.Equals(index))
            {
                return new GameCode_Data(_SOGameCode_Data.l_Data[i]);
            }
        }

        return new GameCode_Data();
    }

    //SO 일일임무
    public enum DailyQuestType
    {
        Budget = 0,
       Order,
        Fame
    }

    public DailyQuest_Data SetDailyQuestData(DailyQuestType type)
    {
        // Maps the enum to the hundreds digit of quest indexes: Budget 1, Order 2, Fame 3.
        int tInt = 0;
        switch (type)
        {
            case DailyQuestType.Budget: tInt = 1; break;
            case DailyQuestType.Order: tInt = 2; break;
            case DailyQuestType.Fame: tInt = 3; break;
        }

        List<int> l_IndexData = new List<int>();
        List<float> l_RateData = new List<float>();
        float tAllValue = 0f;
        // Collects every quest whose _Index / 100 equals that digit, using integer division (for
        // example, index 215 gives 2 and belongs to Order), along with its _MissionRate weight and
        // the running total.
        for (int i = 0; i < _SODailyQuest_Data.l_Data.Count; i++)
        {
            if (_SODailyQuest_Data.l_Data[i]._Index / 100 == tInt)
            {
                l_IndexData.Add(i);
                l_RateData.Add(_SODailyQuest_Data.l_Data[i]._MissionRate);
                tAllValue += _SODailyQuest_Data.l_Data[i]._MissionRate;
            }
        }

        // The float overload of Range includes both ends, so the draw lies in [0, total].
        float tRandom = UnityEngine.Random.Range(0, tAllValue);
        tAllValue = 0f;

        // Walks the cumulative weights and returns the first quest whose running sum reaches the
        // draw. Example: weights 2, 3 and 5 (total 10) with a draw of 4.2 give sums of 2 and then
        // 5, so the second quest is returned.
        for (int i = 0; i < l_RateData.Count; i++)
        {
            tAllValue += l_RateData[i];
            if (tAllValue < tRandom)
                continue;

            return new DailyQuest_Data(_SODailyQuest_Data.l_Data[l_IndexData[i]]);
        }

        // Reached when no quest falls in the group, because the total and the draw are then 0 and
        // the loop has nothing to walk.
        return new DailyQuest_Data();
    }

    public DailyQuest_Data SetDailyQuestData(int index)
    {
        // Exact match on the full quest index, with no weighted draw.
        for (int i = 0; i < _SODailyQuest_Data.l_Data.Count; i++)
        {
            if (index == _SODailyQuest_Data.l_Data[i]._Index)
            {
                return new DailyQuest_Data(_SODailyQuest_Data.l_Data[i]);
            }
        }

        return new DailyQuest_Data();
    }

    //SO 버프
    public Buff_Data SetBuffData(string index)
    {
        // index must not be null, because Equals is called on it.
        for (int i = 0; i < _SOBuff_Data.l_Data.Count; i++)
        {
            if (index.Equals(_SOBuff_Data.l_Data[i]._Index))
            {
                return new Buff_Data(_SOBuff_Data.l_Data[i]);
            }
        }

        return new Buff_Data();
    }

    //SO 적기버프
    public EnemyPlaneBuff_Data SetEnemyPlaneBuffData()
    {
        // Picks one row uniformly; the int overload of Random.Range excludes its upper bound, so
        // the index stays within 0 to Count - 1.
        return new EnemyPlaneBuff_Data(_SOEnemyPlaneBuff_Data.l_Data[UnityEngine.Random.Range(0, _SOEnemyPlaneBuff_Data.l_Data.Count)]);
    }

    public EnemyPlaneBuff_Data SetEnemyPlaneBuffData(int index)
    {
        for (int i = 0; i< _SOEnemyPlaneBuff_Data.l_Data.Count; i++)
        {
            if (index.Equals(_SOEnemyPlaneBuff_Data.l_Data[i]._Index))
            {
                return new EnemyPlaneBuff_Data(_SOEnemyPlaneBuff_Data.l_Data[i]);
            }
        }

        return new EnemyPlaneBuff_Data();
    }

    //SO 스테이지정보 가져오기
    public Level_Data SetLevelData(int stageNum)
    {
        // Wraps a stage number past the end of the table back into it by repeatedly subtracting
        // Count - 1. Example with 11 rows: stage 25 becomes 15, then 5, and the row with _StageNum
        // 5 is looked up.
        while (true)
        {
            if (stageNum <= _SOLevel_Data.l_Data.Count - 1)
                break;
            stageNum -= _SOLevel_Data.l_Data.Count - 1;
        }

        // The match is on _StageNum, not on list position, so a wrapped number with no matching
        // row gives a default Level_Data.
        for (int i = 0; i < _SOLevel_Data.l_Data.Count; i++)
        {
            if (_SOLevel_Data.l_Data[i]._StageNum == stageNum)
            {
                return new Level_Data(_SOLevel_Data.l_Data[i]);
            }
        }

        return new Level_Data();
    }

    //SO의 스테이지 밸런스 가져오기
    public LevelBalance_Data SetLevelBalanceData(int stageNum)
    {
        // Returns the first row whose inclusive _MinStage.._MaxStage range holds the stage; for
        // example, rows 1-10 and 11-20 with stage 15 pick the second. Overlapping ranges resolve
        // to the earlier row, and a stage outside every range gives a default object.
        for (int i = 0; i< _SOLevelBalance_Data.l_Data.Count;i++)
        {
            if (_SOLevelBalance_Data.l_Data[i]._MinStage <= stageNum
                && _SOLevelBalance_Data.l_Data[i]._MaxStage >= stageNum)
            {
                return new LevelBalance_Data(_SOLevelBalance_Data.l_Data[i]);
            }
        }

        return new LevelBalance_Data();
    }

    //SO의 스테이지 이벤트 정보 가져오기
    public LevelEncounter_Data SetLevelEncounterData(string index)
    {
        // Ordinal match on each encounter row's string _Index; the first hit wins.
        for (int i = 0; i<_SOLevelEncounter_Data.l_Data.Count; i++)
        {
            if (_SOLevelEncounter_Data.l_Data[i]._Index.Equals(index))
            {
                return new LevelEncounter_Data(_SOLevelEncounter_Data.l_Data[i]);
            }
        }

        return new LevelEncounter_Data();
    }

    //SO의 스테이지 이벤트 정보 가져오기
    public LevelEncounterObject_Data SetLevelEncounterObjectData(int index)
    {
        // Object rows are keyed by their int _Index, and a miss gives a default object.
        for (int i = 0; i < _SOLevelEncounterObject_Data.l_Data.Count; i++)
        {
            if (_SOLevelEncounterObject_Data.l_Data[i]._Index == index)
            {
                return new LevelEncounterObject_Data(_SOLevelEncounterObject_Data.l_Data[i]);
            }
        }

        return new LevelEncounterObject_Data();
    }

    //SO의 스테이지 설정 가져오기
    public Return_Data SetReturnData(int stageNum)
    {
        // Uses the same inclusive stage-range rule as SetLevelBalanceData, applied to the return
        // table.
        for (int i=0;i<_SOReturn_Data.l_Data.Count;i++)
        {
            if (_SOReturn_Data.l_Data[i]._MinStage <= stageNum
                && _SOReturn_Data.l_Data[i]._MaxStage >= stageNum)
            {
                return new Return_Data(_SOReturn_Data.l_Data[i]);
            }
        }

        return new Return_Data();
    }

    /// <summary>
    /// UserBomber = 0, UserFighter = 1, EnemyFighter = 2, Boss = 3, Ace = 4, Zeppelin = 5
    /// Balloon = 6, 7
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public Plane_Data SetPlaneData(int type, int index)
    {
        // Index 0 returns an empty Plane_Data before any table is chosen.
        if (index == 0)
            return new Plane_Data();

        SOPlane_Data tPlaneData = null;

        // Type codes map to tables as follows: 0 reads UB; 1 and any unlisted code read UF; 2 and
        // 4 share EF; 3 reads EB; 6 and 7 share B.
        switch (type)
        {
            default: tPlaneData = UF_SOPlane_Data; break;
            case 0: tPlaneData = UB_SOPlane_Data; break;
            case 1: tPlaneData = UF_SOPlane_Data; break;
            case 2: tPlaneData = EF_SOPlane_Data; break;
            case 3: tPlaneData = EB_SOPlane_Data; break;
            case 4: tPlaneData = EF_SOPlane_Data; break;
            case 5: tPlaneData = Z_SOPlane_Data; break;
            case 6: tPlaneData = B_SOPlane_Data; break;
            case 7: tPlaneData = B_SOPlane_Data; break;
        }

        for (int i = 0; i < tPlaneData.l_Data.Count; i++)
        {
            if (index == tPlaneData.l_Data[i]._Index)
            {
                Plane_Data tPlane_Data = new Plane_Data(tPlaneData.l_Data[i]);

                // Enemy kinds take their health and first attack damage from the level balance
                // stored in _LocalGame_Data, replacing the table values, so that balance has to be
                // in place before enemies are built. Types 0 and 1 keep the values the row was
                // built with.
                switch (type)
                {
                    case 2:
                        tPlane_Data._Health = _Load_Manager._LocalGame_Data._LevelBalance_Data._EnemyHPDefault;
                        tPlane_Data._Atk_Damage01 = _Load_Manager._LocalGame_Data._LevelBalance_Data._EnemyDamageDefault;
                        break;
                    case 3:
                        tPlane_Data._Health = _Load_Manager._LocalGame_Data._LevelBalance_Data._BossHPDefault;
                        tPlane_Data._Atk_Damage01 = _Load_Manager._LocalGame_Data._LevelBalance_Data._BossDamageDefault;
                        break;
                    case 4:
                        tPlane_Data._Health = _Load_Manager._LocalGame_Data._LevelBalance_Data._AceHPDefault;
                        tPlane_Data._Atk_Damage01 = _Load_Manager._LocalGame_Data._LevelBalance_Data._AceDamageDefault;
                        break;
                    case 5:
                        // Zeppelins get the balance's zeppelin health divided by 3.
                        tPlane_Data._Health = _Load_Manager._LocalGame_Data._LevelBalance_Data._ZeppelinHPDefault / 3;
                        tPlane_Data._Atk_Damage01 = _Load_Manager._LocalGame_Data._LevelBalance_Data._ZeppelinDamageDefault;
                        break;
                    case 6:
                        // Balloons (types 6 and 7) are fixed at 1 health and 0 damage at every
                        // stage.
                        tPlane_Data._Health = 1;
                        tPlane_Data._Atk_Damage01 = 0;
                        break;
                    case 7:
                        tPlane_Data._Health = 1;
                        tPlane_Data._Atk_Damage01 = 0;
                        break;
                }
                
                return tPlane_Data;
            }
        }

        return new Plane_Data();
    }

    /// <summary>
    /// UserBomber = 0, UserFighter = 1 (그 외 UserFighter)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="tierCount"></param>
    /// <returns></returns>
    public List<PlaneTier_Data> SetPlaneTierData(int type, int tierCount)
    {
        // Type 0 selects the UB tier table; 1 and any other code select UF.
        SOPlaneTier_Data tPlaneTier_Data = null;

        switch (type)
        {
            default: tPlaneTier_Data = UF_SOPlaneTier_Data; break;
            case 0: tPlaneTier_Data = UB_SOPlaneTier_Data; break;
            case 1: tPlaneTier_Data = UF_SOPlaneTier_Data; break;
        }

        // Each row is a group identified by the _Tier of its first entry. The stored list itself
        // is returned, not a copy, so a caller that changes it changes the loaded table for every
        // later call.
        for (int i = 0; i < tPlaneTier_Data.l_Data.Count; i++)
        {
            if (tierCount == tPlaneTier_Data.l_Data[i].l_SortByTier[0]._Tier)
            {
                return tPlaneTier_Data.l_Data[i].l_SortByTier;
            }
        }

        return new List<PlaneTier_Data>();
    }

    //SO 사용자정의옵션 기체부속
    public PlaneItem_Data SetPlaneItemData(int index)
    {
        // Linear lookup by _Index; a miss gives a default PlaneItem_Data.
        for (int i = 0; i < _SOPlaneItem_Data.l_Data.Count; i++)
        {
            if (index == _SOPlaneItem_Data.l_Data[i]._Index)
            {
                return new PlaneItem_Data(_SOPlaneItem_Data.l_Data[i]);
            }
        }

        return new PlaneItem_Data();
    }

    //SO 사용자정의옵션 기체부속 변형
    public PlaneItemVariant_Data SetPlaneItemVariantData(string index)
    {
        // Variants are keyed by the string _NameIndex; == on strings compares content, not
        // reference.
        for (int i = 0; i < _SOPlaneItemVariant_Data.l_Data.Count; i++)
        {
            if (index == _SOPlaneItemVariant_Data.l_Data[i]._NameIndex)
            {
                return new PlaneItemVariant_Data(_SOPlaneItemVariant_Data.l_Data[i]);
            }
        }
        
        return new PlaneItemVariant_Data();
    }

    //SO 사용자정의옵션 커스텀
    public PlaneCustom_Data SetPlaneCustomData(int index)
    {
        // Custom rows match on _Index, and a miss gives a default object.
        for (int i = 0; i < _SOPlaneCustom_Data.l_Data.Count; i++)
        {
            if (_SOPlaneCustom_Data.l_Data[i]._Index == index)
            {
                return new PlaneCustom_Data(_SOPlaneCustom_Data.l_Data[i]);
            }
        }

        return new PlaneCustom_Data();
    }

    //SO 사용자정의옵션 커스텀 수치
    public PlaneCustomStatus_Data SetPlaneCustomStatusData(int index)
    {
        // Status rows match on _Index, and a miss gives a default object.
        for (int i = 0; i < _SOPlaneCustomStatus_Data.l_Data.Count; i++)
        {
            if (_SOPlaneCustomStatus_Data.l_Data[i]._Index == index)
            {
                return new PlaneCustomStatus_Data(_SOPlaneCustomStatus_Data.l_Data[i]);
            }
        }

        return new PlaneCustomStatus_Data();
    }

    public List<EnemyPlaneCustomCategory_Data> SetEnemyPlaneCustomCategoryData(int itemType)
    {
        // Groups are keyed by the _ItemType of their first entry, and the matching group list is
        // returned by reference, not copied.
        for (int i = 0; i < _SOEnemyPlaneCustomCategory_Data.l_Data.Count; i++)
        {
            if (_SOEnemyPlaneCustomCategory_Data.l_Data[i].l_SortByType[0]._ItemType == itemType)
            {
                return _SOEnemyPlaneCustomCategory_Data.l_Data[i].l_SortByType;
            }
        }

        return new List<EnemyPlaneCustomCategory_Data>();
    }

    public EnemyPlaneCustomCategory_Data SetEnemyPlaneCustomCategoryData(int itemType, int categoryType)
    {
        // Two-step lookup: first find an item-type group as above, then the entry with the wanted
        // _CategoryType inside it, and wrap only that entry in a new object. Because the return
        // sits inside the inner loop, a group without the category lets the search continue to
        // later groups of the same item type.
        for (int i = 0; i < _SOEnemyPlaneCustomCategory_Data.l_Data.Count; i++)
        {
            if (_SOEnemyPlaneCustomCategory_Data.l_Data[i].l_SortByType[0]._ItemType == itemType)
            {
                for (int j = 0; j < _SOEnemyPlaneCustomCategory_Data.l_Data[i].l_SortByType.Count; j++)
                {
                    if (_SOEnemyPlaneCustomCategory_Data.l_Data[i].l_SortByType[j]._CategoryType == categoryType)
                    {
                        return new EnemyPlaneCustomCategory_Data(_SOEnemyPlaneCustomCategory_Data.l_Data[i].l_SortByType[j]);
                    }
                }
            }
        }

        return new EnemyPlaneCustomCategory_Data();
    }

    public EnemyPlaneCustom_Data SetEnemyPlaneCustomData(int index)
    {
        // Enemy custom rows match on _Index, and a miss gives a default object.
        for (int i = 0; i < _SOEnemyPlaneCustom_Data.l_Data.Count; i++)
        {
            if (_SOEnemyPlaneCustom_Data.l_Data[i]._Index == index)
            {
                return new EnemyPlaneCustom_Data(_SOEnemyPlaneCustom_Data.l_Data[i]);
            }
        }

        return new EnemyPlaneCustom_Data();
    }

    //SO 보스데이터 가져오기
    public BossEncounter_Data SetBossEncounterData()
    {
        // Draws a percentage in [0, 100] and walks the cumulative _CounterRate values, returning
        // the first boss whose running sum exceeds the draw. Example: rates 50, 30 and 20 with a
        // draw of 65 give sums of 50 and then 80, so the second boss is returned. If the rates add
        // up to no more than the draw, a default BossEncounter_Data is returned.
        float tAllValue = UnityEngine.Random.Range(0f, 100f);
        float tAllSpawn = 0;

        for (int i = 0; i < _SOBossEncounter_Data.l_Data.Count; i++)
        {
            tAllSpawn += _SOBossEncounter_Data.l_Data[i]._CounterRate;

            if (tAllValue < tAllSpawn)
            {
                return new BossEncounter_Data(_SOBossEncounter_Data.l_Data[i]);
            }
        }

        return new BossEncounter_Data();
    }

    public BossEncounter_Data SetBossEncounterData(int index)
    {
        // Lookup by boss _Num, with no random draw.
        for (int i = 0; i < _SOBossEncounter_Data.l_Data.Count; i++)
        {
            if (index == _SOBossEncounter_Data.l_Data[i]._Num)
            {
                return new BossEncounter_Data(_SOBossEncounter_Data.l_Data[i]);
            }
        }

        return new BossEncounter_Data();
    }

    //SO 훈장제작 데이터 가져오기
    public MedalCraft_Data SetMedalCraftData(int craftCount)
    {
        // craftCount is used directly as a list position rather than matched against a field;
        // positions at or past Count give a default MedalCraft_Data.
        int tInt = craftCount;

        if (_SOMedalCraft_Data.l_Data.Count > tInt)
        {
            return new MedalCraft_Data(_SOMedalCraft_Data.l_Data[tInt]);
        }

        return new MedalCraft_Data();
    }

    //SO 전선효과 데이터 가져오기
    public BattleFrontBonus_Data SetBattleFrontBonusData(int index)
    {
        // Effects are matched on _EffectIndex.
        for (int i = 0; i < _SOBattleFrontBonus_Data.l_Data.Count; i++)
        {
            if (index == _SOBattleFrontBonus_Data.l_Data[i]._EffectIndex)
            {
                return new BattleFrontBonus_Data(_SOBattleFrontBonus_Data.l_Data[i]);
            }
        }

        return new BattleFrontBonus_Data();
    }

    //SO 전선국가 데이터 가져오기
    public BattleFrontNation_Data SetBattleFrontNationData(int index)
    {
        // Nations are matched on _NationIndex.
        for (int i = 0; i < _SOBattleFrontNation_Data.l_Data.Count; i++)
        {
            if (index == _SOBattleFrontNation_Data.l_Data[i]._NationIndex)
            {
                return new BattleFrontNation_Data(_SOBattleFrontNation_Data.l_Data[i]);
            }
        }

        return new BattleFrontNation_Data();
    }

    //SO 전선회수별  데이터 가져오기
    public BattleFrontCategory_Data SetBattleFrontCategoryData(int index)
    {
        // Categories are matched on _BonusCategory.
        for (int i = 0; i < _SOBattleFrontCategory_Data.l_Data.Count; i++)
        {
            if (index == _SOBattleFrontCategory_Data.l_Data[i]._BonusCategory)
            {
                return new BattleFrontCategory_Data(_SOBattleFrontCategory_Data.l_Data[i]);
            }
        }

        return new BattleFrontCategory_Data();
    }

    //SO 전선수수께끼 데이터 가져오기
    public BattleFrontWenigma_Data SetBattleFrontWenigmaData(int index)
    {
        // Rows are matched on _Num.
        for (int i = 0; i < _SOBattleFrontWenigma_Data.l_Data.Count; i++)
        {
            if (index == _SOBattleFrontWenigma_Data.l_Data[i]._Num)
            {
                return new BattleFrontWenigma_Data(_SOBattleFrontWenigma_Data.l_Data[i]);
            }
        }

        return new BattleFrontWenigma_Data();
    }

    //보급 이벤트 데이터 불러오기
    public SupplyScript_Data SetSupplyScriptData()
    {
        // Uniform pick of one supply script; as in SetEnemyPlaneBuffData, the int overload of
        // Range keeps the index below Count.
        return new SupplyScript_Data(_SOSupplyScript_Data.l_Data[UnityEngine.Random.Range(0, _SOSupplyScript_Data.l_Data.Count)]);
    }

    //SO Return
    public int SetRewardReturnData(int type, int value)
    {
        // type selects a formula that overwrites value. The exceptions are type 3, which scales
        // the passed-in value, and unlisted types, which return value unchanged.
        switch (type)
        {
            case 0://StageFame
                // Stage fame is the ceiling of factor × stage number; for example, factor 1.5 at
                // stage 7 gives 10.5, which rounds up to 11.
                value = Mathf.CeilToInt(_LocalGame_Data._Return_Data._StageFameFactor * _LocalGame_Data._StageNum);
                break;

            case 1://Fame
                float tTierValue01, tTierValue02;
                tTierValue01 = tTierValue02 = 0;

                // Sums the current tier of each bomber slot whose CheckBody() is true, then
                // weights the sum by the bomber tier factor; fighters follow the same pattern with
                // their own factor.
                for (int i = 0; i < _LocalGame_Data.a_BomberSlot.Length; i++)
                {
                    if (_LocalGame_Data.a_BomberSlot[i]._Air_Method.CheckBody())
                        tTierValue01 += _LocalGame_Data.a_BomberSlot[i]._CurrentTier_Data._Tier;
                }
                tTierValue01 *= _LocalGame_Data._Return_Data._BomberTierFameFactor;

                for (int i = 0; i < _LocalGame_Data.a_FighterSlot.Length; i++)
                {
                    if (_LocalGame_Data.a_FighterSlot[i]._Air_Method.CheckBody())
                        tTierValue02 += _LocalGame_Data.a_FighterSlot[i]._CurrentTier_Data._Tier;
                }
                tTierValue02 *= _LocalGame_Data._Return_Data._FighterTierFameFactor;

                // The two weighted sums are added, multiplied by the stage number and rounded up.
                // Example: bomber tiers 2 + 3 with factor 0.5 give 2.5, and fighter tier 4 with
                // factor 1 gives 4, so stage 10 yields 65.
                value = Mathf.CeilToInt((tTierValue01 + tTierValue02) * _LocalGame_Data._StageNum);
                break;

            case 2://PlaneCount
                // Counts the occupied slots across both arrays; the result is that count times
                // _AddPlaneFameFactor, rounded up.
                int tCount = 0;
                for (int i = 0; i < _LocalGame_Data.a_BomberSlot.Length; i++)
                {
                    if (_LocalGame_Data.a_BomberSlot[i]._Air_Method.CheckBody())
                        tCount++;
                }
                for (int i = 0; i < _LocalGame_Data.a_FighterSlot.Length; i++)
                {
                    if (_LocalGame_Data.a_FighterSlot[i]._Air_Method.CheckBody())
                        tCount++;
                }

                value = Mathf.CeilToInt(_LocalGame_Data._Return_Data._AddPlaneFameFactor * tCount);
                break;
            case 3:
                // Builds a percentage from 10 per return bonus stack, plus
                // ResultDiplomacyBonus(201), plus MedalBuffControl(1102), then scales value by it.
                // Example: value 200 with 2 stacks (20), a diplomacy bonus of 5 and a medal buff
                // of 0 gives 25 percent, which yields 50.
                float tFactor = 0;

                tFactor += _LocalGame_Data._ReturnBonusStack * 10f;
                tFactor += _LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(201);
                tFactor += _LocalGame_Data.MedalBuffControl(1102);
                value = Mathf.CeilToInt(value * tFactor * 0.01f);

                break;
        }

        return value;
    }

    public List<HistoricalModePilotName_Data> SetHistoricalModePilotNameData(string nationType)
    {
        // Pilot-name groups are keyed by the _NationType of their first entry, and the stored list
        // is returned by reference.
        for (int i = 0; i < _SOHistoricalModePilotName_Data.l_Data.Count; i++)
        {
            if (_SOHistoricalModePilotName_Data.l_Data[i].l_SortByNationType[0]._NationType == nationType)
            {
                return _SOHistoricalModePilotName_Data.l_Data[i].l_SortByNationType;
            }
        }

        return new List<HistoricalModePilotName_Data>();
    }

    public HistoricalModeLevel_Data SetHistoricalModeLevelData(int stageNum)
    {
        // Historical stages match on the exact _StageNum, with no wrap-around as in SetLevelData.
        for (int i = 0; i < _SOHistoricalModeLevel_Data.l_Data.Count; i++)
        {
            if (_SOHistoricalModeLevel_Data.l_Data[i]._StageNum == stageNum)
            {
                return new HistoricalModeLevel_Data(_SOHistoricalModeLevel_Data.l_Data[i]);
            }
        }

        return new HistoricalModeLevel_Data();
    }

    public List<HistoricalModeLevelBalance_Data> SetHistoricalModeLevelBalanceData(int stageNum)
    {
        // Balance groups are keyed by the _EventNum of their first entry, compared against
        // stageNum, and the stored list itself is returned.
        for (int i = 0; i < _SOHistoricalModeLevelBalance_Data.l_Data.Count; i++)
        {
            if (_SOHistoricalModeLevelBalance_Data.l_Data[i].l_SortByStage[0]._EventNum == stageNum)
            {
                return _SOHistoricalModeLevelBalance_Data.l_Data[i].l_SortByStage;
            }
        }

        return new List<HistoricalModeLevelBalance_Data>();
    }

    public HistoricalModeInfo_Data SetHistoricalModeInfoData(int stageNum)
    {
        for (int i = 0; i < _SOHistoricalModeInfo_Data.l_Data.Count; i++)
        {
            // Info rows match _EventNum against stageNum.
            if (_SOHistoricalModeInfo_Data.l_Data[i]._EventNum == stageNum)
            {
                return new HistoricalModeInfo_Data(_SOHistoricalModeInfo_Data.l_Data[i]);
            }
        }

        return new HistoricalModeInfo_Data();
    }

    public List<HistoricalModeReward_Data> SetHistoricalModeRewardData(string rewardType)
    {
        for (int i = 0; i < _SOHistoricalModeReward_Data.l_Data.Count; i++)
        {
            // Reward groups are keyed by the _RewardType string of their first entry, and the
            // stored list is returned by reference.
            if (_SOHistoricalModeReward_Data.l_Data[i].l_SortByRewardType[0]._RewardType == rewardType)
            {
                return _SOHistoricalModeReward_Data.l_Data[i].l_SortByRewardType;
            }
        }

        return new List<HistoricalModeReward_Data>();
    }

    public Plane_Data SetHM_PlaneData(int type, int index, int waveCount)
    {
        // Index 0 gives an empty Plane_Data, as in SetPlaneData.
        if (index == 0)
            return new Plane_Data();

        SOPlane_Data tPlaneData = null;

        // Codes 2 and 4 read the historical enemy table; 0, 1 and any other code read the
        // historical user table.
        switch (type)
        {
            default: tPlaneData = HMUF_SOPlane_Data; break;
            case 1: tPlaneData = HMUF_SOPlane_Data; break;
            case 0: tPlaneData = HMUF_SOPlane_Data; break;
            case 2: tPlaneData = HMEF_SOPlane_Data; break;
            case 4: tPlaneData = HMEF_SOPlane_Data; break;
        }

        for (int i = 0; i < tPlaneData.l_Data.Count; i++)
        {
            if (index == tPlaneData.l_Data[i]._Index)
            {
                Plane_Data tPlane_Data = new Plane_Data(tPlaneData.l_Data[i]);

                // Enemy fighters (2) and aces (4) take health and damage from entry waveCount of
                // _LocalGame_Data.l_HistoricalModeLevelBalance_Data, so waveCount must be a valid
                // position in that list. Other types keep the table values.
                switch (type)
                {
                    case 2:
                        tPlane_Data._Health = _Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCount]._EnemyHPDefault;
                        tPlane_Data._Atk_Damage01 = _Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCount]._EnemyDamageDefault;
                        break;
                    case 4:
                        tPlane_Data._Health = _Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCount]._AceHPDefault;
                        tPlane_Data._Atk_Damage01 = _Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCount]._AceDamageDefault;
                        break;
                }

                return tPlane_Data;
            }
        }

        return new Plane_Data();
    }

    public HistoricalModeExp_Data SetHistoricalModeExpData(int level)
    {
        // Exact match on _PilotLevel; a level with no row gives a default HistoricalModeExp_Data.
        for (int i = 0; i< _SOHistoricalModeExp_Data.l_Data.Count;i++)
        {
            if (_SOHistoricalModeExp_Data.l_Data[i]._PilotLevel == level)
            {
                return new HistoricalModeExp_Data(_SOHistoricalModeExp_Data.l_Data[i]);
            }
        }

        return new HistoricalModeExp_Data();
    }

    //게임 데이터 불러오기
    public string GetLastSaveFileName()
    {
        //최초 SaveData를 구분하기 위해 백업표시
        if (ES2.Exists("Beyond Tail"))
        {
            // A save stored under the name Beyond Tail is renamed to BT_SGD, so the rest of this
            // method only deals with the *_BT_SGD names.
            ES2.Rename("Beyond Tail", "BT_SGD");
        }

        //C_BT_SGD은 하던 게임을 이어서 할 수 있도록 연산 도중 백업
        FileInfo tFileInfo = new FileInfo(Application.persistentDataPath + "/C_BT_SGD");
        // Candidates are checked in priority order: C_BT_SGD, then E_BT_SGD, then the newer of
        // BT_SGD and B_BT_SGD. A file counts only if it exists and is longer than 3000 bytes;
        // smaller files are ignored.
        if (tFileInfo.Exists && tFileInfo.Length > 3000)
        {
            // When C_BT_SGD qualifies, the other copies are deleted and it becomes BT_SGD, so the
            // next launch finds a single current file.
            if (ES2.Exists("E_BT_SGD"))
                ES2.Delete("E_BT_SGD");
            if (ES2.Exists("BT_SGD"))
                ES2.Delete("BT_SGD");
            if (ES2.Exists("B_BT_SGD"))
                ES2.Delete("B_BT_SGD");

            ES2.Rename("C_BT_SGD", "BT_SGD"); return "BT_SGD";
        }

        //E_BT_SGD는 버그로 인한 게임 종료 시 생성. (File to File)
        tFileInfo = new FileInfo(Application.persistentDataPath + "/E_BT_SGD");
        if (tFileInfo.Exists && tFileInfo.Length > 3000)
        {
            // E_BT_SGD is the file EmergencySave writes; when it qualifies, it replaces BT_SGD and
            // B_BT_SGD in the same way.
            if (ES2.Exists("BT_SGD"))
                ES2.Delete("BT_SGD");
            if (ES2.Exists("B_BT_SGD"))
                ES2.Delete("B_BT_SGD");

            ES2.Rename("E_BT_SGD", "BT_SGD"); return "BT_SGD";
        }

        //BT_SGD 현재 게임 정보
        DateTime tDateTime = new DateTime();
        // tDateTime keeps DateTime's default of 0 ticks unless BT_SGD qualifies, so a qualifying
        // B_BT_SGD wins whenever BT_SGD does not.
        string tFileName = string.Empty;
        tFileInfo = new FileInfo(Application.persistentDataPath + "/BT_SGD");
        if (tFileInfo.Exists && tFileInfo.Length > 3000)
        {
            tFileName = "BT_SGD";
            tDateTime = tFileInfo.LastWriteTime;
        }

        //B_BT_SGD 게임 백업 정보
        tFileInfo = new FileInfo(Application.persistentDataPath + "/B_BT_SGD");
        if (tFileInfo.Exists && tFileInfo.Length > 3000)
        {
            // The backup is chosen only when it was written strictly later than BT_SGD; equal
            // times keep BT_SGD.
            if (tFileInfo.LastWriteTime.Ticks > tDateTime.Ticks)
                tFileName = "B_BT_SGD";
        }

        // Empty when no candidate qualified, which the loaders treat as having no save file to
        // read.
        return tFileName;
    }

    public bool IsLoadEnd()
    {
        return _IsLoadEnd;
    }

    void LoadGameData()
    {
        // With _IsReset set, the current _LocalGame_Data is reset and no save file is read.
        if (_IsReset)
        {
            _LocalGame_Data.ResetLocalGame_Data();
            return;
        }

        // Picking the name can also rename or delete save files (see GetLastSaveFileName) before
        // anything is read.
        string FileName = GetLastSaveFileName();
        SaveGame_Data tSaveDataFile = new SaveGame_Data();

        // With no name, the newly constructed SaveGame_Data is kept, and its _Version decides the
        // branch below.
        if (!FileName.Equals(string.Empty))
            tSaveDataFile = ES2.Load<SaveGame_Data>(FileName);

        // A new LocalGame_Data replaces whatever instance the field held, so anything set on the
        // old one before this point is discarded.
        _LocalGame_Data = new LocalGame_Data();

        if (tSaveDataFile == null)
        {
            _LocalGame_Data.ResetLocalGame_Data();
            _IsLoadEnd = true;
            return;
        }

        // Only saves with a positive _Version are applied; anything else starts from reset data.
        if (tSaveDataFile._Version > 0)
        {
            _LocalGame_Data.LoadGameData(tSaveDataFile);
        }
        else
        {
            _LocalGame_Data.ResetLocalGame_Data();
        }

        // Setting this lets Update and OnApplicationFocus begin running.
        _IsLoadEnd = true;
    }

    //저장 파일 다시 불러오기
    public void LoadEmergencyData()
    {
        // Uses the same file choice and version rule as LoadGameData, but loads into the existing
        // _LocalGame_Data instance instead of a new one, so references that other objects hold to
        // it stay valid.
        string FileName = GetLastSaveFileName();
        SaveGame_Data tSaveDataFile = new SaveGame_Data();

        if (!FileName.Equals(string.Empty))
            tSaveDataFile = ES2.Load<SaveGame_Data>(FileName);

        if (tSaveDataFile == null)
        {
            _LocalGame_Data.ResetLocalGame_Data();
            return;
        }

        if (tSaveDataFile._Version > 0)
        {
            _LocalGame_Data.LoadGameData(tSaveDataFile);
        }
        else
        {
            _LocalGame_Data.ResetLocalGame_Data();
        }

        _IsLoadEnd = true;
    }

    public bool IsSaving()
    {
        // True from a SaveGameData call until SaveSequence picks up the request, not for the
        // duration of the write itself.
        return _SaveGameStart;
    }

    public void SaveGameData()
    {
        // Only raises a flag; the write happens in SaveSequence at the end of a frame, so several
        // calls in one frame produce one save.
        _SaveGameStart = true;
    }

    IEnumerator SaveSequence()
    {
        // Runs for the object's lifetime, checking once per frame after rendering.
        float backupInterval = 30f;
        float backupTime = 0f;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            // An explicit request takes priority over the timed backup and writes BT_SGD. The save
            // then deletes E_BT_SGD, so an older emergency copy is not promoted over it on the
            // next start.
            if (_SaveGameStart)
            {
                _SaveGameStart = false;
                ES2.Save<SaveGame_Data>(_LocalGame_Data.SaveGameData(), "BT_SGD", new ES2Settings(ES2Settings.SaveLocation.File));
                if (ES2.Exists("E_BT_SGD"))
                    ES2.Delete("E_BT_SGD");
                // Waits half a second of unscaled time after each write before checking again;
                // requests made during that wait are saved afterward.
                yield return new WaitForSecondsRealtime(0.5f);
            }
            else if (_IsGameScene && backupTime <= Time.time - backupInterval)
            {
                // While a game scene is active, a backup to B_BT_SGD is written whenever at least
                // 30 seconds of Time.time have passed since the last one. backupTime starts at 0,
                // so the first backup comes once Time.time reaches 30. Time.time follows the time
                // scale, so the interval stretches when the game is slowed or paused.
                backupTime = Time.time;
                ES2.Save<SaveGame_Data>(_LocalGame_Data.SaveGameData(), "B_BT_SGD", new ES2Settings(ES2Settings.SaveLocation.File));
                if (ES2.Exists("E_BT_SGD"))
                    ES2.Delete("E_BT_SGD");
                yield return new WaitForSecondsRealtime(0.5f);
            }
        }
    }

    //긴급 백업
    public void EmergencySave()
    {
        // Writes E_BT_SGD immediately, outside SaveSequence, and cancels any pending regular save.
        // GetLastSaveFileName promotes this file on the next load unless C_BT_SGD qualifies first.
        ES2.Save<SaveGame_Data>(_LocalGame_Data.SaveGameData(), "E_BT_SGD", new ES2Settings(ES2Settings.SaveLocation.File));
        _SaveGameStart = false;
    }
    
    void Awake()
    {
        // Initialization runs in Awake, so the tables and save data are ready before the Start
        // methods of objects in the same scene run.
        Init();
    }

    void Start()
    {
    }

    //초기화
    void Init()
    {
        // The first instance becomes the singleton. It loads the tables before the save data, so
        // the lookup methods already have their tables by then, starts SaveSequence and survives
        // scene loads. Any later instance, such as one placed in a scene that is loaded again,
        // destroys its own GameObject.
        if (_Load_Manager == null)
        {
            _Load_Manager = this;
            _ThisT = this.transform;

            LoadSOData();
            LoadGameData();

            StartCoroutine(SaveSequence());
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    public void IsSceneChangeCheck()
    {
        // Clears the scene-change flag so that Update starts comparing build indices again; until
        // this is called, _IsSceneChange stays true and is passed as true to SetNormalGame and
        // SetHistoricalGame every frame.
        _IsSceneChange = false;
    }

    void Update()
    {
        // Nothing runs until save data has been applied.
        if (!IsLoadEnd())
            return;

        if (!_IsSceneChange)
        {
            // Detects a change by build index. Example: after moving from index 0 to index 2, the
            // flag turns true and _IsGameScene is recomputed from the new active scene.
            int tInt = SceneManager.GetActiveScene().buildIndex;
            _IsSceneChange = !_LastSceneNum.Equals(tInt);
            _LastSceneNum = tInt;

            if (_IsSceneChange)
            {
                _IsGameScene = IsNormalModeScene() || IsHistoricalModeScene();
            }
        }

        // Normal-mode updates run only while a Game_Manager instance exists, passing the current
        // scene-change flag each frame and checking focus time.
        if (Game_Manager._Game_Manager != null)
        {
            _LocalGame_Data.SetNormalGame(_IsSceneChange);

            _LocalGame_Data._Date_Data.FocusTimeCheck();
        }

        // Historical-mode updates follow the same rule with HistoricalMode_Manager; both blocks
        // run in the same frame if both managers exist.
        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            _LocalGame_Data.SetHistoricalGame(_IsSceneChange);
        }
    }

    void OnApplicationFocus(bool focusStatus)
    {
        // Focus events are ignored before loading ends or outside a game scene.
        if (!IsLoadEnd())
            return;

        if (!_IsGameScene)
            return;

        if (focusStatus)
        {
            // Regaining focus starts ResumeCheck as a coroutine on this object, while losing focus
            // calls PauseCheck directly.
            StartCoroutine(_LocalGame_Data._Date_Data.ResumeCheck());
        }
        else
        {
            _LocalGame_Data._Date_Data.PauseCheck();
        }
    }
}
