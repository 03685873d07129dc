/*
 * A pooled sound player. InitData places it either under a parent or at the parent's position
 * under the pool's world root. PlayAudio sets the volume from the pool and option settings and
 * plays a random clip, and ReturnPool stops it and hands it back to Audio_Pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class Audio_Method : MonoBehaviour
{
    public Transform _ThisT;
    public AudioSource _AudioSource;
    public List<AudioClip> l_AudioClip = new List<AudioClip>();
    public AudioType _AudioType;
    public bool _IsLoop;

    //localUse: the sound moves with parentT
    public void InitData(Transform parentT, List<AudioClip> l_Clip, AudioType type, int volumeType, bool isLoop, bool localUse)
    {
        _ThisT = transform;
        _AudioSource = GetComponent<AudioSource>();

        l_AudioClip = l_Clip;
        _AudioType = type;
        _IsLoop = isLoop;

        if (localUse)
        {
            _ThisT.parent = parentT;
            _ThisT.localPosition = Vector3.zero;
        }
        else
        {
            // A world sound copies the parent's position once and then stays in place.
            _ThisT.parent = Audio_Pool._Audio_Pool._AudioWorldRootT;
            _ThisT.position = parentT.position;
        }

        gameObject.SetActive(true);
    }

    public void PlayAudio()
    {
        PlayAudio(1f);
    }

    //a looping sound already playing only follows the rate
    public void PlayAudio(float rate)
    {
        // The volume is the pool volume times the mixed volume times the SE or BGM option times
        // rate, for example 1 × 0.5 × 0.8 × 1 = 0.4.
        _AudioSource.volume = Volume() * rate;

        if (_IsLoop && _AudioSource.isPlaying)
        {
            return;
        }

        // Integer Random.Range excludes the maximum, so every clip can be picked; the list needs
        // at least one clip.
        _AudioSource.clip = l_AudioClip[Random.Range(0, l_AudioClip.Count)];
        _AudioSource.loop = _IsLoop;
        _AudioSource.Play();
    }

    public void ReturnPool()
    {
        _AudioSource.Stop();
        Audio_Pool._Audio_Pool.UsedAudio(this);
        gameObject.SetActive(false);
    }

    float Volume()
    {
        float volume = Audio_Pool._Audio_Pool._Volume * Audio_Pool._Audio_Pool._MixedVolume;

        // Any type other than SE_Eff uses the BGM volume option.
        if (_AudioType == AudioType.SE_Eff)
        {
            return volume * Option_Manager._Option_Manager._Option_Data._SEVolume;
        }

        return volume * Option_Manager._Option_Manager._Option_Data._BGMVolume;
    }
}
