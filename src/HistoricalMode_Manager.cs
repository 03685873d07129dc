/*
 * Runs a historical-mode battle in Unity. Start launches a coroutine that waits for Load_Manager
 * to finish loading, builds the terrain and then the ally, enemy-wave and ace formations, and only
 * then sets the init flag. Update does nothing until that flag is set and the camera and UI
 * managers report ready. After that, each frame it steps the GameControl state machine, adds one
 * energy point per second of game time and refreshes every plane slot. Formations sit in
 * l_LegionList by index: 1 is the ally flight, 2 the enemy wave and 4 the ace, while 0 and 3 stay
 * empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class LegionList
{
    public List<int> l_LegionNum; // 進行波數中，決定是否啟動本編隊顯示
    public bool _IsActive; // 算法啟動觸發
    public Transform _GuideT;

    public List<Air_Method> l_Data;

    public LegionList()
    {
        l_LegionNum = new List<int>();
        _IsActive = false;
        l_Data = new List<Air_Method>();
    }
}

public class HistoricalMode_Manager : MonoBehaviour
{
    /// <summary>
    /// Assigned inside InitStatus, not Awake, so other scripts see null here until this object's
    /// Start coroutine has run.
    /// </summary>
    public static HistoricalMode_Manager _HistoricalMode_Manager;
    private bool _IsGameEnd; // 遊戲是否結束
    public Transform _ThisT;
    private bool _InitStatusEnd;
    public Transform _GroundT;
    public Color _FogColor;

    public Vector3 _WarArea = new Vector3(200, 0, 250); // 作戰範圍
    public Vector3 _AllyFighterNormalPos = Vector3.zero; // 我軍編隊中心座位
    public Vector3 _EnemyFighterNormalPos = Vector3.zero; // 敵軍編隊中心座標
    public List<LegionList> l_LegionList; // 戰鬥編隊清單
    public List<PlaneSlot> l_PlaneSlot = new List<PlaneSlot>();//實驗船槽狀態
    public List<PlaneStatus> l_PlaneStatus;
    public float _SafeDistance;
    public GameStatus _GameStatus;
    public int _WaveCount;
    private bool _GameControlCheck;
    public int _TargetOBJCount;

    /// <summary>
    /// Zero means the next eligible wave rolls for an ace. Otherwise it counts waves left before
    /// another roll, and it only counts down while the current ace is dead.
    /// </summary>
    private int _AceRefreshCount;

    private Transform _FirstEncountCamT;
    private List<HistoricalModePilotName_Data> l_Name = new List<HistoricalModePilotName_Data>();
    private List<int> l_PilotIconNum = new List<int>();

    /// <summary>
    /// Game time at or after which the next energy point is added.
    /// </summary>
    private float _BonusTime = 1;

    // 遊戲是否結束
    public bool IsGameEnd()
    {
        return _IsGameEnd;
    }

    // 是否暫停
    public bool IsGameStop()
    {
        return Time.timeScale == 0;
    }

    // 遊戲繼續
    public void GamePlay()
    {
        Time.timeScale = 1;
    }

    // 遊戲暫停
    public void GameStop()
    {
        Time.timeScale = 0;
    }

    void Start()
    {
        StartCoroutine(InitStatus());
    }

    public bool IsInitStatusEnd()
    {
        return _InitStatusEnd;
    }

    // 等待其他Manager載入結束，才開始初始化數值
    private IEnumerator InitStatus()
    {
        // The singleton and cached transform are set before the wait loop, so they are usable even
        // while loading is still pending.
        _HistoricalMode_Manager = this;
        _ThisT = transform;

        while (true)
        {
            // Polls once per frame end until the loader exists and reports its load finished.
            yield return new WaitForEndOfFrame();

            if (Load_Manager._Load_Manager == null || !Load_Manager._Load_Manager.IsLoadEnd())
            {
                continue;
            }

            break;
        }

        GroundSetting();
        // Realtime waits keep setup moving even if Time.timeScale is 0 from GameStop.
        yield return new WaitForSecondsRealtime(0.5F);

        LevelSetting();
        yield return new WaitForSecondsRealtime(0.5F);

        _GameStatus = GameStatus.S_Wate;

        _InitStatusEnd = true;
    }

    // 其他管理器是否已初始化
    private bool ManagerInitCheck()
    {
        if (Camera_Manager._Camera_Manager == null || !Camera_Manager._Camera_Manager.IsInitStatusEnd())
        {
            return false;
        }

        if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager == null || !UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.IsInitStatusEnd())
        {
            return false;
        }

        return true;
    }

    void Update()
    {
        if (!IsInitStatusEnd())
        {
            return;
        }

        if (!ManagerInitCheck())
        {
            return;
        }

        GameControl();

        BonusEnergy();

        for (int A = 0; A < l_PlaneSlot.Count; A++)
        {
            l_PlaneSlot[A].Refresh(); // 重新整理 戰機船槽
        }
    }

    // 增加遊戲中所顯示體力
    private void BonusEnergy()
    {
        // Time.time is scaled time, so no energy accrues while paused. A long frame still gives
        // only one point, because the next time is set from now, e.g. a 2.5 s stall at 10.0 adds 1
        // and schedules 13.5.
        if (_BonusTime < Time.time)
        {
            _BonusTime = Time.time + 1;

            Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeMD.Plus(1);
        }
    }

    /// <summary>
    /// 下一個飛機列表 傳進來的參數 值要1或從0開始
    /// </summary>
    public Transform NextPlane(Transform planeT)
    {
        // Null gives the first ally plane, which requires the ally formation to hold at least one
        // plane.
        if (planeT == null)
        {
            return l_LegionList[1].l_Data[0]._ThisT; // 找飛機列表1包含的飛機 ex:列表1塞了数值,取得列表的值"兩架飛機"
        }

        // Dead planes are skipped while searching. If planeT is dead or not found, the index stays
        // 0 and the first ally plane is returned.
        int nowIconNum = 0;
        for (int A = 0; A < l_LegionList[1].l_Data.Count; A++)
        {
            if (l_LegionList[1].l_Data[A]._PlaneStatus.CheckHealth() == 0)
            {
                continue;
            }

            if (l_LegionList[1].l_Data[A]._ThisT == planeT)
            {
                nowIconNum = A + 1;
                break;
            }
        }

        // Cycles through the list, e.g. with 3 planes and planeT at index 2 the index becomes 3,
        // equals Count and wraps to 0. The plane at the new index has its health left unchecked.
        if (nowIconNum == l_LegionList[1].l_Data.Count)
        {
            nowIconNum = 0;
        }

        return l_LegionList[1].l_Data[nowIconNum]._ThisT;
    }
    //傳物件值 指向飛機
    public Transform SelectPlane(Air_Method data)
    {
        // A dead plane yields null. A live plane that is not in the ally list leaves the index at
        // 0, so the first ally plane is returned.
        if (data._PlaneStatus.CheckHealth() == 0)
        {
            return null;
        }

        int nowIconNum = 0;
        for (int A = 0; A < l_LegionList[1].l_Data.Count; A++)//遍歷搜尋該物件
        {
            if (l_LegionList[1].l_Data[A] == data)
            {
                nowIconNum = A;//找出目前所選飛機
                break;
            }
        }

        return l_LegionList[1].l_Data[nowIconNum]._ThisT;// 確認目前所選飛機存在後 指向目前飛機
    }

    // 傳飛機號碼 指向飛機 
    public Transform SelectPlane(int planeNum)
    {
        // planeNum must be a valid index into the ally formation. Dead planes give null.
        if (l_LegionList[1].l_Data[planeNum]._PlaneStatus.CheckHealth() == 0)
        {
            return null;
        }
        return l_LegionList[1].l_Data[planeNum]._ThisT;//指向該號碼飛機
    }

    // 地面設置
    private void GroundSetting()
    {
        // Builds an empty root at the origin, instantiates the level's terrain prefab under it and
        // aligns the terrain to it. It then reads the fog colour from the child
        // "Skyball_WithoutCap", which must exist with a MeshRenderer.
        Transform rootT = new GameObject().transform;
        rootT.name = "GroundRoot";
        rootT.position = Vector3.zero;
        rootT.rotation = Quaternion.identity;

        string index = Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeLevel_Data._GroundResourceIndex;

        GameObject groundOBJ = Instantiate(Load_Manager._Load_Manager.SelectOBJ(ResourceType.Terrain, index));
        Transform[] allChildrenT = groundOBJ.GetComponentsInChildren<Transform>();
        foreach (Transform allChildT in allChildrenT)
        {
            // Only children named exactly "default" are moved to layer 16.
            if (allChildT.name.Equals("default"))
            {
                allChildT.gameObject.layer = 16;
            }
        }
        _GroundT = groundOBJ.transform;
        _GroundT.parent = rootT;
        _GroundT.position = rootT.position;
        _GroundT.rotation = rootT.rotation;

        // 霧氣顏色
        _FogColor = _GroundT.FindChild("Skyball_WithoutCap").GetComponent<MeshRenderer>().material.GetColor("_FogColor");
    }

    // 查詢此編隊是否有王牌檢查
    public bool IsActiveAcePromotion(int planeNum)
    {
        // The result is true whenever any slot has _IsAce set. planeNum must still be a valid slot
        // index, because that slot is read first.
        if (HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum]._IsAce)
        {
            return true;
        }

        for (int A = 0; A < l_PlaneSlot.Count; A++)
        {
            if (l_PlaneSlot[A]._IsAce)
            {
                return true;
            }
        }
        return false;
    }

    //取得隨機名字
    public string GetName()
    {
        // Names for the level's nation are loaded once, on first use.
        if (l_Name.Count == 0)
        {
            l_Name = Load_Manager._Load_Manager.SetHistoricalModePilotNameData(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeLevel_Data._Nation);
        }

        // Collects indices of names that no plane slot currently uses as _PilotName.
        List<int> listOutNum = new List<int>();
        for (int A = 0; A < l_Name.Count; A++)
        {
            bool isOut = false;
            for (int B = 0; B < l_PlaneSlot.Count; B++)
            {
                if (l_Name[A]._NameIndex.Equals(l_PlaneSlot[B]._PilotName))
                {
                    isOut = true;
                    break;
                }
            }
            if (!isOut)
            {
                listOutNum.Add(A);
            }
        }

        // At least one unused name must remain. Random.Range over ints excludes the upper bound,
        // so every free index can be picked.
        return l_Name[listOutNum[Random.Range(0, listOutNum.Count)]]._NameIndex;
    }

    // 取得隨機飛行員頭像
    public int GetPilotIconNum()
    {
        // Caches the indices of atlas sprites whose name before the first '_' equals the nation.
        // If none match, the cache stays empty and the atlas is searched again on every call.
        if (l_PilotIconNum.Count == 0)
        {
            UIAtlas Atlas_Pilot = Resources.Load("UI/Atlas_Pilot", typeof(UIAtlas)) as UIAtlas;
            string nation = Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeLevel_Data._Nation;

            for (int A = 0; A < Atlas_Pilot.spriteList.Count; A++)
            {
                if (Atlas_Pilot.spriteList[A].name.Split('_')[0].Equals(nation))
                {
                    l_PilotIconNum.Add(A);
                }
            }
        }

        if (l_PilotIconNum.Count > 0)
        {
            return l_PilotIconNum[Random.Range(0, l_PilotIconNum.Count)];
        }

        // With no matching sprite, index 0 is returned.
        return 0;
    }

    private void LevelSetting()
    {
        #region 生產Legion
        // Four shared statuses from balance row 0: [0] user plane, [1] user ace, [2] wave enemy,
        // [3] enemy ace. RefreshWavePlane later reloads [2] and [3] for each wave.
        l_PlaneStatus = new List<PlaneStatus>();
        l_PlaneStatus.Add(new PlaneStatus(Load_Manager._Load_Manager.SetHM_PlaneData(1, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._UserPlaneIndex, _WaveCount)));
        l_PlaneStatus.Add(new PlaneStatus(Load_Manager._Load_Manager.SetHM_PlaneData(1, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._UserAceIndex, _WaveCount)));
        l_PlaneStatus.Add(new PlaneStatus(Load_Manager._Load_Manager.SetHM_PlaneData(1, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._WaveEnemyIndex, _WaveCount)));
        l_PlaneStatus.Add(new PlaneStatus(Load_Manager._Load_Manager.SetHM_PlaneData(1, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._AceIndex, _WaveCount)));

        // Two empty entries, so the ally formation built next lands at index 1. CreateWaveSetting
        // always fills the last entry.
        l_LegionList = new List<LegionList>();
        l_LegionList.Add(new LegionList());
        l_LegionList.Add(new LegionList());

        Transform rootT = new GameObject().GetComponent<Transform>();
        rootT.name = "AllyFighterRoot";
        Vector3 localPos = _AllyFighterNormalPos;
        // The ally guide sits at _AllyFighterNormalPos under the manager and faces +z.
        Transform guideT = new GameObject().GetComponent<Transform>();
        guideT.name = "AllyFighterGuide";
        guideT.parent = _ThisT;
        guideT.localPosition = localPos;
        guideT.rotation = Quaternion.LookRotation(Vector3.forward, Vector3.up);

        // One entry per ally plane resource, each holding the user plane index.
        List<int> legionNumAll = new List<int>();
        legionNumAll.Clear();
        for (int A = 0; A < Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0].l_PlaneResource.Count; A++)
        {
            legionNumAll.Add(Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._UserPlaneIndex);
        }

        List<int> legionNum = new List<int>();
        // Ally formation wave list is {-1}. The enemy formations below use {0}.
        legionNum.Add(-1);
        ResourceFilter_Data resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.HistoricalModeResourceFilter(1, _WaveCount, legionNumAll);
        resourceFilter_Data.l_LegionNum = legionNum;
        resourceFilter_Data.FormationPointSetting(legionNumAll.Count, 250, 100);
        CreateWaveSetting(rootT, guideT, resourceFilter_Data);

        // One PlaneSlot per ally plane resource, given its index.
        for (int A = 0; A < Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0].l_PlaneResource.Count; A++)
        {
            PlaneSlot planeSlot = new PlaneSlot();
            planeSlot.SetData(A);
            l_PlaneSlot.Add(planeSlot);
        }

        // Count - 1 is 1 here, so the ally formation is activated at once.
        WaveActive(l_LegionList.Count - 1, _SafeDistance);//數值給本編隊
        // Index 2, filled by the enemy wave below.
        l_LegionList.Add(new LegionList());

        rootT = new GameObject().GetComponent<Transform>();
        rootT.name = "EnemyWaveRoot";
        localPos = _EnemyFighterNormalPos;
        guideT = new GameObject().GetComponent<Transform>();
        guideT.name = "EnemyWaveGuide";
        guideT.parent = _ThisT;
        guideT.localPosition = localPos;
        // The enemy guide faces -z, toward the allies' default heading. GameControl later
        // repositions it relative to the camera.
        guideT.rotation = Quaternion.LookRotation(Vector3.back, Vector3.up);

        legionNumAll = new List<int>();
        legionNumAll.Clear();
        for (int A = 0; A < Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0].l_EnemyPlaneResource.Count; A++)
        {
            legionNumAll.Add(Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._WaveEnemyIndex);
        }

        legionNum = new List<int>();
        legionNum.Add(0);
        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.HistoricalModeResourceFilter(2, _WaveCount, legionNumAll);
        resourceFilter_Data.l_LegionNum = legionNum;
        resourceFilter_Data.FormationPointSetting(legionNumAll.Count, 625, 100);
        CreateWaveSetting(rootT, guideT, resourceFilter_Data);

        // Adds indices 3 and 4, so the ace is written into index 4 and index 3 stays empty.
        l_LegionList.Add(new LegionList());
        l_LegionList.Add(new LegionList());

        // The ace reuses the first enemy plane's _RootT and the enemy guide, so the enemy wave
        // must hold at least one plane.
        rootT = l_LegionList[2].l_Data[0]._RootT;
        localPos = _EnemyFighterNormalPos;
        guideT = l_LegionList[2]._GuideT;

        legionNumAll = new List<int>();
        legionNumAll.Clear();
        legionNumAll.Add(Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._AceIndex);

        legionNum = new List<int>();
        legionNum.Add(0);
        resourceFilter_Data = new ResourceFilter_Data();
        resourceFilter_Data.HistoricalModeResourceFilter(4, _WaveCount, legionNumAll);
        resourceFilter_Data.l_LegionNum = legionNum;
        resourceFilter_Data.FormationPointSetting(legionNumAll.Count, 625, 100);
        CreateWaveSetting(rootT, guideT, resourceFilter_Data);
        #endregion
    }

    // 建立飛機與飛機路線
    private void CreateWaveSetting(Transform rootT, Transform guideT, ResourceFilter_Data resourceFilter_Data)
    {
        // Fills the last entry of l_LegionList, so callers add the LegionList before calling.
        l_LegionList[l_LegionList.Count - 1].l_LegionNum = resourceFilter_Data.l_LegionNum;
        l_LegionList[l_LegionList.Count - 1]._GuideT = guideT;
        for (int A = 0; A < resourceFilter_Data.l_Plane_Data.Count; A++)
        {
            // Planes spawn 1000 units behind the origin until their own init moves them.
            GameObject planeOBJ = Instantiate(PlaneSet_Manager._PlaneSet_Manager._PlaneRoot, Vector3.back * 1000, Quaternion.identity); // 飛機生成
            planeOBJ.transform.parent = rootT;
            // Only the ally formation, built while the list has two entries, gets "CamTarget".
            // Every later formation gets "Target".
            if (l_LegionList.Count > 2)
            {
                planeOBJ.tag = "Target";
            }
            else
            {
                planeOBJ.tag = "CamTarget";
            }
            Air_Method air_Method = planeOBJ.GetComponent<Air_Method>();
            air_Method.InitData(rootT, guideT, resourceFilter_Data.l_LegionNum, l_LegionList.Count - 1, A, resourceFilter_Data.l_FormationPoint[A]); // 賦予飛機資料
            // Body and data are applied only when a body object exists. The plane is added to the
            // formation either way, and l_FormationPoint needs an entry for each plane.
            if (resourceFilter_Data.l_PlaneOBJ[A] != null)
            {
                air_Method.SetBody(resourceFilter_Data.l_PlaneOBJ[A]);
                air_Method.SetAirMethodData(resourceFilter_Data.l_Plane_Data[A]);
            }

            l_LegionList[l_LegionList.Count - 1].l_Data.Add(air_Method);
        }
    }

    public void WaveObjectiveCheck()//波次確認
    {
        // Decrements but never below zero: from 0, Clamp(-1, 0, 0) stays 0.
        _TargetOBJCount = Mathf.Clamp(_TargetOBJCount - 1, 0, _TargetOBJCount);
    }

    public bool WaveEndCheck() // 波次結束
    {
        // On reaching zero, the enemy wave size is passed to the leaderboard's down-count check.
        bool isEnd = _TargetOBJCount == 0;
        if (isEnd)
        {
            // 擊墜數量上下檢查
            Load_Manager._Load_Manager._LocalGame_Data._LeaderBoardContainer.DownCountCheck(l_LegionList[2].l_Data.Count);
        }
        return isEnd;
    }

    public void SetWaveObjectiveCount(int count)//設定波數
    {
        _TargetOBJCount = count;
    }

    /// <summary>
    /// For enemy flights only, after the unlock check. With the counter at 0 it rolls _AceRate
    /// percent unless WarSituationCheck is true. With the counter above 0 it reuses a live ace, and
    /// each call made while the ace is dead counts down. E.g. a limit of 3 with the ace shot down
    /// gives three calls returning false (3→2→1→0), then a fresh roll.
    /// </summary>
    private bool IsAceReady(int legionNum)
    {
        if (!Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck((int)UnlockNumber.Unlock_AntiAirNum))
        {
            return false;
        }
        if (legionNum != (int)LegionNumber.EnemyFlight)
        {
            return false;
        }
        if (_AceRefreshCount == 0)
        {
            if (Load_Manager._Load_Manager._LocalGame_Data.WarSituationCheck())
            {
                return false;
            }
            if (Random.Range(0, 100) < Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._AceRate)
            {
                // A successful roll arms the counter with _LimitAceRate.
                _AceRefreshCount = Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._LimitAceRate;
                return true;
            }
            return false;
        }
        else
        {
            // Reads the ace formation at index 4, which LevelSetting creates.
            if (l_LegionList[4].l_Data[0]._PlaneStatus.CheckHealth() > 0)
            {
                return true;
            }
            else
            {
                _AceRefreshCount--;
                return false;
            }
        }
    }

    private void WaveActive(int legionNum, float bonusSafeDistance)//波次編隊開啟
    {
        l_LegionList[legionNum]._IsActive = true;

        bool isAceReady = IsAceReady(legionNum);

        // Plane 0 is handled first, so the ace can take its place.
        for (int A = 0; A < l_LegionList[legionNum].l_Data.Count; A++)
        {
            // When an ace is due, the ace plane is refreshed in place of enemy plane 0, which is
            // not refreshed this wave.
            if (A == 0 && isAceReady)
            {
                l_LegionList[4]._IsActive = true;
                RefreshWavePlane(4, A, bonusSafeDistance);
                continue;
            }

            // Ally planes that are dead are not revived once both _StageNum and _WarSituation are
            // above zero.
            if (legionNum < 2 && l_LegionList[legionNum].l_Data[A]._PlaneStatus.CheckHealth() == 0 && Load_Manager._Load_Manager._LocalGame_Data._StageNum > 0 && Load_Manager._Load_Manager._LocalGame_Data._WarSituation > 0)
            {
                continue;
            }

            RefreshWavePlane(legionNum, A, bonusSafeDistance);
        }
        // Only enemy-wave activation advances _WaveCount, so RefreshWavePlane reads the next
        // balance row next time and WinCheck compares against the new count.
        if (legionNum == 2)
        {
            _WaveCount++;
        }
    }

    // 更新HP
    private void RefreshWavePlane(int legionNum, int dataCount, float bonusSafeDistance)
    {
        // && binds before ||, so this is (_WaveCount > 0 && enemy wave) or ace. In the first wave
        // (_WaveCount 0), enemy stats stay as LevelSetting loaded them from row 0, while the ace
        // is always reloaded from row _WaveCount.
        if (_WaveCount > 0 && legionNum == 2 || legionNum == 4)
        {
            if (legionNum == 2)
            {
                // 更新HP
                l_PlaneStatus[2].SetPlaneStatus(Load_Manager._Load_Manager.SetHM_PlaneData(1, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[_WaveCount]._WaveEnemyIndex, _WaveCount));
            }
            if (legionNum == 4)
            {
                // 更新HP
                l_PlaneStatus[3].SetPlaneStatus(Load_Manager._Load_Manager.SetHM_PlaneData(1, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[_WaveCount]._AceIndex, _WaveCount));
            }
            l_LegionList[legionNum].l_Data[dataCount].HistoricalModeRuntimeCustom(_WaveCount);
        }
        // Every activated plane is re-initialised with the safe distance.
        l_LegionList[legionNum].l_Data[dataCount].Init(bonusSafeDistance);
        if (legionNum < 2)
        {
            return;
        }
        // Only enemy formations (index 2 and up) also get Retry.
        l_LegionList[legionNum].l_Data[dataCount].Retry();
    }

    private void WaveDeactive(int legionListNum)
    {
        l_LegionList[legionListNum]._IsActive = false;
        // Formations at index 5 and above are only flagged inactive. Lower ones also send their
        // living planes to retreat.
        if (legionListNum >= 5)
        {
            return;
        }
        RetreatWavePlane(l_LegionList[legionListNum]);
    }

    private void RetreatWavePlane(LegionList legionList)
    {
        for (int A = 0; A < legionList.l_Data.Count; A++)
        {
            // Dead planes are left as they are.
            if (legionList.l_Data[A]._PlaneStatus._Health <= 0)
            {
                continue;
            }
            legionList.l_Data[A].ObjectStatusChange(ObjectStatus.O_Retreat);
        }
    }

    private bool EventFirstEncount()
    {
        bool isOpened = false;
        // Maps the UI opening step to a blocking flag. -2 creates the opening once, -1 keeps
        // waiting, -3 restores the game camera, and -4, 0 or any other value lets the game
        // proceed.
        switch (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.GetOpeningSequence())
        {
            case -4:
                isOpened = false;
                break;
            case -3:
                if (_FirstEncountCamT != null)
                {
                    Camera_Manager._Camera_Manager.ReturnGameCam();
                    Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyFighterNormalPos);
                    _FirstEncountCamT.parent.gameObject.SetActive(false);
                    _FirstEncountCamT = null;
                }
                isOpened = false;
                break;
            case -2:
                // _FirstEncountCamT doubles as the marker that the opening has been created, so
                // later -2 frames skip creation.
                if (_FirstEncountCamT == null)
                {
                    GameObject firstEncountOBJ = Load_Manager._Load_Manager.SelectOBJ(ResourceType.HistoricalModeOpening, Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeLevel_Data._OpeningResource);
                    // The opening scene is placed 1000 forward and 100 up. Its own camera is
                    // disabled, and the game camera is pointed at a new child object that copies
                    // that camera's pose.
                    firstEncountOBJ = Instantiate(firstEncountOBJ, Vector3.forward * 1000 + Vector3.up * 100, Quaternion.identity);
                    _FirstEncountCamT = firstEncountOBJ.transform.FindChild("H_Open_Camera");
                    _FirstEncountCamT.gameObject.SetActive(false);
                    GameObject targetOBJ = new GameObject();
                    targetOBJ.transform.parent = firstEncountOBJ.transform;
                    targetOBJ.transform.position = _FirstEncountCamT.position;
                    targetOBJ.transform.rotation = _FirstEncountCamT.rotation;
                    firstEncountOBJ.SetActive(true);
                    Camera_Manager._Camera_Manager.TargetGameCam(targetOBJ.transform, true);
                }

                isOpened = true;
                break;
            case -1:
                isOpened = true;
                break;
            case 0:
                isOpened = false;
                break;
        }

        return isOpened;
    }

    private bool WinCheck()
    {
        // A win already stored in the container ends the check at once.
        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsWin())
        {
            return true;
        }

        // The game is won when every balance row has been played as a wave, e.g. 3 rows and
        // _WaveCount 3. The result is stored in the container.
        bool isWin = _WaveCount == Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count;
        Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.WinCheck(isWin);

        return isWin;
    }

    private bool LoseCheck()
    {
        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsLose())
        {
            return true;
        }

        // Any ally plane above zero health means the game is not lost. An empty ally list counts
        // as lost.
        for (int A = 0; A < l_LegionList[1].l_Data.Count; A++)
        {
            if (l_LegionList[1].l_Data[A]._PlaneStatus._Health <= 0)
            {
                continue;
            }
            return false;
        }

        // The loss is stored so later calls return through IsLose.
        Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.LoseCheck(true);

        return true;
    }

    private void GameControl()
    {
        // Waits until LevelSetting has built more than two formations. After the game ends it does
        // nothing.
        if (l_LegionList.Count <= 2 || _IsGameEnd)
        {
            return;
        }

        switch (_GameStatus)
        {
            case GameStatus.S_Wate:
                if (EventFirstEncount())
                {
                    return;
                }

                if (WinCheck() || LoseCheck())
                {
                    _IsGameEnd = true;
                    return;
                }

                // _GameControlCheck is false only before the first fight. In that phase each frame
                // keeps the guides and camera at their defaults until the opening ends. After a
                // wave it is left true, so the next wave starts on the next frame.
                if (!_GameControlCheck)
                {
                    l_LegionList[1]._GuideT.localPosition = _AllyFighterNormalPos;
                    l_LegionList[2]._GuideT.localPosition = _EnemyFighterNormalPos;
                    Camera_Manager._Camera_Manager.CamLocalPosControl(_AllyFighterNormalPos);
                }

                if (!UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.IsOpeningEnd())
                {
                    return;
                }
                // The flag is set and cleared at once, so S_Fight starts with it false and runs
                // its wave setup exactly once.
                _GameControlCheck = true;

                if (_GameControlCheck)
                {
                    _GameControlCheck = false;

                    _GameStatus = GameStatus.S_Fight;

                    // The wave's target count equals the enemy formation size. The enemy and ace
                    // parents are then enabled.
                    SetWaveObjectiveCount(l_LegionList[2].l_Data.Count);
                    l_LegionList[2].l_Data[0]._ThisT.parent.gameObject.SetActive(true);
                    l_LegionList[4].l_Data[0]._ThisT.parent.gameObject.SetActive(true);
                }
                break;
            case GameStatus.S_Fight:
                // The enemy guide is placed _EnemyFighterNormalPos.z beyond the manager, along the
                // camera-to-manager direction, and turned back toward it. E.g. camera at
                // (0,0,-10), manager at the origin and z 250 give (0,0,250) facing -z.
                if (!_GameControlCheck)
                {
                    _GameControlCheck = true;
                    Vector3 allyPos = _ThisT.position;
                    Vector3 dirVec = allyPos - Camera_Manager._Camera_Manager._ThisT.position;
                    dirVec = dirVec.normalized;
                    l_LegionList[2]._GuideT.localPosition = allyPos + dirVec * _EnemyFighterNormalPos.z;
                    l_LegionList[2]._GuideT.forward = -dirVec;
                    WaveActive(2, _SafeDistance);
                    Camera_Manager._Camera_Manager.CamLocalPosControl(Vector3.zero);
                }

                // Once all targets are counted down, the state returns to waiting and the living
                // enemy and ace planes retreat.
                if (WaveEndCheck())
                {
                    _GameStatus = GameStatus.S_Wate;

                    WaveDeactive(2);
                    WaveDeactive(4);
                }
                break;
        }
    }

}
