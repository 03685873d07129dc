/// <summary>
/// Holds one step of the daily reward list; DayOnceReward_Data pays out its _RewardOrders.
/// </summary>
[System.Serializable]
public class DailyReward_Data
{
    public int _RewardCount;
    public int _RewardOrders;
}
