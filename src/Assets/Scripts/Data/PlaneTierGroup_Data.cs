/*
 * Serializable holder of a list of PlaneTier_Data entries.
 */
using System.Collections.Generic;

[System.Serializable]
public class PlaneTierGroup_Data
{
    public List<PlaneTier_Data> l_SortByTier = new List<PlaneTier_Data>();
}
