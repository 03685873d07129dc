/*
 * Drives one pooled ground explosion. InitData picks one of the child particle effects whose
 * parent name matches the plane's _BombEffect and stores a delayed start time and position. Each
 * Update after the start time moves the object to that position under the ground transform, plays
 * the effect and the plane's bomb sound, then returns the object to Explosion_Pool once it leaves
 * the camera area or its end time passes.
 */
using UnityEngine;
using System.Collections.Generic;

public class Explosion_Method : MonoBehaviour {
    public Transform _ThisT;

    public List<ParticleSystem> l_ExplosionP;
    /// <summary>
    /// An index into l_ExplosionP; -1 marks an idle object, and Update does nothing while it stays
    /// negative.
    /// </summary>
    public int _SelectedEffNum = -1;
    public int _Level;

    Air_Method _Air_Method;

    public float _StartTime;
    public float _EndTime;

    Transform _GroundT;

    Vector3 _ExplosionPos;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        if( Explosion_Pool._Explosion_Pool.IsInitStatusEnd () == false ) {
            return;
        }

        ExplosionControl ();
    }

    /// <summary>
    /// True only while a selected effect exists and its object is switched on; used to trigger
    /// playback and sound just once per use.
    /// </summary>
    public bool PlayEffActiveself() {
        return _SelectedEffNum >= 0 && 
               l_ExplosionP[ _SelectedEffNum ].gameObject.activeSelf == true;
    }

    void ExplosionControl() {
        if( _SelectedEffNum < 0 ) {
            return;
        }

        // Holds everything back until the staggered start time from the pool arrives.
        if( _StartTime < Time.time ) {
            if( PlayEffActiveself() == false ) {
                _ThisT.position = _ExplosionPos;

                // Placed in world space first, then parented to the ground so it follows the
                // ground's movement.
                _ThisT.parent = _GroundT;
                
                l_ExplosionP[ _SelectedEffNum ].gameObject.SetActive( true );
                l_ExplosionP[ _SelectedEffNum ].Play();

                _Air_Method._PlaneAudio.PlayAudio( _Air_Method._PlaneAudio._BombAM );
            }
            
            // Ends early when the object leaves the camera area; resetting the index to -1 makes
            // Update idle until the next InitData.
            if( Camera_Manager._Camera_Manager.CamAreaCheck ( _ThisT ) == false ||
                _EndTime < Time.time ) {
                l_ExplosionP[ _SelectedEffNum ].gameObject.SetActive( false );
                _SelectedEffNum = -1;

                gameObject.SetActive (false);
                Explosion_Pool._Explosion_Pool.UsedExplosion ( this );
            }
        }
    }

    /// <summary>
    /// The first call, detected by a null _ThisT, collects the three named child effects, recentres
    /// them and stops, clears and hides each, so the list is built once per object.
    /// </summary>
    public void InitData( int level, Air_Method data, Transform groundT, Vector3 pos, float startTime ) {
        if( _ThisT == null ) {
            _ThisT = transform;
            for( int i = 0; i < _ThisT.childCount; i++ ) {
                _ThisT.GetChild(i).localPosition = Vector3.zero;
                switch( _ThisT.GetChild(i).name ) {
                    case "Eff_Bomb_Explosion_01":
                    l_ExplosionP.Add( _ThisT.GetChild(i).GetChild(0).GetComponent<ParticleSystem>() );
                    l_ExplosionP[l_ExplosionP.Count - 1].Stop();
                    l_ExplosionP[l_ExplosionP.Count - 1].Clear();
                    l_ExplosionP[l_ExplosionP.Count - 1].gameObject.SetActive(false);
                    break;
                    case "Eff_Bomb_Explosion_02":
                    l_ExplosionP.Add( _ThisT.GetChild(i).GetChild(0).GetComponent<ParticleSystem>() );
                    l_ExplosionP[l_ExplosionP.Count - 1].Stop();
                    l_ExplosionP[l_ExplosionP.Count - 1].Clear();
                    l_ExplosionP[l_ExplosionP.Count - 1].gameObject.SetActive(false);
                    break;
                    case "Eff_Bomb_Explosion_03":
                    l_ExplosionP.Add( _ThisT.GetChild(i).GetChild(0).GetComponent<ParticleSystem>() );
                    l_ExplosionP[l_ExplosionP.Count - 1].Stop();
                    l_ExplosionP[l_ExplosionP.Count - 1].Clear();
                    l_ExplosionP[l_ExplosionP.Count - 1].gameObject.SetActive(false);
                    break;
                }
            }
        }

        _Level = level;

        _Air_Method = data;
        for( int i = 0; i < l_ExplosionP.Count; i++ ) {
            // Matches by the name of the particle's parent object, so child names must equal the
            // plane's _BombEffect string.
            if( l_ExplosionP[i].transform.parent.name.Equals( _Air_Method._PlaneStatus._BombEffect ) ) {
                _SelectedEffNum = i;
                break;
            }
        }

        _GroundT = groundT;
        _ExplosionPos = pos;

        _StartTime = startTime;
        // End is start plus the particle duration minus one second, e.g. start 12.0 with duration
        // 3 ends at 14.0.
        _EndTime = _StartTime + l_ExplosionP[_SelectedEffNum].duration - 1;

        gameObject.SetActive (true);
    }
}
