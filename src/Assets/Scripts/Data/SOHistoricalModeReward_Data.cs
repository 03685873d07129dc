/*
 * Stores a serialized list of HistoricalModeRewardGroup_Data entries in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeReward_Data : ScriptableObject
{
    public List<HistoricalModeRewardGroup_Data> l_Data = new List<HistoricalModeRewardGroup_Data>();
}
