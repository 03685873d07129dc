//LevelEncounterObject_Data._Index of the random encounters (0 is an empty row).
public enum LevelEncounterObject
{
    Zeppelin = 1,
    Balloon = 2,
    EliteBalloon = 3
}
