/*
 * Stores a serialized list of HowToPlayGroup_Data entries in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOHowToPlay_Data : ScriptableObject
{
    public List<HowToPlayGroup_Data> l_Data = new List<HowToPlayGroup_Data>();
}
