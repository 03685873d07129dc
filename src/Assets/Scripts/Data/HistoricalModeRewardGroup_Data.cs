/*
 * Wraps one serializable list of historical reward records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeRewardGroup_Data
{
    public List<HistoricalModeReward_Data> l_SortByRewardType = new List<HistoricalModeReward_Data>();
}
