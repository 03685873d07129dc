using System;
using System.Collections;
using UnityEngine;

// Reward for the time away from the game: Budget for every whole minute the normal game was not running,
// up to LocalGame_Data.GetGameReturnTimer() minutes; an ad doubles it.
[System.Serializable]
public class Date_Data
{
    public DateTime _FocusTime;  // network time the normal game was last seen running
    public int _WaitMin;         // minutes away not yet rewarded
    public bool _IsBonus;        // the ad bonus was taken for them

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

    // Every frame of the normal game: a gap since the last frame (app paused, closed, or another scene) counts as time away.
    public void FocusTimeCheck()
    {
        if (NTP_Manager._NTP_Manager.IsInitNTP() == false)
        {
            return;
        }
        DateTime now = NTP_Manager._NTP_Manager.GetNowTime();
        if (_FocusTime.Ticks > 0)
        {
            int awayMin = (int)(now - _FocusTime).TotalMinutes;
            if (awayMin > 0)
            {
                int limitMin = Mathf.CeilToInt(Load_Manager._Load_Manager._LocalGame_Data.GetGameReturnTimer());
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
