/*
 * Wraps Google Play achievements, leaderboards, cloud saves, in-app purchases and Firebase event
 * logging for the rest of the game. The first instance persists across scenes and logs in at start
 * unless the store option is Debug. Update waits for a connection and for Achievement_Manager,
 * then hands the achievement list over once. Cloud saving uploads each local save file as a
 * snapshot of the same name. Loading writes the snapshots back under a C_ prefix and calls
 * Load_Manager.LoadEmergencyData, and callers reset and poll the end flags around both operations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Firebase.Analytics;

public class Platform_Manager : MonoBehaviour
{
    public static Platform_Manager _Platform_Manager;

    public enum StoreOption
    {
        GooglePlayStore,
        AppStore,
        OneStore,
        Debug
    }

    public StoreOption _StoreOption = StoreOption.GooglePlayStore;

    // UI_Supply OrderCell01~06 순서.
    public string[] a_OrderProductID = new string[] { "order_01", "order_02", "order_03", "order_04", "order_05", "order_06" };
    /// <summary>
    /// These counts are paired by position with a_OrderProductID: buying the product at index i
    /// adds a_OrderProductCount[i], so both arrays must keep the same length and order.
    /// </summary>
    public int[] a_OrderProductCount = new int[] { 100, 300, 550, 1200, 2500, 6500 };

    // C_ 로 받는다.
    private readonly string[] a_CloudSaveFile = new string[] { "BT_SGD", "BT_Tutorial" };

    private GP_Snapshot _CloudSave;
    private bool _IsSaveUploadEnd = false;
    private bool _IsSaveDownloadEnd = false;
    private bool _IsInitAchievement = false;

    void Awake()
    {
        if (_Platform_Manager == null)
        {
            _Platform_Manager = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        if (IsStoreOptionCheck() == true)
            GP_Login();
    }

    void Update()
    {
        if (_IsInitAchievement == false && GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED && Achievement_Manager._Achievement_Manager != null)
        {
            // The flag is set first so that the handover runs only once.
            _IsInitAchievement = true;

            List<AchievementData> l_AD = new List<AchievementData>();
            for (int i = 0; i < GooglePlayManager.Instance.Achievements.Count; i++)
            {
                l_AD.Add(new AchievementData(GooglePlayManager.Instance.Achievements[i]));
            }

            Achievement_Manager._Achievement_Manager.InitAchievement(IsStoreOptionCheck(), l_AD);
        }
    }

    public bool IsStoreOptionCheck()
    {
        return _StoreOption != StoreOption.Debug;
    }

    public bool NetworkConnected()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public void GP_Login()
    {
        GooglePlayConnection.Instance.Connect();
    }

    // 업적, 리더보드

    public void Platform_RevealAchievement(string id)
    {
        GooglePlayManager.Instance.RevealAchievementById(id);
    }

    public void Platform_IncrementAchievement(string id, int currentSteps, int nextSteps, int totalSteps)
    {
        // The steps are capped at totalSteps, for example next 12 of 10 reports 10.
        GooglePlayManager.Instance.SetStepsAchievementById(id, Mathf.Min(nextSteps, totalSteps));
    }

    public void Platform_ReportAchievement(string id)
    {
        GooglePlayManager.Instance.UnlockAchievementById(id);
    }

    public void Platform_OpenAchievement()
    {
        GooglePlayManager.Instance.ShowAchievementsUI();
    }

    public void Platform_ShowLeaderBoard()
    {
        GooglePlayManager.Instance.ShowLeaderBoardsUI();
    }

    // 클라우드 저장

    public void Platform_Fetch()
    {
        _CloudSave = GooglePlaySavedGamesManager.Instance.LoadSnapshotByName(a_CloudSaveFile[0]);
    }

    public string Platform_LastGameSaveDate()
    {
        if (_CloudSave == null)
            return string.Empty;

        return _CloudSave.LastModified.ToString("yyyy-MM-dd HH:mm");
    }

    public bool Platform_IsLoadReady()
    {
        return _CloudSave != null;
    }

    public void Platform_SaveReady()
    {
        _IsSaveUploadEnd = false;
    }

    public void Platform_LoadReady()
    {
        _IsSaveDownloadEnd = false;
    }

    public void Platform_Save()
    {
        bool isKept = true;
        for (int i = 0; i < a_CloudSaveFile.Length; i++)
        {
            // A file missing locally is skipped without failing the result; any failed snapshot
            // leaves the upload flag false.
            if (ES2.Exists(a_CloudSaveFile[i]))
                isKept &= GooglePlaySavedGamesManager.Instance.CreateNewSnapshot(a_CloudSaveFile[i], ES2.LoadRaw(a_CloudSaveFile[i]));
        }

        // Fetching again lets Platform_LastGameSaveDate show the new upload.
        Platform_Fetch();
        _IsSaveUploadEnd = isKept;
    }

    // C_ 파일로 받고 다시 불러온다.
    public void Platform_Load()
    {
        // Nothing is written unless the first file's snapshot exists, yet the end flag is set
        // either way.
        if (GooglePlaySavedGamesManager.Instance.LoadSnapshotByName(a_CloudSaveFile[0]) != null)
        {
            for (int i = 0; i < a_CloudSaveFile.Length; i++)
            {
                // Each snapshot is written under a C_ name, so the active save files are not
                // overwritten before LoadEmergencyData runs.
                GP_Snapshot snapshot = GooglePlaySavedGamesManager.Instance.LoadSnapshotByName(a_CloudSaveFile[i]);
                if (snapshot != null)
                    ES2.SaveRaw(snapshot.bytes, "C_" + a_CloudSaveFile[i]);
            }

            Load_Manager._Load_Manager.LoadEmergencyData();
        }

        _IsSaveDownloadEnd = true;
    }

    public bool Platform_IsSaveUploadEnd()
    {
        return _IsSaveUploadEnd;
    }

    public bool Platform_IsSaveDownloadEnd()
    {
        return _IsSaveDownloadEnd;
    }

    // 인앱 결제

    public void Platform_InAppPurchase(int orderType)
    {
        // orderType indexes a_OrderProductID, and the result arrives in OnProductPurchased.
        AndroidInAppPurchaseManager.Client.Purchase(a_OrderProductID[orderType], OnProductPurchased);
    }

    void OnProductPurchased(BillingResult result)
    {
        if (result.IsSuccess == false)
            return;

        // The SKU is mapped back to its position to find the count to credit, and the game data is
        // then saved.
        int orderType = Array.IndexOf(a_OrderProductID, result.Sku);
        Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Plus(a_OrderProductCount[orderType]);
        Load_Manager._Load_Manager.SaveGameData();
    }

    // 파이어베이스

    public void GPGS_FireBaseSendLog(string log)
    {
        FirebaseAnalytics.LogEvent(log);
    }
}
