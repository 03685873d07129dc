/*
 * Wraps one serializable list of historical pilot name records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModePilotNameGroup_Data
{
    public List<HistoricalModePilotName_Data> l_SortByNationType = new List<HistoricalModePilotName_Data>();
}
