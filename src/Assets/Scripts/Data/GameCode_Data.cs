/// <summary>
/// Result of a code check: the code itself, or a status word such as Used or Wrong, plus the reward
/// orders to credit.
/// </summary>
[System.Serializable]
public class GameCode_Data
{
    public string _CodeName = string.Empty;
    public int _RewardOrders;

    public GameCode_Data()
    {
    }

    public GameCode_Data(GameCode_Data data)
    {
        _CodeName = data._CodeName;
        _RewardOrders = data._RewardOrders;
    }
}
