/// <summary>
/// Holds one boss encounter choice: its number, its counter rate, its name, description and
/// resource keys, and two effect key and value pairs. Every field is a number or a string, so the
/// field-by-field copy shares nothing that can change.
/// </summary>
[System.Serializable]
public class BossEncounter_Data
{
    public int _Num;
    public float _CounterRate;
    public string _SelectNameIndex = string.Empty;
    public string _SelectDescriptionIndex = string.Empty;
    public string _ResourceIndex = string.Empty;
    public string _EffectIndex01 = string.Empty;
    public float _EffectValue01;
    public string _EffectIndex02 = string.Empty;
    public float _EffectValue02;

    public BossEncounter_Data()
    {
    }

    public BossEncounter_Data(BossEncounter_Data data)
    {
        _Num = data._Num;
        _CounterRate = data._CounterRate;
        _SelectNameIndex = data._SelectNameIndex;
        _SelectDescriptionIndex = data._SelectDescriptionIndex;
        _ResourceIndex = data._ResourceIndex;
        _EffectIndex01 = data._EffectIndex01;
        _EffectValue01 = data._EffectValue01;
        _EffectIndex02 = data._EffectIndex02;
        _EffectValue02 = data._EffectValue02;
    }
}
