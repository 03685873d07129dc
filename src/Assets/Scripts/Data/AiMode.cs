//AntiAir_Manager's AI aim toggle: the allies follow the player's target (Auto) or choose their own (Manual).
public enum AiMode
{
    _AM_Auto,
    _AM_Manual
}
