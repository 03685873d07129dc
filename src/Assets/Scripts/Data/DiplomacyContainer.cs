/*
 * Keeps the diplomacy state: intimacy per nation, policy points, active policy effects with stage
 * limits, and batches of telegrams whose answers shift intimacy. The parallel lists stay
 * index-aligned: l_NationIndex with l_Intimacy, l_EffectIndex with l_EffectLimit, and
 * l_WenigmaIndex with l_WenigmaCost and l_WenigmaResult. Any add or remove must touch every list
 * of its group together. PolicyPointCountControl, PolicyValidityControl and WenigmaCountControl
 * each count down one step per call. The nation, category, bonus and telegram rows come from
 * Load_Manager's tables.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class DiplomacyContainer
{
    /// <summary>
    /// Every fifth call of PolicyPointCountControl adds PolicyPointAmount points.
    /// </summary>
    const int PolicyPointInterval = 5;
    const int PolicyPointAmount = 1;
    /// <summary>
    /// Every fifth call of WenigmaCountControl draws a new batch of up to WenigmaCount telegrams.
    /// </summary>
    const int WenigmaInterval = 5;
    const int WenigmaCount = 3;
    const int WenigmaCostFactor = 10;   // times the stage's enemy fighter reward
    /// <summary>
    /// This is the intimacy width of one rank; IntimacyRank divides by it.
    /// </summary>
    const float IntimacyRankStep = 2.5f;

    public List<int> l_NationIndex;
    public List<float> l_Intimacy;
    public int _NextPolicyPointCountDown;
    public bool _NewPolicyPointAlarm;
    public Money_Data _PolicyPointMD;
    public int _BonusCategory;
    public int _EffectIndex;            // save format mark: -2 = lists with limits
    public List<int> l_EffectIndex;
    public List<int> l_EffectLimit;     // stages left
    public List<int> l_EffectEndIndex;  // ended, not yet shown
    public int _NextWenigmaCountDown;
    public bool _NewWenigmaAlarm;
    public bool _IsSelectWenigma;
    public List<int> l_WenigmaIndex;
    public List<Money_Data> l_WenigmaCost;
    public List<WenigmaChoiceType> l_WenigmaResult;
    /// <summary>
    /// Not public; PolicyValidityControl clears it whenever a policy ends, and ViewEventEndList
    /// sets it.
    /// </summary>
    bool _IsViewEventEnd;

    public DiplomacyContainer()
    {
        l_NationIndex = new List<int>();
        l_Intimacy = new List<float>();
        _NextPolicyPointCountDown = PolicyPointInterval;
        _NewPolicyPointAlarm = false;
        _PolicyPointMD = new Money_Data();
        _BonusCategory = 0;
        _EffectIndex = -2;
        l_EffectIndex = new List<int>();
        l_EffectLimit = new List<int>();
        l_EffectEndIndex = new List<int>();
        _NextWenigmaCountDown = WenigmaInterval;
        _NewWenigmaAlarm = false;
        // Starts true, meaning no batch is waiting for an answer.
        _IsSelectWenigma = true;
        l_WenigmaIndex = new List<int>();
        l_WenigmaCost = new List<Money_Data>();
        l_WenigmaResult = new List<WenigmaChoiceType>();
        _IsViewEventEnd = false;
    }

    public DiplomacyContainer(DiplomacyContainer data)
    {
        l_NationIndex = new List<int>(data.l_NationIndex);
        l_Intimacy = new List<float>(data.l_Intimacy);
        _NextPolicyPointCountDown = data._NextPolicyPointCountDown;
        _NewPolicyPointAlarm = data._NewPolicyPointAlarm;
        _PolicyPointMD = data._PolicyPointMD;
        _BonusCategory = data._BonusCategory;
        _EffectIndex = data._EffectIndex;
        l_EffectIndex = new List<int>(data.l_EffectIndex);
        l_EffectLimit = new List<int>(data.l_EffectLimit);
        l_EffectEndIndex = new List<int>(data.l_EffectEndIndex);
        _NextWenigmaCountDown = data._NextWenigmaCountDown;
        _NewWenigmaAlarm = data._NewWenigmaAlarm;
        _IsSelectWenigma = data._IsSelectWenigma;
        l_WenigmaIndex = new List<int>(data.l_WenigmaIndex);
        l_WenigmaCost = new List<Money_Data>(data.l_WenigmaCost);
        l_WenigmaResult = new List<WenigmaChoiceType>(data.l_WenigmaResult);
        _IsViewEventEnd = data._IsViewEventEnd;
    }

    // telegrams from stage 16
    public void SetData(int resetCount, int stageNum)
    {
        List<BattleFrontNation_Data> l_Nation = Load_Manager._Load_Manager._SOBattleFrontNation_Data.l_Data;
        for (int i = 0; i < l_Nation.Count; i++)
        {
            // Called for its side effect: each nation in the table that is missing from
            // l_NationIndex is added with intimacy 0. The returned position is not used.
            NationNum(l_Nation[i]._NationIndex);
        }
        // For example, stage 16 with no current telegrams gets a first batch, while stage 15 with
        // a resetCount of 0 gets none.
        if ((resetCount > 0 || stageNum >= 16) && l_WenigmaIndex.Count == 0)
        {
            NewWenigma();
        }
    }

    #region 친밀도
    int NationNum(int nationIndex)
    {
        // A linear search. An unknown nation is appended with intimacy 0, so even reading the
        // intimacy of a new nation grows both lists.
        int num = l_NationIndex.IndexOf(nationIndex);
        if (num < 0)
        {
            l_NationIndex.Add(nationIndex);
            l_Intimacy.Add(0);
            num = l_NationIndex.Count - 1;
        }
        return num;
    }

    public float GetNationIntimacy(int nationIndex)
    {
        return l_Intimacy[NationNum(nationIndex)];
    }

    // -2 hostile .. 2 allied
    int IntimacyRank(float intimacy)
    {
        // Examples: 6.0 / 2.5 = 2.4, which floors to rank 2; 2.4 gives rank 0; -0.1 floors to -1;
        // 12.0 gives 4, which is clamped to 2.
        return Mathf.Clamp(Mathf.FloorToInt(intimacy / IntimacyRankStep), -2, 2);
    }

    public string IntimacyStatus(float intimacy)
    {
        return IntimacyRankStatus(IntimacyRank(intimacy));
    }

    public Color IntimacyColor(float intimacy)
    {
        return IntimacyRankColor(IntimacyRank(intimacy));
    }

    public string IntimacyRankStatus(int rank)
    {
        // Ranks -2 to 2 map to suffixes 1 to 5, so rank -2 gives UI_BATTLEFRONT_INTIMACY_01 and
        // rank 2 gives UI_BATTLEFRONT_INTIMACY_05.
        return "UI_BATTLEFRONT_INTIMACY_0" + (rank + 3).ToString();
    }

    public Color IntimacyRankColor(int rank)
    {
        // Negative ranks are red, rank 0 is grey, and positive ranks are light blue.
        if (rank < 0)
        {
            return new Color32(255, 41, 41, 255);
        }
        if (rank == 0)
        {
            return new Color32(148, 148, 148, 255);
        }
        return new Color32(41, 207, 255, 255);
    }

    /// <summary>
    /// Counts entries at or above the given rank: [3.0, -1.0, 5.5] has ranks 1, -1 and 2, so rank 1
    /// returns 2.
    /// </summary>
    public int IntimacyStatusCheckCount(List<float> l_Status, int rank)
    {
        int retVal = 0;
        for (int i = 0; i < l_Status.Count; i++)
        {
            if (IntimacyRank(l_Status[i]) >= rank)
            {
                retVal++;
            }
        }
        return retVal;
    }
    #endregion

    #region 정책
    public BattleFrontCategory_Data SelectDiplomacyCategory(int bonusCategory)
    {
        return Load_Manager._Load_Manager.SetBattleFrontCategoryData(bonusCategory);
    }

    public bool CheckDiplomacyCategory(int bonusCategory)
    {
        // A linear scan that reports whether any category row has this _BonusCategory.
        List<BattleFrontCategory_Data> l_Category = Load_Manager._Load_Manager._SOBattleFrontCategory_Data.l_Data;
        for (int i = 0; i < l_Category.Count; i++)
        {
            if (l_Category[i]._BonusCategory == bonusCategory)
            {
                return true;
            }
        }
        return false;
    }

    public void NewPolicyPointAlarmCheck()
    {
        _NewPolicyPointAlarm = false;
    }

    /// <summary>
    /// For example, a counter at 3 drops to 2 and stops. A counter at 1 drops to 0, is reset to 5,
    /// adds a point and raises the alarm.
    /// </summary>
    public void PolicyPointCountControl()
    {
        _NextPolicyPointCountDown--;
        if (_NextPolicyPointCountDown > 0)
        {
            return;
        }
        _NextPolicyPointCountDown = PolicyPointInterval;
        _PolicyPointMD.Plus(PolicyPointAmount);
        _NewPolicyPointAlarm = true;
    }

    public void SetPolicyResult(int bonusCategory, int slotNum)
    {
        // slotNum must be a valid position in the category's l_BonusIndex. Choosing the same
        // effect twice adds two entries, and ResultDiplomacyBonus then counts it twice.
        BattleFrontBonus_Data data = Load_Manager._Load_Manager.SetBattleFrontBonusData(SelectDiplomacyCategory(bonusCategory).l_BonusIndex[slotNum]);
        _PolicyPointMD.Minus(data._PolicyPoint);
        l_EffectIndex.Add(data._EffectIndex);
        l_EffectLimit.Add(data._StageLimit);
        Load_Manager._Load_Manager.SaveGameData();
    }

    public bool PolicyListCheck(int effectIndex)
    {
        return l_EffectIndex.Contains(effectIndex);
    }

    public int GetStageLimit(int effectIndex)
    {
        int num = l_EffectIndex.IndexOf(effectIndex);
        // Returns the limit of the first matching entry only, or 0 when the effect is not active.
        return (num < 0) ? 0 : l_EffectLimit[num];
    }

    /// <summary>
    /// Adds the row's value once per entry: an effect active twice with a value of 0.1 gives 0.2.
    /// </summary>
    public float ResultDiplomacyBonus(int effectIndex)
    {
        float retVal = 0;
        for (int i = 0; i < l_EffectIndex.Count; i++)
        {
            if (l_EffectIndex[i] == effectIndex)
            {
                retVal += Load_Manager._Load_Manager.SetBattleFrontBonusData(effectIndex)._StatusValue;
            }
        }
        return retVal;
    }

    // older saves: policies get their stage limit
    public void PolicyValidityCheck()
    {
        // Gives entries beyond l_EffectLimit's length their row's limit; for example, 3 effects
        // with 1 limit get limits for entries 1 and 2.
        for (int i = l_EffectLimit.Count; i < l_EffectIndex.Count; i++)
        {
            l_EffectLimit.Add(Load_Manager._Load_Manager.SetBattleFrontBonusData(l_EffectIndex[i])._StageLimit);
        }
        // Walks backwards so that RemoveAt does not shift entries not yet visited. Expired effects
        // removed here are not put on the end list.
        for (int i = l_EffectIndex.Count - 1; i >= 0; i--)
        {
            if (l_EffectLimit[i] <= 0)
            {
                l_EffectIndex.RemoveAt(i);
                l_EffectLimit.RemoveAt(i);
            }
        }
    }

    public void PolicyValidityControl()
    {
        for (int i = l_EffectIndex.Count - 1; i >= 0; i--)
        {
            // For example, a limit of 3 drops to 2 and the effect stays, while a limit of 1 drops
            // to 0 and the effect ends on this call.
            l_EffectLimit[i]--;
            if (l_EffectLimit[i] > 0)
            {
                continue;
            }
            l_EffectEndIndex.Add(l_EffectIndex[i]);
            l_EffectIndex.RemoveAt(i);
            l_EffectLimit.RemoveAt(i);
            // Cleared so that newly ended effects are shown.
            _IsViewEventEnd = false;
        }
    }

    public void ViewEventEndList()
    {
        _IsViewEventEnd = true;
    }

    public bool IsViewEventEnd()
    {
        return _IsViewEventEnd;
    }

    public int GetEventEndListIndex(int num)
    {
        // Each call removes the entry it returns and shifts later entries down, so repeated calls
        // with 0 empty the list in order.
        int retVal = l_EffectEndIndex[num];
        l_EffectEndIndex.RemoveAt(num);
        return retVal;
    }

    public void EventEndListClear()
    {
        l_EffectEndIndex.Clear();
    }
    #endregion

    #region 전보
    public void NewWenigmaAlarmCheck()
    {
        _NewWenigmaAlarm = false;
    }

    // unanswered telegrams are dropped
    public void WenigmaCountControl()
    {
        // Counts down the same way as PolicyPointCountControl; reaching 0 replaces the whole
        // batch.
        _NextWenigmaCountDown--;
        if (_NextWenigmaCountDown > 0)
        {
            return;
        }
        _NextWenigmaCountDown = WenigmaInterval;
        NewWenigma();
    }

    void NewWenigma()
    {
        // Works on a copy, so the draws below do not remove rows from Load_Manager's table. A
        // batch never repeats a telegram and holds fewer than 3 when the table is smaller.
        List<BattleFrontWenigma_Data> l_Wenigma = new List<BattleFrontWenigma_Data>(Load_Manager._Load_Manager._SOBattleFrontWenigma_Data.l_Data);
        l_WenigmaIndex = new List<int>();
        l_WenigmaCost = new List<Money_Data>();
        l_WenigmaResult = new List<WenigmaChoiceType>();
        while (l_WenigmaIndex.Count < WenigmaCount && l_Wenigma.Count > 0)
        {
            // UnityEngine.Random.Range with ints excludes the maximum, so num runs from 0 to Count
            // - 1.
            int num = Random.Range(0, l_Wenigma.Count);
            l_WenigmaIndex.Add(l_Wenigma[num]._Num);
            l_Wenigma.RemoveAt(num);

            Money_Data cost = new Money_Data();
            // Every telegram in a batch has the same price, fixed when the batch is drawn: a
            // default reward of 100 gives 1000.
            cost.Plus(Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward() * WenigmaCostFactor);
            l_WenigmaCost.Add(cost);
            l_WenigmaResult.Add(WenigmaChoiceType.None);
        }
        // The new batch waits for an answer and raises the alarm.
        _IsSelectWenigma = false;
        _NewWenigmaAlarm = true;
    }

    public WenigmaChoiceType GetWenigmaResult(int wenigmaIndex)
    {
        // IndexOf returns -1 for a number not in the current batch, and indexing a list with -1
        // throws.
        return l_WenigmaResult[l_WenigmaIndex.IndexOf(wenigmaIndex)];
    }

    public void SetWenigmaResult(int wenigmaIndex, WenigmaChoiceType result)
    {
        l_WenigmaResult[l_WenigmaIndex.IndexOf(wenigmaIndex)] = result;
    }

    public Money_Data GetWenigmaCost(int wenigmaIndex)
    {
        return l_WenigmaCost[l_WenigmaIndex.IndexOf(wenigmaIndex)];
    }

    /// <summary>
    /// Only Positive answers are charged: two Positive answers at 1000 each total 2000, and other
    /// answers cost nothing.
    /// </summary>
    public Money_Data SelectedWenigmaCost()
    {
        Money_Data retVal = new Money_Data();
        for (int i = 0; i < l_WenigmaResult.Count; i++)
        {
            if (l_WenigmaResult[i] == WenigmaChoiceType.Positive)
            {
                retVal.Plus(l_WenigmaCost[i]);
            }
        }
        return retVal;
    }

    /// <summary>
    /// Counts every answered telegram, whichever choice was made.
    /// </summary>
    public int SelectedWenigmaCount()
    {
        int retVal = 0;
        for (int i = 0; i < l_WenigmaResult.Count; i++)
        {
            if (l_WenigmaResult[i] != WenigmaChoiceType.None)
            {
                retVal++;
            }
        }
        return retVal;
    }

    public void SelectWenigmaResult()
    {
        // The whole batch's cost is taken from Budget at once, before any intimacy changes.
        Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.Minus(SelectedWenigmaCost());
        for (int i = 0; i < l_WenigmaIndex.Count; i++)
        {
            if (l_WenigmaResult[i] == WenigmaChoiceType.None)
            {
                continue;
            }
            // The choice's enum value minus one selects the answer row; unanswered telegrams were
            // skipped above.
            BattleFrontWenigmaAnswer_Data answer = Load_Manager._Load_Manager.SetBattleFrontWenigmaData(l_WenigmaIndex[i]).a_AnswerResult[(int)l_WenigmaResult[i] - 1];
            for (int j = 0; j < answer.l_PositiveNation.Count; j++)
            {
                // NationNum first adds an unknown nation at 0. For example, a positive value of
                // 1.5 moves intimacy from 2.0 to 3.5, which raises its rank from 0 to 1.
                l_Intimacy[NationNum(answer.l_PositiveNation[j])] += answer._PositiveIntimacy;
            }
            for (int j = 0; j < answer.l_NegativeNation.Count; j++)
            {
                l_Intimacy[NationNum(answer.l_NegativeNation[j])] -= answer._NegativeIntimacy;
            }
        }
        // Marks the batch as answered; the results stay in the list until the next batch is drawn.
        _IsSelectWenigma = true;
        Load_Manager._Load_Manager.SaveGameData();
    }
    #endregion
}
