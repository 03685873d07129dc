/*
 * Stores a serialized list of HistoricalModeExp_Data rows in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeExp_Data : ScriptableObject
{
    public List<HistoricalModeExp_Data> l_Data = new List<HistoricalModeExp_Data>();
}
