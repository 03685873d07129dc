/// <summary>
/// Three anti-air modes; None is the default value.
/// </summary>
public enum AntiAirType
{
    None,
    Manual,
    Auto
}
