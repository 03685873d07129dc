/// <summary>
/// Accumulates leaderboard progress. The max stage and the ad-view count keep the highest value
/// passed in, fame is added into a Money_Data, and down counts are summed. The copy constructor
/// builds a new Money_Data from the source's.
/// </summary>
[System.Serializable]
public class LeaderBoardContainer
{
    public int _MaxStage;
    public int _ViewAdCount;
    public Money_Data _GetFameMD;
    public int _DownCount;

    public LeaderBoardContainer()
    {
        _MaxStage = 0;
        _ViewAdCount = 0;
        _GetFameMD = new Money_Data();
        _DownCount = 0;
    }

    public LeaderBoardContainer(LeaderBoardContainer data)
    {
        _MaxStage = data._MaxStage;
        _ViewAdCount = data._ViewAdCount;
        _GetFameMD = new Money_Data(data._GetFameMD);
        _DownCount = data._DownCount;
    }

    public void MaxStageCheck(int stage)
    {
        // Stage 12 after a record of 15 leaves 15; only a higher stage replaces the record.
        if (stage > _MaxStage)
        {
            _MaxStage = stage;
        }
    }

    public void GetFameCheck(int fame)
    {
        _GetFameMD.Plus(fame);
    }

    // the achievement's step count
    public void ViewAdCountCheck(int count)
    {
        if (count > _ViewAdCount)
        {
            _ViewAdCount = count;
        }
    }

    public void DownCountCheck(int count)
    {
        _DownCount += count;
    }
}
