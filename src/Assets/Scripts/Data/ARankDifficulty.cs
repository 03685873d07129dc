//Game_Manager.BossDifficulty 0..3
public enum ARankDifficulty
{
    /// <summary>
    /// These are declared in ascending order, so casting an int from 0 to 3 gives EZ, NM, HD and
    /// IM.
    /// </summary>
    EZ,
    NM,
    HD,
    IM
}
