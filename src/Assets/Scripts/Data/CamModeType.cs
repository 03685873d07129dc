//Camera_Manager modes (CamModeUI buttons 0, 1, 2).
public enum CamModeType
{
    Normal,
    Dynamic,
    Tail
}
