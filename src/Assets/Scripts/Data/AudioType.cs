//Audio_Pool's clip folders (not UnityEngine's)
public enum AudioType
{
    BGM_Air,
    BGM_Ground,
    BGM_System,
    SE_Eff
}
