/// <summary>
/// Serializable field communication record: index, name, description and resource indexes, and a
/// cost order.
/// </summary>
[System.Serializable]
public class FieldCommunication_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _ResourceIndex = string.Empty;
    public int _CostOrder;
}
