/// <summary>
/// Serializable stat line of an item: name key, stat code, base value and increase value, copied
/// field by field by the second constructor.
/// </summary>
[System.Serializable]
public class PlaneItemStatus_Data
{
    public string _StatusNameIndex = string.Empty;
    public string _ItemStatusIndex = string.Empty; // HP, AD, MS, TS, FS, CR, FR, BR, FA, BB
    public float _ItemStatusValue;
    public float _IncreaseValue;

    public PlaneItemStatus_Data()
    {
    }

    public PlaneItemStatus_Data(PlaneItemStatus_Data data)
    {
        _StatusNameIndex = data._StatusNameIndex;
        _ItemStatusIndex = data._ItemStatusIndex;
        _ItemStatusValue = data._ItemStatusValue;
        _IncreaseValue = data._IncreaseValue;
    }
}
