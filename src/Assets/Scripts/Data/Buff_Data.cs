/// <summary>
/// Holds one buff row: its index, icon and description keys, an effect cycle and a list of effect
/// values. The copy constructor clones a_EffectValue, so a copy does not share the array.
/// </summary>
[System.Serializable]
public class Buff_Data
{
    public string _Index = string.Empty;
    public string _BuffIconResourceIndex = string.Empty;
    public string _EffectDescriptionIndex = string.Empty;
    public float _EffectCycle;
    public float[] a_EffectValue = new float[0];

    public Buff_Data()
    {
    }

    public Buff_Data(Buff_Data data)
    {
        _Index = data._Index;
        _BuffIconResourceIndex = data._BuffIconResourceIndex;
        _EffectDescriptionIndex = data._EffectDescriptionIndex;
        _EffectCycle = data._EffectCycle;
        a_EffectValue = (float[])data.a_EffectValue.Clone();
    }
}
