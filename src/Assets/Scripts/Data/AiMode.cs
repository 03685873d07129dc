//Auto: allies follow the player's target
public enum AiMode
{
    _AM_Auto,
    _AM_Manual
}
