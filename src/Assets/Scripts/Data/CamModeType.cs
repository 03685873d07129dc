/// <summary>
/// Three camera modes; Normal is the default value.
/// </summary>
public enum CamModeType
{
    Normal,
    Dynamic,
    Tail
}
