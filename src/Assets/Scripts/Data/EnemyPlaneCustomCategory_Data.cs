/// <summary>
/// Serializable enemy plane category record: item type, category type, and name, description and
/// nation resource indexes.
/// </summary>
[System.Serializable]
public class EnemyPlaneCustomCategory_Data
{
    public int _ItemType;
    public int _CategoryType;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _NationResourceIndex = string.Empty;

    /// <summary>
    /// Declared because the copy constructor would otherwise remove the implicit parameterless one.
    /// </summary>
    public EnemyPlaneCustomCategory_Data()
    {
    }

    public EnemyPlaneCustomCategory_Data(EnemyPlaneCustomCategory_Data data)
    {
        _ItemType = data._ItemType;
        _CategoryType = data._CategoryType;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _NationResourceIndex = data._NationResourceIndex;
    }
}
