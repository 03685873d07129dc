/*
 * Stores a serialized list of DailyReward_Data rows in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SODailyReward_Data : ScriptableObject
{
    public List<DailyReward_Data> l_Data = new List<DailyReward_Data>();
}
