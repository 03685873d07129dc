// An air force academy ability (LocalGame_Data.l_AbilityContainer, built from its table) and its level (0 = not learnt).
[System.Serializable]
public class AbilityContainer
{
    public int _SkillIndex;
    public int _SkillLevel;
    public AirforceAcademyAbility_Data _SkillData;

    public AbilityContainer()
    {
        _SkillIndex = 0;
        _SkillLevel = 0;
        _SkillData = new AirforceAcademyAbility_Data();
    }

    // a copy with its own row, so that LocalGame_Data.AcademySkillStatusConvert can add the level to it without touching the table
    public AbilityContainer(AbilityContainer data)
    {
        _SkillIndex = data._SkillIndex;
        _SkillLevel = data._SkillLevel;
        _SkillData = new AirforceAcademyAbility_Data(data._SkillData);
    }
}
