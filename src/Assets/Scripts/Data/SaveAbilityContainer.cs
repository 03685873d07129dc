// What a save keeps of an academy ability (ES2UserType_SaveAbilityContainer): its index and level.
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
