/*
 * Stores a serialized list of PlaneTierGroup_Data entries in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOPlaneTier_Data : ScriptableObject
{
    public List<PlaneTierGroup_Data> l_Data = new List<PlaneTierGroup_Data>();
}
