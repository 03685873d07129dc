/*
 * Serializable save record for one plane item: its data index and level, plus lists of variant
 * indices and variant levels that start empty.
 */
using System.Collections.Generic;

[System.Serializable]
public class SaveItemContainer
{
    public int _PlaneItem_DataIndex;
    public int _PlaneItem_DataLevel;
    public List<string> l_PlaneItemVariant_DataIndex;
    public List<int> l_PlaneItemVariant_DataLevel;

    public SaveItemContainer()
    {
        _PlaneItem_DataIndex = 0;
        _PlaneItem_DataLevel = 0;
        l_PlaneItemVariant_DataIndex = new List<string>();
        l_PlaneItemVariant_DataLevel = new List<int>();
    }
}
