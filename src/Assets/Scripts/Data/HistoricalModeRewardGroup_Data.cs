using System.Collections.Generic;

// One group of SOHistoricalModeReward_Data: the rows of one reward type (Load_Manager finds a group by its first row)
[System.Serializable]
public class HistoricalModeRewardGroup_Data
{
    public List<HistoricalModeReward_Data> l_SortByRewardType = new List<HistoricalModeReward_Data>();
}
