/// <summary>
/// Serializable per-stage settings: a stage number plus string keys for the stage name, day type,
/// air color, air and ground weather, clouds, ground resource, and air and ground music.
/// </summary>
[System.Serializable]
public class Level_Data
{
    public int _StageNum;
    public string _StageNameIndex = string.Empty;
    public string _DayType = string.Empty;
    public string _AirColorType = string.Empty;
    public string _AirWeather = string.Empty;
    public string _GoundWeather = string.Empty;
    public string _CloudType = string.Empty;
    public string _GroundResourceIndex = string.Empty;
    public string _AirBgm = string.Empty;
    public string _GroundBgm = string.Empty;

    public Level_Data()
    {
    }

    /// <summary>
    /// Every field is an int or an immutable string, so this field-by-field copy shares nothing
    /// mutable with the source.
    /// </summary>
    public Level_Data(Level_Data data)
    {
        _StageNum = data._StageNum;
        _StageNameIndex = data._StageNameIndex;
        _DayType = data._DayType;
        _AirColorType = data._AirColorType;
        _AirWeather = data._AirWeather;
        _GoundWeather = data._GoundWeather;
        _CloudType = data._CloudType;
        _GroundResourceIndex = data._GroundResourceIndex;
        _AirBgm = data._AirBgm;
        _GroundBgm = data._GroundBgm;
    }
}
