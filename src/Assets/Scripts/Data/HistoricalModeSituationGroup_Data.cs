using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HistoricalModeSituationGroup_Data
{
    public List<HistoricalModeSituation_Data> l_SortByType = new List<HistoricalModeSituation_Data>();
}
