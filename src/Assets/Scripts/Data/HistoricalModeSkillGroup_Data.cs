/*
 * Wraps one serializable list of historical skill records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeSkillGroup_Data
{
    public List<HistoricalModeSkill_Data> l_SortByType = new List<HistoricalModeSkill_Data>();
}
