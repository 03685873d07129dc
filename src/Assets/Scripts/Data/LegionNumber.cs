//Index of a legion in Game_Manager.l_LegionList (the order LevelSetting builds them; Air_Method uses the same raw numbers).
public enum LegionNumber
{
    AllyBomber,
    AllyFighter,
    EnemyFlight,
    EnemyBoss,
    EnemyAce,
    Zeppelin,
    Balloon,
    EliteBalloon
}
