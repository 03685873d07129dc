/// <summary>
/// Serializable record of one historical stage: its number, nation, ground and opening resource
/// names, and air BGM. HistoricalModeContainer.RefreshControl draws a stage by _StageNum from a
/// list of these records.
/// </summary>
[System.Serializable]
public class HistoricalModeLevel_Data
{
    public int _StageNum;
    public string _Nation = string.Empty;
    public string _GroundResourceIndex = string.Empty;
    public string _OpeningResource = string.Empty;
    public string _AirBgm = string.Empty;

    public HistoricalModeLevel_Data()
    {
    }

    public HistoricalModeLevel_Data(HistoricalModeLevel_Data data)
    {
        _StageNum = data._StageNum;
        _Nation = data._Nation;
        _GroundResourceIndex = data._GroundResourceIndex;
        _OpeningResource = data._OpeningResource;
        _AirBgm = data._AirBgm;
    }
}
