/*
 * Serializable holder for one plane item: its data index, level and data. It also holds separate
 * lists of variant indexes, levels and data, all of them created non-null by the constructor.
 */
using System.Collections.Generic;

[System.Serializable]
public class ItemContainer
{
    public int _PlaneItem_DataIndex;
    public int _PlaneItem_DataLevel;
    public PlaneItem_Data _PlaneItem_Data;
    public List<string> l_PlaneItemVariant_DataIndex;
    public List<int> l_PlaneItemVariant_DataLevel;
    public List<PlaneItemVariant_Data> l_PlaneItemVariant_Data;

    public ItemContainer()
    {
        _PlaneItem_DataIndex = 0;
        _PlaneItem_DataLevel = 0;
        _PlaneItem_Data = new PlaneItem_Data();
        l_PlaneItemVariant_DataIndex = new List<string>();
        l_PlaneItemVariant_DataLevel = new List<int>();
        l_PlaneItemVariant_Data = new List<PlaneItemVariant_Data>();
    }
}
