/*
 * Tracks time spent away from the game in network time and turns it into a Budget reward.
 * FocusTimeCheck adds the minutes since _FocusTime to _WaitMin, capped by the game's return timer,
 * and then moves _FocusTime to now. PauseCheck only stamps the time, and ResumeCheck yields one
 * frame at a time until NTP is ready before it checks. The reward is the waited minutes times the
 * default enemy fight reward, doubled after BonusReward, and GetReturnReward pays it, clears both
 * counters and saves.
 */
using System;
using System.Collections;
using UnityEngine;

// Budget per minute away, doubled by an ad
[System.Serializable]
public class Date_Data
{
    public DateTime _FocusTime;  // network time
    public int _WaitMin;
    public bool _IsBonus;

    public Date_Data()
    {
        _FocusTime = new DateTime();
        _WaitMin = 0;
        _IsBonus = false;
    }

    public Date_Data(Date_Data data)
    {
        _FocusTime = data._FocusTime;
        _WaitMin = data._WaitMin;
        _IsBonus = data._IsBonus;
    }

    // a gap since the last frame counts as time away
    public void FocusTimeCheck()
    {
        if (NTP_Manager._NTP_Manager.IsInitNTP() == false)
        {
            return;
        }
        DateTime now = NTP_Manager._NTP_Manager.GetNowTime();
        // A DateTime that was never stamped has 0 ticks, so the first check only records the time.
        if (_FocusTime.Ticks > 0)
        {
            // The minutes are truncated, so 90 seconds away counts as 1. A clock that reads
            // earlier than _FocusTime gives zero or less, which adds nothing.
            int awayMin = (int)(now - _FocusTime).TotalMinutes;
            if (awayMin > 0)
            {
                int limitMin = Mathf.CeilToInt(Load_Manager._Load_Manager._LocalGame_Data.GetGameReturnTimer());
                // For example, with 50 minutes already waited, 30 more away and a 60-minute limit,
                // _WaitMin becomes 60.
                _WaitMin = Mathf.Min(_WaitMin + awayMin, limitMin);
            }
        }
        _FocusTime = now;
    }

    public void PauseCheck()
    {
        if (NTP_Manager._NTP_Manager.IsInitNTP() == false)
        {
            return;
        }
        _FocusTime = NTP_Manager._NTP_Manager.GetNowTime();
    }

    public IEnumerator ResumeCheck()
    {
        while (NTP_Manager._NTP_Manager.IsInitNTP() == false)
        {
            yield return null;
        }
        FocusTimeCheck();
    }

    public bool IsReturnRewardCheck()
    {
        return _WaitMin > 0;
    }

    public int ReturnRewardMin()
    {
        return _WaitMin;
    }

    public int ReturnReward()
    {
        // For example, 12 minutes times a default reward of 100 gives 1200, or 2400 with the
        // bonus.
        return _WaitMin * Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward() * (_IsBonus ? 2 : 1);
    }

    public void BonusReward()
    {
        _IsBonus = true;
    }

    public bool IsBonusReward()
    {
        return _IsBonus;
    }

    public void GetReturnReward()
    {
        Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.Plus(ReturnReward());
        _WaitMin = 0;
        _IsBonus = false;
        Load_Manager._Load_Manager.SaveGameData();
    }
}
