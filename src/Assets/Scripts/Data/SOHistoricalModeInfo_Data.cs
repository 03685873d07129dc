/*
 * Stores a serialized list of HistoricalModeInfo_Data rows in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeInfo_Data : ScriptableObject
{
    public List<HistoricalModeInfo_Data> l_Data = new List<HistoricalModeInfo_Data>();
}
