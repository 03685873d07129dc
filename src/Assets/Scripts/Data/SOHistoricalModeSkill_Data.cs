/*
 * Stores a serialized list of HistoricalModeSkillGroup_Data entries in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeSkill_Data : ScriptableObject
{
    public List<HistoricalModeSkillGroup_Data> l_Data = new List<HistoricalModeSkillGroup_Data>();
}
