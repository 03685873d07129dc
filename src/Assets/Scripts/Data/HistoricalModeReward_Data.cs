/// <summary>
/// Reward table entry; HistoricalModeContainer.SetReward draws entries at random, weighted by
/// _RewardRate.
/// </summary>
[System.Serializable]
public class HistoricalModeReward_Data
{
    public string _RewardType = string.Empty;
    public string _RandomType = string.Empty;
    public float _RewardRate;
    public string _RewardStatusIndex = string.Empty;
    public int _Min;
    public int _Max;
}
