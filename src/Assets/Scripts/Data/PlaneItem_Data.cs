/*
 * Serializable item definition: name, equipment name and resource keys, a default cost with an
 * increase factor, an upgrade limit, a list of stat lines and a list of variant index strings.
 */
using System.Collections.Generic;

[System.Serializable]
public class PlaneItem_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _EquipmentNameIndex = string.Empty;
    public string _ResourceIndex = string.Empty;
    public int _DefaultCost;
    public float _IncreaseCostFactor;
    public int _LimitUpgaradeCount;
    public List<PlaneItemStatus_Data> l_ItemStatus = new List<PlaneItemStatus_Data>();
    public List<string> l_VariantIndex = new List<string>();

    public PlaneItem_Data()
    {
    }

    public PlaneItem_Data(PlaneItem_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _EquipmentNameIndex = data._EquipmentNameIndex;
        _ResourceIndex = data._ResourceIndex;
        _DefaultCost = data._DefaultCost;
        _IncreaseCostFactor = data._IncreaseCostFactor;
        _LimitUpgaradeCount = data._LimitUpgaradeCount;
        // Each stat line is cloned through its own copy constructor, so editing the copy's
        // PlaneItemStatus_Data objects leaves the source's objects unchanged.
        l_ItemStatus = new List<PlaneItemStatus_Data>();
        for (int i = 0; i < data.l_ItemStatus.Count; i++)
            l_ItemStatus.Add(new PlaneItemStatus_Data(data.l_ItemStatus[i]));
        l_VariantIndex = new List<string>(data.l_VariantIndex);
    }
}
