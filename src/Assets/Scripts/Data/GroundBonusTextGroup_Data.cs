using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class GroundBonusTextGroup_Data
{
    public List<GroundBonusText_Data> l_SortByType = new List<GroundBonusText_Data>();
}
