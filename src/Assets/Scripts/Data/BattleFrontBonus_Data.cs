/// <summary>
/// Holds one battlefront bonus row: the effect index, status text keys and value, the number of
/// stages it lasts, and its policy and force points. It also carries per-condition text and
/// intimacy arrays. The copy constructor clones all three arrays, so a copy can be edited without
/// touching the source.
/// </summary>
[System.Serializable]
public class BattleFrontBonus_Data
{
    public int _EffectIndex;
    public string _StatusName = string.Empty;
    public string _StatusDescription = string.Empty;
    public float _StatusValue;
    public int _StageLimit;
    public int _PolicyPoint;
    public int _ForcePoint;
    /// <summary>
    /// The arrays default to empty, not null, so the copy constructor can clone a default instance.
    /// </summary>
    public string[] a_ConditionDescription = new string[0];
    public int[] a_Intimacy = new int[0];
    public int[] a_IntimacyCount = new int[0];

    public BattleFrontBonus_Data()
    {
    }

    public BattleFrontBonus_Data(BattleFrontBonus_Data data)
    {
        _EffectIndex = data._EffectIndex;
        _StatusName = data._StatusName;
        _StatusDescription = data._StatusDescription;
        _StatusValue = data._StatusValue;
        _StageLimit = data._StageLimit;
        _PolicyPoint = data._PolicyPoint;
        _ForcePoint = data._ForcePoint;
        a_ConditionDescription = (string[])data.a_ConditionDescription.Clone();
        a_Intimacy = (int[])data.a_Intimacy.Clone();
        a_IntimacyCount = (int[])data.a_IntimacyCount.Clone();
    }
}
