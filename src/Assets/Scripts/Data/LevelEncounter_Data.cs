/*
 * Serializable string index with day and night color lists; the copy constructor builds new lists,
 * and since Color is a struct the colors themselves are copied too.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelEncounter_Data
{
    public string _Index = string.Empty;
    public List<Color> l_DayColor = new List<Color>();
    public List<Color> l_NightColor = new List<Color>();

    public LevelEncounter_Data()
    {
    }

    public LevelEncounter_Data(LevelEncounter_Data data)
    {
        _Index = data._Index;
        l_DayColor = new List<Color>(data.l_DayColor);
        l_NightColor = new List<Color>(data.l_NightColor);
    }
}
