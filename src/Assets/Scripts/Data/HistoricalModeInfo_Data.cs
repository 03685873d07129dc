/// <summary>
/// Serializable record of one historical event: its number plus name, description and resource
/// string indexes. The copy constructor copies all four fields.
/// </summary>
[System.Serializable]
public class HistoricalModeInfo_Data
{
    public int _EventNum;
    public string _EventNameIndex = string.Empty;
    public string _EventDescriptionIndex = string.Empty;
    public string _EventResourceIndex = string.Empty;

    public HistoricalModeInfo_Data()
    {
    }

    public HistoricalModeInfo_Data(HistoricalModeInfo_Data data)
    {
        _EventNum = data._EventNum;
        _EventNameIndex = data._EventNameIndex;
        _EventDescriptionIndex = data._EventDescriptionIndex;
        _EventResourceIndex = data._EventResourceIndex;
    }
}
