/// <summary>
/// Serializable decal category: an index, name, description and nation resource keys, and a
/// discount.
/// </summary>
[System.Serializable]
public class PlaneDecalCategory_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _NationResourceIndex = string.Empty;
    public float _Discount;
}
