/// <summary>
/// Resource categories for allies, enemies, encounters, terrain, targets and the opening.
/// </summary>
public enum ResourceType
{
    AllyAttacker,
    AllyFighter,
    EnemyBomber,
    EnemyFighter,
    Ace,
    Zeppelin,
    Balloon,
    Terrain,
    TargetPoint,
    HistoricalModeOpening
}
