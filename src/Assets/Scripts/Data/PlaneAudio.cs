/*
 * Keeps, for each plane sound kind, a list of clip names and the Audio_Method fetched for it.
 * SetPlaneAudio gets a fresh Audio_Method per kind from Audio_Pool, attached to the plane's
 * transform, with only the engine sound set to loop. The PlayAudio overloads then play a stored
 * method and do nothing while it is null, as before the first SetPlaneAudio call.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlaneAudio
{
    public List<string> l_EngineClip = new List<string>();
    public List<string> l_ShootClip = new List<string>();
    public List<string> l_HitClip = new List<string>();
    public List<string> l_DieClip = new List<string>();
    public List<string> l_FireClip = new List<string>();
    public List<string> l_EngineBreakClip = new List<string>();
    public List<string> l_BombClip = new List<string>();
    public List<string> l_BombDropClip = new List<string>();

    public Audio_Method _EngineAM;
    public Audio_Method _ShootAM;
    public Audio_Method _HitAM;
    public Audio_Method _DieAM;
    public Audio_Method _FireAM;
    public Audio_Method _EngineBreakAM;
    public Audio_Method _BombAM;
    public Audio_Method _BombDropAM;

    public void SetPlaneAudio(Air_Method air)
    {
        _EngineAM = UseAudio(_EngineAM, air._ThisT, l_EngineClip, true);
        _ShootAM = UseAudio(_ShootAM, air._ThisT, l_ShootClip, false);
        _HitAM = UseAudio(_HitAM, air._ThisT, l_HitClip, false);
        _DieAM = UseAudio(_DieAM, air._ThisT, l_DieClip, false);
        _FireAM = UseAudio(_FireAM, air._ThisT, l_FireClip, false);
        _EngineBreakAM = UseAudio(_EngineBreakAM, air._ThisT, l_EngineBreakClip, false);
        _BombAM = UseAudio(_BombAM, air._ThisT, l_BombClip, false);
        _BombDropAM = UseAudio(_BombDropAM, air._ThisT, l_BombDropClip, false);
    }

    Audio_Method UseAudio(Audio_Method lastAM, Transform planeT, List<string> l_Clip, bool isLoop)
    {
        // Hands any previous method back through ReturnPool first, so calling SetPlaneAudio again
        // replaces the methods instead of piling up new ones.
        if (lastAM != null)
        {
            lastAM.ReturnPool();
        }

        return Audio_Pool._Audio_Pool.UseAudio(planeT, l_Clip, AudioType.SE_Eff, 1, isLoop, true);
    }

    public void PlayAudio(Audio_Method audioMethod)
    {
        if (audioMethod != null)
        {
            audioMethod.PlayAudio();
        }
    }

    //rate 0..1 scales the volume
    public void PlayAudio(Audio_Method audioMethod, float rate)
    {
        if (audioMethod != null)
        {
            audioMethod.PlayAudio(rate);
        }
    }
}
