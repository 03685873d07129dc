using System.Collections.Generic;

// One group of SOHistoricalModeSkill_Data: the rows of one type (Load_Manager finds a group by its first row)
[System.Serializable]
public class HistoricalModeSkillGroup_Data
{
    public List<HistoricalModeSkill_Data> l_SortByType = new List<HistoricalModeSkill_Data>();
}
