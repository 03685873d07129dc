using UnityEngine;
using System.Collections.Generic;

public class Explosion_Pool : MonoBehaviour {
    public Transform _ThisT;

    public Transform _ExplosionT;

    public static Explosion_Pool _Explosion_Pool;

    public float _WaitingTime;
    public int _PoolCreateCount = 3;
    public List<Explosion_Method> l_UseExplosionPool = new List<Explosion_Method>(); // Used Pool List
    public List<Explosion_Method> l_UsedExplosionPool = new List<Explosion_Method>(); // Waiting Pool List

    public float _ExplosionScale = 1;

    public Vector2 _RandomVerticalInterval = Vector2.zero;
    public Vector2 _RandomTimeInterval = Vector2.zero;

    bool _InitStatusEnd;

    // Use this for initialization
    void Start () {
	
    }

    public bool IsInitStatusEnd () {
        return _InitStatusEnd;
    }

    void InitStatus () {
        if(IsInitStatusEnd () == true) {
            return;
        }

        if( !_Explosion_Pool ) {
            _Explosion_Pool = this;
        }

        _ThisT = transform;
        _ExplosionT = _ThisT.GetChild( 0 );

        CreateExplosion(_PoolCreateCount);

        _InitStatusEnd = true;
    }
	
    // Update is called once per frame
    void Update () {
        InitStatus ();
        if( IsInitStatusEnd () == false ) {
            return;
        }
    }

    void CreateExplosion( int count ) {
        _ExplosionT.gameObject.SetActive (true);
        for( int i=0;i<count;++i ) {
            Transform _GameObj = Instantiate (_ExplosionT, Vector3.up * 1000, Quaternion.identity) as Transform;
            _GameObj.parent = transform;
            Explosion_Method _ExplosionMethod = _GameObj.GetComponent<Explosion_Method>();
            l_UsedExplosionPool.Add ( _ExplosionMethod );
            _GameObj.gameObject.SetActive (false);
        }
        _ExplosionT.gameObject.SetActive (false);
    }

    public List<Explosion_Method> UseExplosion( Air_Method data, Transform groundT, int count, List<int> l_ChargeLevel ) {
        List<Explosion_Method> l_ReturnExplosion = new List<Explosion_Method>();
        List<float> l_StartTime = ExplosionTimingSetting( count );
        List<Vector3> l_ExplosionPos = ExplosionPointSetting( data._ThisT.position, count );

        for( int i = 0; i < count; i++ ) {
            int explosionLevel = l_ChargeLevel [i/2];
            if( explosionLevel == 0 ) {
                continue;
            }

            // We create the object as many as the pool you want to use.
            // 사용하고자 하는 Pool만큼 오브젝트를 생성 시켜준다
            if( l_UsedExplosionPool.Count == 0 ) {
                CreateExplosion( 1 ); 
            }

            if(i % 2 == 0) {
                l_ReturnExplosion.Add( l_UsedExplosionPool[ 0 ] );
            }
            l_UsedExplosionPool[ 0 ].InitData ( explosionLevel, data, groundT, l_ExplosionPos [ i ], l_StartTime [i] );

            l_UseExplosionPool.Add ( l_UsedExplosionPool[ 0 ] );     // The object is added to the used list.
            l_UsedExplosionPool.RemoveAt (0);                     // We subtracted from the first list.
        }

        return l_ReturnExplosion;
    }

    List<Vector3> ExplosionPointSetting( Vector3 planePos, int count ) {
        List<Vector3> l_ReturnPos = new List<Vector3>();

        for( int i = 0; i < count; i++ ) {
            Vector3 explosionPos = planePos;
            explosionPos.x *= 6;
            explosionPos.z += 600;

            // Random horizontal offset
            explosionPos += Vector3.right * Random.Range( -300f, 300f );
            // Each explosion lies further ahead along the scroll direction
            explosionPos += Vector3.forward * Game_Manager._Game_Manager.GetScrollSpeed() * i * 3;

            // Explosion height to be applied
            // 적용될 폭격 높이
            RaycastHit _Ray;

            // Applying Ray with given parameters
            // 주어진 파라미터에 맞추어 Ray 적용
            _Ray = new RaycastHit();
            if( Physics.Raycast( explosionPos,                 // Ray Origin
                                 Vector3.down,                 // Ray Direction
                                 out _Ray,                     // Raycast Structure
                                 65536f ) ) {                  // Ray return distance
                explosionPos = _Ray.point + Vector3.up * 100;
            }

            l_ReturnPos.Add ( explosionPos );
        }

        return l_ReturnPos;
    }

    // Timing of bombardment at constant intervals
    List<float> ExplosionTimingSetting( int count ) {
        List<float> l_ReturnSetting = new List<float>();

        for( int i = 0; i < count; i++ ) {
            float _Timing = Random.Range( _RandomTimeInterval.x, _RandomTimeInterval.y );
            _Timing += Time.time + _WaitingTime + i * 0.3f;

            l_ReturnSetting.Add ( _Timing );
        }

        return l_ReturnSetting;
    }

    // We return to the pool of objects
    public void UsedExplosion( Explosion_Method data ) {
        data._ThisT.parent = _ThisT;

        l_UseExplosionPool.Remove(data);
        l_UsedExplosionPool.Add(data);
    }
}
