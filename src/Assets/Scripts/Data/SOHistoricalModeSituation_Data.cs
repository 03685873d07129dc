/*
 * Stores a serialized list of HistoricalModeSituationGroup_Data entries in a ScriptableObject
 * asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeSituation_Data : ScriptableObject
{
    public List<HistoricalModeSituationGroup_Data> l_Data = new List<HistoricalModeSituationGroup_Data>();
}
