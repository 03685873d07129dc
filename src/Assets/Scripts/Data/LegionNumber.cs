//Index in Game_Manager.l_LegionList
public enum LegionNumber
{
    /// <summary>
    /// Values run from 0 in declaration order, so reordering shifts every later index.
    /// </summary>
    AllyBomber,
    AllyFighter,
    EnemyFlight,
    EnemyBoss,
    EnemyAce,
    Zeppelin,
    Balloon,
    EliteBalloon
}
