//Air_Method._TargetPriority.
public enum TargetPriority
{
    _TP_Bomber
}
