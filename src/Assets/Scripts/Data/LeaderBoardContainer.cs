// The player's records for the leaderboards (saved by ES2UserType_LeaderBoardContainer): best stage, ads watched,
// Fame earned in all and enemy planes downed in all.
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

    // a stage cleared (LocalGame_Data.NextStage)
    public void MaxStageCheck(int stage)
    {
        if (stage > _MaxStage)
        {
            _MaxStage = stage;
        }
    }

    // Fame earned by a commander return (LocalGame_Data.CommanderReturn)
    public void GetFameCheck(int fame)
    {
        _GetFameMD.Plus(fame);
    }

    // ads watched so far (Achievement_Manager.AdView passes the achievement's step count)
    public void ViewAdCountCheck(int count)
    {
        if (count > _ViewAdCount)
        {
            _ViewAdCount = count;
        }
    }

    // a wave's enemy planes, all downed (Game_Manager / HistoricalMode_Manager.WaveEndCheck)
    public void DownCountCheck(int count)
    {
        _DownCount += count;
    }
}
