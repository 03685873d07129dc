/// <summary>
/// Enumerates four game states; S_Wate is 0 and therefore the default value.
/// </summary>
public enum GameStatus
{
    S_Wate,
    S_Fight,
    S_Event,
    S_Attack
}
