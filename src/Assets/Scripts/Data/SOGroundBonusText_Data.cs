/*
 * Stores a serialized list of GroundBonusTextGroup_Data entries in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOGroundBonusText_Data : ScriptableObject
{
    public List<GroundBonusTextGroup_Data> l_Data = new List<GroundBonusTextGroup_Data>();
}
