//heal, damage, HP, speed
public enum LevelEncounterObject_Effect
{
    Eff_1 = 1,
    Eff_2 = 2,
    Eff_3 = 3,
    Eff_4 = 4
}
