/*
 * Wraps one serializable list of ground bonus text records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class GroundBonusTextGroup_Data
{
    public List<GroundBonusText_Data> l_SortByType = new List<GroundBonusText_Data>();
}
