//Game_Manager.BossDifficulty: 0..3 choose UI_Manager's texts _07.._10.
public enum ARankDifficulty
{
    EZ,
    NM,
    HD,
    IM
}
