/// <summary>
/// Serializable stage range from _MinStage to _MaxStage with fame factors for stage, bomber tier,
/// fighter tier and added planes, plus a field-by-field copy constructor.
/// </summary>
[System.Serializable]
public class Return_Data
{
    public int _MinStage;
    public int _MaxStage;
    public float _StageFameFactor;
    public float _BomberTierFameFactor;
    public float _FighterTierFameFactor;
    public float _AddPlaneFameFactor;

    public Return_Data()
    {
    }

    public Return_Data(Return_Data data)
    {
        _MinStage = data._MinStage;
        _MaxStage = data._MaxStage;
        _StageFameFactor = data._StageFameFactor;
        _BomberTierFameFactor = data._BomberTierFameFactor;
        _FighterTierFameFactor = data._FighterTierFameFactor;
        _AddPlaneFameFactor = data._AddPlaneFameFactor;
    }
}
