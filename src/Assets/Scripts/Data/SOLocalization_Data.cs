using System.Collections.Generic;
using UnityEngine;

// The localisation table (Resources/Localization.json), read by Localization_Method.
public class SOLocalization_Data : ScriptableObject
{
    public List<Localization_Data> l_Data;
}
