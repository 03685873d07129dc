/// <summary>
/// Serializable save record of a skill index and level, both starting at zero.
/// </summary>
[System.Serializable]
public class SaveAbilityContainer
{
    public int _SkillIndex;
    public int _SkillLevel;

    public SaveAbilityContainer()
    {
        _SkillIndex = 0;
        _SkillLevel = 0;
    }
}
