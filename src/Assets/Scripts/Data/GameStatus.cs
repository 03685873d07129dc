//Battle state of Game_Manager / HistoricalMode_Manager: waiting between waves, dog-fight, boss event, air raid.
public enum GameStatus
{
    S_Wate,
    S_Fight,
    S_Event,
    S_Attack
}
