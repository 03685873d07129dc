/// <summary>
/// Serializable pair of a nation type and a name index.
/// </summary>
[System.Serializable]
public class HistoricalModePilotName_Data
{
    public string _NationType = string.Empty;
    public string _NameIndex = string.Empty;
}
