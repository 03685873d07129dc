/// <summary>
/// Holds one nation row. DiplomacyContainer.SetData gives each nation index in this table an
/// intimacy entry.
/// </summary>
[System.Serializable]
public class BattleFrontNation_Data
{
    public int _NationIndex;
    public string _NameIndex = string.Empty;
    public string _NationResourceIndex = string.Empty;

    public BattleFrontNation_Data()
    {
    }

    public BattleFrontNation_Data(BattleFrontNation_Data data)
    {
        _NationIndex = data._NationIndex;
        _NameIndex = data._NameIndex;
        _NationResourceIndex = data._NationResourceIndex;
    }
}
