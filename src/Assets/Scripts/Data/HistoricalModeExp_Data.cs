/// <summary>
/// Serializable pair of a pilot level and its maximum experience, with a copy constructor.
/// </summary>
[System.Serializable]
public class HistoricalModeExp_Data
{
    public int _PilotLevel;
    public float _MaxExp;

    public HistoricalModeExp_Data()
    {
    }

    public HistoricalModeExp_Data(HistoricalModeExp_Data data)
    {
        _PilotLevel = data._PilotLevel;
        _MaxExp = data._MaxExp;
    }
}
