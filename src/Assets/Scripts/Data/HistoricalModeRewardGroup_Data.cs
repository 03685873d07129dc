using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HistoricalModeRewardGroup_Data
{
    public List<HistoricalModeReward_Data> l_SortByRewardType = new List<HistoricalModeReward_Data>();
}
