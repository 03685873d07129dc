/// <summary>
/// Serializable tier slot: tier number, plane index, icon key and tier upgrade cost, with a
/// field-by-field copy constructor.
/// </summary>
[System.Serializable]
public class PlaneTier_Data
{
    public int _Tier;
    public int _PlaneIndex;
    public string _IconResource = "None"; // "None": no plane (empty slot)
    public int _TierUpgradeCost;

    public PlaneTier_Data()
    {
    }

    public PlaneTier_Data(PlaneTier_Data data)
    {
        _Tier = data._Tier;
        _PlaneIndex = data._PlaneIndex;
        _IconResource = data._IconResource;
        _TierUpgradeCost = data._TierUpgradeCost;
    }
}
