/*
 * Runs a reward ladder over the rows of _SODailyReward_Data, dated by the local calendar day of
 * network time. DailyStackCheck returns the current step plus one while today's reward is still
 * open. RewardReady compares that value with _Stack, and GetReward pays that row's orders,
 * advances the step, stamps the date and saves.
 */
using System;

[System.Serializable]
public class DayOnceReward_Data
{
    public int _Stack;
    public DateTime _LastDate;  // network time

    public DayOnceReward_Data()
    {
        _Stack = 0;
        _LastDate = new DateTime();
    }

    public DayOnceReward_Data(DayOnceReward_Data data)
    {
        _Stack = data._Stack;
        _LastDate = data._LastDate;
    }

    // +1 while today's reward is not taken
    public int DailyStackCheck()
    {
        if (NTP_Manager._NTP_Manager.IsInitNTP() == false)
        {
            return _Stack;
        }
        if (NTP_Manager._NTP_Manager.GetNowTime().ToLocalTime().Date == _LastDate.ToLocalTime().Date)
        {
            return _Stack;
        }
        // Past the last row the ladder starts again: with 7 rows and _Stack at 7, _Stack drops to
        // 0 and row 0 is paid next.
        if (_Stack >= Load_Manager._Load_Manager._SODailyReward_Data.l_Data.Count)
        {
            _Stack = 0;
        }
        return _Stack + 1;
    }

    public bool RewardReady()
    {
        return DailyStackCheck() > _Stack;
    }

    public void GetReward()
    {
        if (RewardReady() == false)
        {
            return;
        }
        Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Plus(Load_Manager._Load_Manager._SODailyReward_Data.l_Data[_Stack]._RewardOrders);
        _Stack++;
        _LastDate = NTP_Manager._NTP_Manager.GetNowTime();
        Load_Manager._Load_Manager.SaveGameData();
    }
}
