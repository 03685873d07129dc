[System.Serializable]
public class HistoricalModeReward_Data
{
    public string _RewardType = string.Empty;
    public string _RandomType = string.Empty;
    public float _RewardRate;
    public string _RewardStatusIndex = string.Empty;
    public int _Min;
    public int _Max;

    public HistoricalModeReward_Data()
    {
    }

    public HistoricalModeReward_Data(HistoricalModeReward_Data data)
    {
        _RewardType = data._RewardType;
        _RandomType = data._RandomType;
        _RewardRate = data._RewardRate;
        _RewardStatusIndex = data._RewardStatusIndex;
        _Min = data._Min;
        _Max = data._Max;
    }
}
