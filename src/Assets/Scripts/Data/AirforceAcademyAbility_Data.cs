/// <summary>
/// Holds one row of academy ability data: text and icon keys, the unlock stage, costs, growth
/// factors, status values and timing values. The copy constructor builds a separate instance and
/// clones the status value array, so changing a copy's values leaves the source row untouched.
/// </summary>
[System.Serializable]
public class AirforceAcademyAbility_Data
{
    public int _AbilityIndex;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _IconResourceIndex = string.Empty;
    public int _UnlockStage;
    public int _MaxCount;
    public int _DefaultOrder;
    public int _DefaultFame;
    public float _InceaseFameFactor;
    public string _AbilityStatus = string.Empty;
    /// <summary>
    /// Starts as an empty array rather than null, so the copy constructor's Clone also works on a
    /// default instance.
    /// </summary>
    public float[] _StatusValue = new float[0];
    public float _InceaseValue;
    public string _ConditionIndex = string.Empty;
    public float _ConditionValue;
    public float _CoolTime;
    public float _EffectTime;
    public float _EffectCycle;
    public float _MaxExp;
    public float _IncreaseExp;

    public AirforceAcademyAbility_Data()
    {
    }

    public AirforceAcademyAbility_Data(AirforceAcademyAbility_Data data)
    {
        _AbilityIndex = data._AbilityIndex;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _IconResourceIndex = data._IconResourceIndex;
        _UnlockStage = data._UnlockStage;
        _MaxCount = data._MaxCount;
        _DefaultOrder = data._DefaultOrder;
        _DefaultFame = data._DefaultFame;
        _InceaseFameFactor = data._InceaseFameFactor;
        _AbilityStatus = data._AbilityStatus;
        // Only the array needs cloning; the strings are shared references, but a string cannot be
        // changed in place.
        _StatusValue = (float[])data._StatusValue.Clone();
        _InceaseValue = data._InceaseValue;
        _ConditionIndex = data._ConditionIndex;
        _ConditionValue = data._ConditionValue;
        _CoolTime = data._CoolTime;
        _EffectTime = data._EffectTime;
        _EffectCycle = data._EffectCycle;
        _MaxExp = data._MaxExp;
        _IncreaseExp = data._IncreaseExp;
    }
}
