using System.Collections.Generic;

// One group of SOHistoricalModeLevelBalance_Data: the rows of one event (Load_Manager finds a group by its first row)
[System.Serializable]
public class HistoricalModeLevelBalanceGroup_Data
{
    public List<HistoricalModeLevelBalance_Data> l_SortByStage = new List<HistoricalModeLevelBalance_Data>();
}
