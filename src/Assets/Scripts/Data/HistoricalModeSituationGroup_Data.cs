using System.Collections.Generic;

// One group of SOHistoricalModeSituation_Data: the rows of one type (Load_Manager finds a group by its first row)
[System.Serializable]
public class HistoricalModeSituationGroup_Data
{
    public List<HistoricalModeSituation_Data> l_SortByType = new List<HistoricalModeSituation_Data>();
}
