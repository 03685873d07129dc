using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HistoricalModePilotNameGroup_Data
{
    public List<HistoricalModePilotName_Data> l_SortByNationType = new List<HistoricalModePilotName_Data>();
}
