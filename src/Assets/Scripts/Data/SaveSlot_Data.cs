/// <summary>
/// Serializable saved state of one plane slot; Slot_Data.LoadSlot_Data restores the tier and both
/// timers from it.
/// </summary>
[System.Serializable]
public class SaveSlot_Data
{
    public float _Health;
    public float _RetireTimer;
    public float _RepairCoolTimer;
    public PlaneTier_Data _CurrentTier_Data;

    public SaveSlot_Data()
    {
        _Health = 0;
        _RetireTimer = 0;
        _RepairCoolTimer = 0;
        _CurrentTier_Data = new PlaneTier_Data();
    }
}
