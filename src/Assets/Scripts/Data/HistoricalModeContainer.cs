/*
 * Runs the historical event cycle and keeps the drawn stage, the start, win and lose flags, two
 * tiers of rolled rewards and the next refresh time. Once network time passes _RefreshTime,
 * RefreshControl draws a new stage, clears the flags, rolls up to two rewards per tier through
 * SetReward and saves. GetReward pays the tiers that the run's progress reached, then ends the
 * mode.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// one event a day, played once
[System.Serializable]
public class HistoricalModeContainer
{
    public int _Version;
    public bool _IsStart;
    public bool _WinCheck;
    public bool _LoseCheck;
    /// <summary>
    /// Each reward list runs parallel to its result list: result i is what SetRewardHistoricalMode
    /// returned for reward i, and GetReward pairs them by that index.
    /// </summary>
    public List<HistoricalModeReward_Data> l_HarfReward;
    public List<int> l_HarfRewardResult;
    public List<HistoricalModeReward_Data> l_FullReward;
    public List<int> l_FullRewardResult;
    public DateTime _RefreshTime;   // network time (UTC)
    public int _StageNum;           // -1 before the first

    public HistoricalModeContainer()
    {
        _Version = 1;
        _IsStart = false;
        _WinCheck = false;
        _LoseCheck = false;
        l_HarfReward = new List<HistoricalModeReward_Data>();
        l_HarfRewardResult = new List<int>();
        l_FullReward = new List<HistoricalModeReward_Data>();
        l_FullRewardResult = new List<int>();
        // The default DateTime is DateTime.MinValue, so the first RefreshControl with network time
        // always passes the time check.
        _RefreshTime = new DateTime();
        _StageNum = -1;
    }

    public HistoricalModeContainer(HistoricalModeContainer data)
    {
        _Version = data._Version;
        _IsStart = data._IsStart;
        _WinCheck = data._WinCheck;
        _LoseCheck = data._LoseCheck;
        l_HarfReward = new List<HistoricalModeReward_Data>(data.l_HarfReward);
        l_HarfRewardResult = new List<int>(data.l_HarfRewardResult);
        l_FullReward = new List<HistoricalModeReward_Data>(data.l_FullReward);
        l_FullRewardResult = new List<int>(data.l_FullRewardResult);
        _RefreshTime = data._RefreshTime;
        _StageNum = data._StageNum;
    }

    // true: the caller reloads the event's tables
    public bool RefreshControl()
    {
        if (NTP_Manager._NTP_Manager.IsInitNTP() == false)
        {
            return false;
        }
        DateTime now = NTP_Manager._NTP_Manager.GetNowTime();
        if (now < _RefreshTime)
        {
            return false;
        }

        // The level table must not be empty, because Random.Range(0, 0) returns 0 and indexing an
        // empty list throws. With more than one level, the draw repeats until it differs from the
        // last stage: levels 3 and 5 after stage 3 give 5.
        List<HistoricalModeLevel_Data> l_Level = Load_Manager._Load_Manager._SOHistoricalModeLevel_Data.l_Data;
        int stageNum = l_Level[UnityEngine.Random.Range(0, l_Level.Count)]._StageNum;
        while (l_Level.Count > 1 && stageNum == _StageNum)
        {
            stageNum = l_Level[UnityEngine.Random.Range(0, l_Level.Count)]._StageNum;
        }
        _StageNum = stageNum;
        _IsStart = false;
        _WinCheck = false;
        _LoseCheck = false;

        l_HarfReward = new List<HistoricalModeReward_Data>();
        l_HarfRewardResult = new List<int>();
        l_FullReward = new List<HistoricalModeReward_Data>();
        l_FullRewardResult = new List<int>();
        // Each call adds one reward or none, so a tier ends with zero to two entries.
        SetReward("HarfReward01", l_HarfReward, l_HarfRewardResult);
        SetReward("HarfReward02", l_HarfReward, l_HarfRewardResult);
        SetReward("FullReward01", l_FullReward, l_FullRewardResult);
        SetReward("FullReward02", l_FullReward, l_FullRewardResult);

        // The next refresh is the coming local midnight stored as UTC: at 15:30 local time it
        // becomes 00:00 local time on the next day.
        _RefreshTime = now.ToLocalTime().Date.AddDays(1).ToUniversalTime();
        Load_Manager._Load_Manager.SaveGameData();
        return true;
    }

    // rows with nothing left to give are skipped
    void SetReward(string rewardType, List<HistoricalModeReward_Data> l_Reward, List<int> l_Result)
    {
        // Works on a copy so that dropping unusable rows leaves the returned table as it was.
        List<HistoricalModeReward_Data> l_Row = new List<HistoricalModeReward_Data>(Load_Manager._Load_Manager.SetHistoricalModeRewardData(rewardType));
        while (l_Row.Count > 0)
        {
            float total = 0;
            for (int i = 0; i < l_Row.Count; i++)
            {
                total += l_Row[i]._RewardRate;
            }
            // Weighted draw: rates 1 and 3 give a total of 4, and pick 2.5 passes row 0 (leaving
            // 1.5) and stops at row 1. The Count - 1 bound makes the last row take any remainder.
            float pick = UnityEngine.Random.Range(0, total);
            int num = 0;
            while (num < l_Row.Count - 1 && pick >= l_Row[num]._RewardRate)
            {
                pick -= l_Row[num]._RewardRate;
                num++;
            }
            // A negative result drops the row, and the next pass redraws over the remaining rates.
            int result = Load_Manager._Load_Manager._LocalGame_Data.SetRewardHistoricalMode(l_Row[num]);
            if (result >= 0)
            {
                l_Reward.Add(l_Row[num]);
                l_Result.Add(result);
                return;
            }
            l_Row.RemoveAt(num);
        }
    }

    public bool IsActive()
    {
        return _IsStart == false;
    }

    public string LastRefreshTime()
    {
        TimeSpan left = _RefreshTime - NTP_Manager._NTP_Manager.GetNowTime();
        // Hours come from TotalHours, so they can pass 23: 25 h 5 min 9 s prints 25:05:09. Past
        // the refresh time, the parts turn negative.
        return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }

    public void WinCheck(bool isWin)
    {
        _WinCheck = isWin;
    }

    public void LoseCheck(bool isLose)
    {
        _LoseCheck = isLose;
    }

    public bool IsWin()
    {
        return _WinCheck;
    }

    public bool IsLose()
    {
        return _LoseCheck;
    }

    public void Retry()
    {
        _WinCheck = false;
        _LoseCheck = false;
    }

    // 60 % of the waves: half the rewards; all: the rest
    public void GetReward(float progress)
    {
        LocalGame_Data localGame_Data = Load_Manager._Load_Manager._LocalGame_Data;
        // The tiers are cumulative: progress 1 pays both, 0.7 pays only the half tier and 0.5 pays
        // neither. HistoricalModeEnd runs in every case.
        if (progress >= 0.6f)
        {
            for (int i = 0; i < l_HarfReward.Count; i++)
            {
                localGame_Data.GetRewardHistoricalMode(l_HarfReward[i], l_HarfRewardResult[i]);
            }
        }
        if (progress >= 1f)
        {
            for (int i = 0; i < l_FullReward.Count; i++)
            {
                localGame_Data.GetRewardHistoricalMode(l_FullReward[i], l_FullRewardResult[i]);
            }
        }
        localGame_Data.HistoricalModeEnd();
    }
}
