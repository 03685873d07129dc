using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeSituation_Data
{
    public string _SituationTextIndex = string.Empty;
    public List<string> l_SituationCondition = new List<string>();
    public List<string> l_SituationSkillIndex = new List<string>();
    public List<string> l_SituationSkillTextIndex = new List<string>();

    public HistoricalModeSituation_Data()
    {
    }

    public HistoricalModeSituation_Data(HistoricalModeSituation_Data data)
    {
        _SituationTextIndex = data._SituationTextIndex;
        l_SituationCondition = new List<string>(data.l_SituationCondition);
        l_SituationSkillIndex = new List<string>(data.l_SituationSkillIndex);
        l_SituationSkillTextIndex = new List<string>(data.l_SituationSkillTextIndex);
    }
}
