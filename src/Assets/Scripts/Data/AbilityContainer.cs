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

    // own copy of the row: the level is added to it
    public AbilityContainer(AbilityContainer data)
    {
        _SkillIndex = data._SkillIndex;
        _SkillLevel = data._SkillLevel;
        _SkillData = new AirforceAcademyAbility_Data(data._SkillData);
    }
}
