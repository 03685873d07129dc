/// <summary>
/// Serializable save record of _MedalIndex and _Medal_DataLevel, both starting at 0.
/// </summary>
[System.Serializable]
public class SaveMedalContainer
{
    public int _MedalIndex;
    public int _Medal_DataLevel;

    public SaveMedalContainer()
    {
        _MedalIndex = 0;
        _Medal_DataLevel = 0;
    }
}
