/// <summary>
/// Serializable decal entry: an index, int category type, name, description and resource keys, and
/// default orders.
/// </summary>
[System.Serializable]
public class PlaneDecal_Data
{
    public int _Index;
    public int _CategoryType;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _ResourceIndex = string.Empty;
    public int _DefaultOrders;
}
