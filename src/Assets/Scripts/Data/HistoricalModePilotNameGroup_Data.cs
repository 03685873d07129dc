using System.Collections.Generic;

// One group of SOHistoricalModePilotName_Data: the rows of one nation (Load_Manager finds a group by its first row)
[System.Serializable]
public class HistoricalModePilotNameGroup_Data
{
    public List<HistoricalModePilotName_Data> l_SortByNationType = new List<HistoricalModePilotName_Data>();
}
