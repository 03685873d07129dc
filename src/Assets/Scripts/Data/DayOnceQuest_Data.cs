/*
 * Holds three daily quest slots, tied to the local calendar day of network time. Once NTP is ready
 * and the saved date is not today, SetData draws a quest for each slot from Load_Manager, zeroes
 * the counters, stamps the date and saves. AddStack counts matching events per slot up to the
 * quest's target, and QuestCheck reports a slot as complete. GetReward pays that slot's currency
 * plus one quest point, then sets the slot's quest index to 0 so it cannot be claimed again.
 */
using System;

[System.Serializable]
public class DayOnceQuest_Data
{
    public DateTime _LastDate;  // network time
    public int[] a_Stack;
    public int[] a_QuestIndex;  // 0 once rewarded

    public DayOnceQuest_Data()
    {
        _LastDate = new DateTime();
        a_Stack = new int[3];
        a_QuestIndex = new int[3];
    }

    public DayOnceQuest_Data(DayOnceQuest_Data data)
    {
        _LastDate = data._LastDate;
        a_Stack = (int[])data.a_Stack.Clone();
        a_QuestIndex = (int[])data.a_QuestIndex.Clone();
    }

    bool IsToday()
    {
        // Compares local dates, so the day turns over at local midnight. This is false while NTP
        // is not ready, and a never-stamped _LastDate does not match any current date.
        return NTP_Manager._NTP_Manager.IsInitNTP()
            && NTP_Manager._NTP_Manager.GetNowTime().ToLocalTime().Date == _LastDate.ToLocalTime().Date;
    }

    public void SetData()
    {
        if (NTP_Manager._NTP_Manager.IsInitNTP() == false || IsToday())
        {
            return;
        }
        for (int i = 0; i < a_QuestIndex.Length; i++)
        {
            // The slot position is cast to the quest type, so slot i always draws from type i.
            a_QuestIndex[i] = Load_Manager._Load_Manager.SetDailyQuestData((Load_Manager.DailyQuestType)i)._Index;
            a_Stack[i] = 0;
        }
        _LastDate = NTP_Manager._NTP_Manager.GetNowTime();
        Load_Manager._Load_Manager.SaveGameData();
    }

    public bool QuestReady()
    {
        return IsToday();
    }

    // until midnight
    public string TimeControl()
    {
        DateTime now = NTP_Manager._NTP_Manager.GetNowTime().ToLocalTime();
        // For example, at 21:15:30 local time this gives 02:44:30. The gap is always under a day,
        // so Hours stays within 0 to 23.
        TimeSpan left = now.Date.AddDays(1) - now;
        return string.Format("{0:00}:{1:00}:{2:00}", left.Hours, left.Minutes, left.Seconds);
    }

    public DailyQuest_Data GetQuestByType(int type)
    {
        return Load_Manager._Load_Manager.SetDailyQuestData(a_QuestIndex[type]);
    }

    public void AddStack(string conditionIndex)
    {
        for (int i = 0; i < a_QuestIndex.Length; i++)
        {
            // A slot that has been rewarded stops counting.
            if (a_QuestIndex[i] == 0)
            {
                continue;
            }
            DailyQuest_Data data = GetQuestByType(i);
            // The counter stops at the target: with a target of 5 and a stack of 5, further events
            // are ignored.
            if (data._ConditionIndex == conditionIndex && a_Stack[i] < data._ConditionValue)
            {
                a_Stack[i]++;
            }
        }
    }

    public bool QuestCheck(int type)
    {
        return a_QuestIndex[type] != 0 && a_Stack[type] >= GetQuestByType(type)._ConditionValue;
    }

    public int QuestCompleteCheck()
    {
        int retVal = 0;
        for (int i = 0; i < a_QuestIndex.Length; i++)
        {
            if (QuestCheck(i))
            {
                retVal++;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Counts the slots already claimed: with two of three rewarded, this returns 2.
    /// </summary>
    public int DailyStackCheck()
    {
        int retVal = 0;
        for (int i = 0; i < a_QuestIndex.Length; i++)
        {
            if (a_QuestIndex[i] == 0)
            {
                retVal++;
            }
        }
        return retVal;
    }

    // 0 Budget, 1 Orders, 2 Fame, 3 quest point
    public int RewardCheck(int type)
    {
        if (type == 3)
        {
            return 1;
        }
        int value = GetQuestByType(type)._RewardValue;
        if (type == 0)
        {
            // Only the Budget reward is scaled: a reward value of 3 with a default reward of 100
            // gives 300.
            value *= Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward();
        }
        return value;
    }

    public void GetReward(int type)
    {
        if (QuestCheck(type) == false)
        {
            return;
        }
        LocalGame_Data localGame_Data = Load_Manager._Load_Manager._LocalGame_Data;
        switch (type)
        {
            case 0: localGame_Data._BudgetMD.Plus(RewardCheck(0)); break;
            case 1: localGame_Data._OrderMD.Plus(RewardCheck(1)); break;
            case 2: localGame_Data._FameMD.Plus(RewardCheck(2)); break;
        }
        // Every successful claim also adds RewardCheck(3), which is one quest point.
        localGame_Data._QuestPointMD.Plus(RewardCheck(3));
        a_QuestIndex[type] = 0;
        Load_Manager._Load_Manager.SaveGameData();
    }
}
