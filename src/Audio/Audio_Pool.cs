/*
 * Keeps a pool of clones of the first child object, each carrying an Audio_Method, and hands them
 * out for playback. The first Update runs InitStatus, which finds the template, makes the starting
 * clones and sets the ready flag, so UseAudio relies on that first frame having passed. UseAudio
 * takes the oldest idle clone, builds its clip list through SelectClipList and passes everything
 * to Audio_Method.InitData. UsedAudio puts a clone back under the pool. The two lists hold in-use
 * and idle clones, and the static _Audio_Pool points at the first pool to initialize.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class Audio_Pool : MonoBehaviour {
    /// <summary>
    /// Set only when still empty, so a second pool in the scene keeps its lists but is never
    /// reached through this field.
    /// </summary>
    public static Audio_Pool _Audio_Pool;

    public Transform _ThisT;

    public Transform _AudioWorldRootT;
    public Transform _AudioT;
    public Transform _AudioListenerT;

    public AudioSource _NormalAudioSourceData;         // Audio Object Original
    public List<AudioSource> l_OriginalAudioSourceData = new List<AudioSource>(); // Audio Specific Object

    /// <summary>
    /// Inspector-assigned clips that SE_Eff requests are matched against by clip name instead of
    /// being loaded from Resources.
    /// </summary>
    public List<AudioClip> l_SoundEffClip;

    /// <summary>
    /// Number of idle clones built during initialization; later demand grows the pool one clone at
    /// a time.
    /// </summary>
    public int _PoolCreateCount = 3;

    public float _Volume = 1;            // volume
    public float _MixedVolume = 1;          // Mixed volume

    /// <summary>
    /// Ready flag set at the end of InitStatus; other scripts poll it through IsInitStatusEnd
    /// before using the pool.
    /// </summary>
    bool _InitStatusEnd;

    List<Audio_Method> l_UseAudioPool = new List<Audio_Method>();      // Used Pool List
    List<Audio_Method> l_UsedAudioPool = new List<Audio_Method>();      // Waiting Pool List
	
    // Use this for initialization
    void Start () {
	
    }

    public bool IsInitStatusEnd () {
        return _InitStatusEnd;
    }

    /// <summary>
    /// Runs only once; later calls return at the flag check.
    /// </summary>
    void InitStatus () {
        if(IsInitStatusEnd () == true) {
            return;
        }

        if( !_Audio_Pool ) {
            _Audio_Pool = this;
        }

        _ThisT = transform;
        // The first child is the template that every pooled clone is copied from, so the prefab
        // must keep it at child index 0.
        _AudioT = _ThisT.GetChild( 0 );
        _NormalAudioSourceData = _AudioT.GetComponent<AudioSource>();

        // Builds an empty object at the world origin with identity rotation and keeps its
        // transform in _AudioWorldRootT.
        GameObject _AudioWorldRootObj = new GameObject();
        _AudioWorldRootObj.name = "AudioWorldRoot";
        _AudioWorldRootT = _AudioWorldRootObj.transform;
        _AudioWorldRootT.position = Vector3.zero;
        _AudioWorldRootT.rotation = Quaternion.identity;

        CreateAudio (_PoolCreateCount);

        _InitStatusEnd = true;
    }
	
    // Update is called once per frame
    void Update () {
        // Initialization happens lazily here on the first frame rather than in Start.
        InitStatus ();
        if( IsInitStatusEnd () == false ) {
            return;
        }
    }

    /// <summary>
    /// Builds clips for one request; for the three BGM types each index is appended to a folder
    /// path, e.g. BGM_Ground with "Field" loads "Audio/BGM_Ground/Field". Resources.Load yields
    /// null for a missing path, and that null is still added, so the list length equals the index
    /// count.
    /// </summary>
    List<AudioClip>  SelectClipList( List<string> l_ResourceIndex, AudioType type ) {
        List<AudioClip> l_Temp = new List<AudioClip> ();

        switch( type ) {
            case AudioType.BGM_Air:
                for( int i = 0; i < l_ResourceIndex.Count; ++i ) {
                    StringBuilder _str = new StringBuilder("Audio/BGM_Air/");
                    _str.Append(l_ResourceIndex[i]);

                    l_Temp.Add( Resources.Load ( _str.ToString (), typeof( AudioClip ) ) as AudioClip );
                }
                break;
            case AudioType.BGM_Ground:
                for( int i = 0; i < l_ResourceIndex.Count; ++i ) {
                    StringBuilder _str = new StringBuilder("Audio/BGM_Ground/");
                    _str.Append(l_ResourceIndex[i]);

                    l_Temp.Add( Resources.Load ( _str.ToString (), typeof( AudioClip ) ) as AudioClip );
                }
                break;
            case AudioType.BGM_System:
                for( int i = 0; i < l_ResourceIndex.Count; ++i ) {
                    StringBuilder _str = new StringBuilder("Audio/BGM_System/");
                    _str.Append(l_ResourceIndex[i]);

                    l_Temp.Add( Resources.Load ( _str.ToString (), typeof( AudioClip ) ) as AudioClip );
                }
                break;
            // Sound effects follow l_SoundEffClip order, not request order, and each clip is added
            // at most once however often its name is requested; null slots are skipped and any
            // other type leaves the list empty.
            case AudioType.SE_Eff:
                for( int i = 0; i < l_SoundEffClip.Count; ++i ) {
                    if( l_SoundEffClip[i] == null ) {
                        continue;
                    }
                    foreach( string index in l_ResourceIndex ) {
                        if( index.Equals( l_SoundEffClip[ i ].name ) ) {
                            l_Temp.Add( l_SoundEffClip[ i ] );
                            break;
                        }
                    }
                }
                break;
        }

        return l_Temp;
    }

    // Audio Create
    void CreateAudio( int count ) {
        // The template is switched on while cloning so each clone is created active and its
        // components can run Awake, then clone and template are switched off.
        _AudioT.gameObject.SetActive (true);

        for( int i=0;i<count;++i ) {
            // Clones start 1000 units above the origin, out of the way until used.
            Transform _GameObj = Instantiate (_AudioT, Vector3.up * 1000, Quaternion.identity) as Transform;
            _GameObj.parent = transform;
            Audio_Method _AudioMethod = _GameObj.GetComponent<Audio_Method>();
            l_UsedAudioPool.Add ( _AudioMethod );
            _GameObj.gameObject.SetActive (false);
        }

        _AudioT.gameObject.SetActive (false);
    }

    // Audio Use
    public Audio_Method UseAudio( Transform parentT, List<string> l_ResourceIndex, AudioType type, int volumeType, bool isLoop, bool localUse ) {
        // If you do not have an available Audio Pool
        // 사용할 수 있는 Audio Pool이 없으면.
        if( l_UsedAudioPool.Count == 0 ) {
            CreateAudio( 1 ); // We create the object as many as the pool you want to use.
            // 사용하고자 하는 Pool만큼 오브젝트를 생성 시켜준다
        }

        // Takes from the front while UsedAudio appends at the back, so idle clones are reused
        // oldest first.
        Audio_Method _AudioMethod = l_UsedAudioPool[ 0 ];   // Pool one of the object
        l_UsedAudioPool.RemoveAt (0);                     // We subtracted from the first list.
        l_UseAudioPool.Add ( _AudioMethod );                 // The object is added to the used list.

        List<AudioClip> l_AudioClip = SelectClipList( l_ResourceIndex, type );
        // No matching clip gives null, so callers must check the result.
        if( l_AudioClip.Count == 0 ) {
            return null;
        }

        _AudioMethod.InitData( parentT, l_AudioClip, type, volumeType, isLoop, localUse );

        return _AudioMethod;
    }

    // We return to the pool of objects
    public void UsedAudio( Audio_Method data ) {
        // Reparents under the pool and resets its local pose; the active state is not changed
        // here, and calling this twice for one clone adds it to the idle list twice.
        data._ThisT.parent = _ThisT;
        data._ThisT.localPosition = Vector3.zero;
        data._ThisT.localRotation = Quaternion.identity;

        l_UseAudioPool.Remove(data);
        l_UsedAudioPool.Add(data);
    }
}
