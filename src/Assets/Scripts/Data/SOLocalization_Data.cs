/*
 * ScriptableObject asset holding the list of localization rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class SOLocalization_Data : ScriptableObject
{
    public List<Localization_Data> l_Data;
}
