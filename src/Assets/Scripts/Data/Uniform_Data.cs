/// <summary>
/// Serializable row of _Index, three strings that start empty, two cost ints, _MedalSlot and a
/// float _EffectValue.
/// </summary>
[System.Serializable]
public class Uniform_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _ResourceIndex = string.Empty;
    public int _CostBudget;
    public int _CostFame;
    public int _MedalSlot;
    public float _EffectValue;
}
