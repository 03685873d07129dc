/*
 * Stores a serialized list of HistoricalModePilotNameGroup_Data entries in a ScriptableObject
 * asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModePilotName_Data : ScriptableObject
{
    public List<HistoricalModePilotNameGroup_Data> l_Data = new List<HistoricalModePilotNameGroup_Data>();
}
