/// <summary>
/// Holds one daily quest row. DayOnceQuest_Data.AddStack and QuestCheck compare event counts
/// against _ConditionIndex and _ConditionValue, and RewardCheck reads _RewardValue and scales it
/// for Budget. Copying goes field by field.
/// </summary>
[System.Serializable]
public class DailyQuest_Data
{
    public int _Index;
    public float _MissionRate;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _ConditionIndex = string.Empty; // counter key, e.g. QUEST_Boss
    public int _ConditionValue;
    public int _RewardValue;

    public DailyQuest_Data()
    {
    }

    public DailyQuest_Data(DailyQuest_Data data)
    {
        _Index = data._Index;
        _MissionRate = data._MissionRate;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _ConditionIndex = data._ConditionIndex;
        _ConditionValue = data._ConditionValue;
        _RewardValue = data._RewardValue;
    }
}
