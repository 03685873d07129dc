//The game's own sound kinds (Audio_Pool picks the clip folder by it); global, not UnityEngine's.
public enum AudioType
{
    BGM_Air,
    BGM_Ground,
    BGM_System,
    SE_Eff
}
