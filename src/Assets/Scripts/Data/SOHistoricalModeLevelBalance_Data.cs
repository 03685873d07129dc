/*
 * Stores a serialized list of HistoricalModeLevelBalanceGroup_Data entries in a ScriptableObject
 * asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHistoricalModeLevelBalance_Data : ScriptableObject
{
    public List<HistoricalModeLevelBalanceGroup_Data> l_Data = new List<HistoricalModeLevelBalanceGroup_Data>();
}
