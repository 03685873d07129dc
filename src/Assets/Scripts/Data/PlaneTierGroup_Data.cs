using System.Collections.Generic;

// One group of SOPlaneTier_Data: the rows of one tier (Load_Manager finds a group by its first row)
[System.Serializable]
public class PlaneTierGroup_Data
{
    public List<PlaneTier_Data> l_SortByTier = new List<PlaneTier_Data>();
}
