/// <summary>
/// Enum with one member, _TP_Bomber, which is therefore also its default value of 0.
/// </summary>
public enum TargetPriority
{
    _TP_Bomber
}
