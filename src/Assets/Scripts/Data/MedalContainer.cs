// level 0..3, 0 = not made
[System.Serializable]
public class MedalContainer
{
    public int _MedalIndex;
    public int _Medal_DataLevel;
    public Medal_Data _Medal_Data;

    public MedalContainer()
    {
        _MedalIndex = 0;
        _Medal_DataLevel = 0;
        _Medal_Data = new Medal_Data();
    }

    /// <summary>
    /// Gives the effect value for the held level only when index matches this medal: level 2 reads
    /// a_EffectValue[1], while a mismatch or level 0 gives 0.
    /// </summary>
    public float ResultMedalBonus(int index)
    {
        if (index != _MedalIndex || _Medal_DataLevel <= 0)
        {
            return 0;
        }
        return _Medal_Data.a_EffectValue[_Medal_DataLevel - 1];
    }
}
