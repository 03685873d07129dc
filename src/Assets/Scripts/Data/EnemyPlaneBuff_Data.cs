/// <summary>
/// Serializable enemy plane buff record with an index, a name index, an effect cycle and an effect
/// value; the copy constructor copies all four.
/// </summary>
[System.Serializable]
public class EnemyPlaneBuff_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public float _EffectCycle;
    public int _EffectValue;

    public EnemyPlaneBuff_Data()
    {
    }

    public EnemyPlaneBuff_Data(EnemyPlaneBuff_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _EffectCycle = data._EffectCycle;
        _EffectValue = data._EffectValue;
    }
}
