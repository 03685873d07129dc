/// <summary>
/// Serializable pair of an index and an integer bonus.
/// </summary>
[System.Serializable]
public class GroundBonus_Data
{
    public int _Index;
    public int _Bonus;
}
