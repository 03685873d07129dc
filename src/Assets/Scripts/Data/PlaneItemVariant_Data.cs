/// <summary>
/// Serializable item variant: string index, name and description keys, default fame cost, fame cost
/// increase factor and maximum upgrade count, with a field-by-field copy constructor.
/// </summary>
[System.Serializable]
public class PlaneItemVariant_Data
{
    public string _Index = string.Empty;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public int _DefaultFameCost;
    public float _IncreaseFameCostFactor;
    public int _MaxUpgradeCount;

    public PlaneItemVariant_Data()
    {
    }

    public PlaneItemVariant_Data(PlaneItemVariant_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _DefaultFameCost = data._DefaultFameCost;
        _IncreaseFameCostFactor = data._IncreaseFameCostFactor;
        _MaxUpgradeCount = data._MaxUpgradeCount;
    }
}
