using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class HistoricalModeLevelBalanceGroup_Data
{
    public List<HistoricalModeLevelBalance_Data> l_SortByStage = new List<HistoricalModeLevelBalance_Data>();
}
