using System.Collections.Generic;

// One group of SOHowToPlay_Data: the rows of one category (Load_Manager finds a group by its first row)
[System.Serializable]
public class HowToPlayGroup_Data
{
    public List<HowToPlay_Data> l_SortByData = new List<HowToPlay_Data>();
}
