/*
 * Wraps one serializable list of historical situation records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeSituationGroup_Data
{
    public List<HistoricalModeSituation_Data> l_SortByType = new List<HistoricalModeSituation_Data>();
}
