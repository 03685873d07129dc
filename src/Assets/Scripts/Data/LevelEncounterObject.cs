/// <summary>
/// Three encounter object kinds numbered from 1, so 0 matches none of them.
/// </summary>
public enum LevelEncounterObject
{
    Zeppelin = 1,
    Balloon = 2,
    EliteBalloon = 3
}
