/*
 * Wraps one serializable list of how-to-play records, created empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class HowToPlayGroup_Data
{
    public List<HowToPlay_Data> l_SortByData = new List<HowToPlay_Data>();
}
