/*
 * Stores a serialized list of HistoricalModeLevel_Data rows in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeLevel_Data : ScriptableObject
{
    public List<HistoricalModeLevel_Data> l_Data = new List<HistoricalModeLevel_Data>();
}
