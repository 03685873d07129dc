/// <summary>
/// Serializable help entry with a category name, a name index and a description index.
/// </summary>
[System.Serializable]
public class HowToPlay_Data
{
    public string _CategoryName = string.Empty;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
}
