// A commander's medal (LocalGame_Data.l_MedalContainer, built from the CommanderMedal table) and its level 0..3 (0 = not made).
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

    // the bonus this medal gives for the effect `index` (its own index) at its level; 0 for another index or a medal not made
    public float ResultMedalBonus(int index)
    {
        if (index != _MedalIndex || _Medal_DataLevel <= 0)
        {
            return 0;
        }
        return _Medal_Data.a_EffectValue[_Medal_DataLevel - 1];
    }
}
