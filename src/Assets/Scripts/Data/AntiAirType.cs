//How the player's bomber turrets aim: no touch, held aim point, tapped target.
public enum AntiAirType
{
    None,
    Manual,
    Auto
}
