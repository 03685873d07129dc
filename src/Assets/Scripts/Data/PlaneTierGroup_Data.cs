using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlaneTierGroup_Data
{
    public List<PlaneTier_Data> l_SortByTier = new List<PlaneTier_Data>();
}
