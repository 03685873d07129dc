/*
 * Stores a serialized list of ToolTip_Data rows in a ScriptableObject asset.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOToolTip_Data : ScriptableObject
{
    public List<ToolTip_Data> l_Data = new List<ToolTip_Data>();
}
