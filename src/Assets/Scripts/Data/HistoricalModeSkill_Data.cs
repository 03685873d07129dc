/// <summary>
/// Serializable record of one historical skill: string index, type, name, description and icon
/// indexes, cost, cool time, duration and one status value. The copy constructor copies all nine
/// fields.
/// </summary>
[System.Serializable]
public class HistoricalModeSkill_Data
{
    public string _Index = string.Empty;
    public int _Type;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _IconResourceIndex = string.Empty;
    public int _SkillCost;
    public float _SkillCoolTime;
    public float _DurationTime;
    public float _StatusValue01;

    /// <summary>
    /// Kept because declaring the copy constructor removes the implicit parameterless one.
    /// </summary>
    public HistoricalModeSkill_Data()
    {
    }

    public HistoricalModeSkill_Data(HistoricalModeSkill_Data data)
    {
        _Index = data._Index;
        _Type = data._Type;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _IconResourceIndex = data._IconResourceIndex;
        _SkillCost = data._SkillCost;
        _SkillCoolTime = data._SkillCoolTime;
        _DurationTime = data._DurationTime;
        _StatusValue01 = data._StatusValue01;
    }
}
