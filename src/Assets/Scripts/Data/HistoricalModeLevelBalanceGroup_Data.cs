/*
 * Wraps one serializable list of historical level balance records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeLevelBalanceGroup_Data
{
    public List<HistoricalModeLevelBalance_Data> l_SortByStage = new List<HistoricalModeLevelBalance_Data>();
}
