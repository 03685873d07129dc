using System.Collections.Generic;

// One group of SOGroundBonusText_Data: the rows of one type (Load_Manager finds a group by its first row)
[System.Serializable]
public class GroundBonusTextGroup_Data
{
    public List<GroundBonusText_Data> l_SortByType = new List<GroundBonusText_Data>();
}
