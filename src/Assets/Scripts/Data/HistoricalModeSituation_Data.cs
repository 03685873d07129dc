/*
 * Serializable record of a situation text index with lists of condition, skill index and skill
 * text index strings.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeSituation_Data
{
    public string _SituationTextIndex = string.Empty;
    public List<string> l_SituationCondition = new List<string>();
    public List<string> l_SituationSkillIndex = new List<string>();
    public List<string> l_SituationSkillTextIndex = new List<string>();
}
