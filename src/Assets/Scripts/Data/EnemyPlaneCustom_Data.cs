/*
 * Serializable enemy plane customization record with an index, a category type, name and preview
 * indexes, and a list of resource indexes.
 */
using System.Collections.Generic;

[System.Serializable]
public class EnemyPlaneCustom_Data
{
    public int _Index;
    public int _CategoryType;
    public string _NameIndex = string.Empty;
    public string _PreviewResourceIndex = string.Empty;
    public List<string> l_ResourceIndex = new List<string>();

    public EnemyPlaneCustom_Data()
    {
    }

    public EnemyPlaneCustom_Data(EnemyPlaneCustom_Data data)
    {
        _Index = data._Index;
        _CategoryType = data._CategoryType;
        _NameIndex = data._NameIndex;
        _PreviewResourceIndex = data._PreviewResourceIndex;
        // A new list, so changing the copy's resource indexes leaves the source's list untouched.
        l_ResourceIndex = new List<string>(data.l_ResourceIndex);
    }
}
