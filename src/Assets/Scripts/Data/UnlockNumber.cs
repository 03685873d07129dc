/// <summary>
/// Holds one named integer, Unlock_AntiAirNum, fixed at 5.
/// </summary>
public enum UnlockNumber
{
    Unlock_AntiAirNum = 5
}
