/*
 * Plays a pooled particle burst fixed to a plane's body, stops its emission after roughly the time
 * needed to emit bombCount particles, and after a further _ReturnTimeInterval switches itself off
 * and hands itself back through Bomb_Pool.UsedBomb. Update does nothing until Bomb_Pool is ready.
 */
using UnityEngine;

public class Bomb_Method : MonoBehaviour {
    public Transform _ThisT;

    public ParticleSystem _BombP;

    public float _EndTime;
    public float _ReturnTime;

    public float _ReturnTimeInterval;

    // Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
        if( Bomb_Pool._Bomb_Pool.IsInitStatusEnd () == false ) {
            return;
        }

        if( _EndTime < Time.time &&
            _BombP != null &&
            _BombP.isPlaying == true ) {
            _BombP.Stop ();
        }

        if( _ReturnTime < Time.time ) {
            gameObject.SetActive (false);
            Bomb_Pool._Bomb_Pool.UsedBomb ( this );
        }
    }

    public void InitData( Air_Method data, int bombCount ) {
        if( _ThisT == null ) {
            _ThisT = transform;
        }

        if( _BombP == null ) {
            _BombP = GetComponent<ParticleSystem>();
        }

        _ThisT.parent = data._BodyT;
        _ThisT.localPosition = Vector3.zero;
        _ThisT.localRotation = Quaternion.identity;

        // Emission time is particle count over the emission rate plus 0.1 s, e.g. 20 bombs at 40
        // per second gives Time.time + 0.6.
        _EndTime = Time.time + ((float)bombCount / _BombP.emission.rate.constantMax)
                             + 0.1f;
        _ReturnTime = _EndTime + _ReturnTimeInterval;
        
        gameObject.SetActive (true);
        _BombP.Play ();
    }
}
