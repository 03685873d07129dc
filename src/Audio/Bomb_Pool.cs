using UnityEngine;
using System.Collections.Generic;

public class Bomb_Pool : MonoBehaviour {
    public Transform _ThisT;

    public Transform _BombT;

    public static Bomb_Pool _Bomb_Pool;

    public int _PoolCreateCount = 3;
    public List<Bomb_Method> l_UseBombPool = new List<Bomb_Method>();      // Used Pool List
    public List<Bomb_Method> l_UsedBombPool = new List<Bomb_Method>();      // Waiting Pool List

    public float _BombScale = 1;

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

        _Bomb_Pool = this;

        _ThisT = transform;
        _BombT = _ThisT.GetChild( 0 );

        EffectScaler _BombScaler = _BombT.GetComponent<EffectScaler>();
        if( _BombScaler == null ) {
            _BombScaler = _BombT.gameObject.AddComponent<EffectScaler>();
        }
        _BombScaler.OneShotScaleChange( _BombScale, true );

        CreateBomb (_PoolCreateCount);

        _InitStatusEnd = true;
    }
	
    // Update is called once per frame
    void Update () {
        InitStatus ();
        if( IsInitStatusEnd () == false ) {
            return;
        }
    }

    // Create Bomb
    void CreateBomb( int count ) {
        _BombT.gameObject.SetActive (true);

        for( int i=0;i<count;++i ) {
            Transform _GameObj = Instantiate (_BombT, Vector3.up * 1000, Quaternion.identity) as Transform;
            _GameObj.parent = transform;
            Bomb_Method _BombMethod = _GameObj.GetComponent<Bomb_Method>();
            l_UsedBombPool.Add ( _BombMethod );
            _GameObj.gameObject.SetActive (false);
        }

        _BombT.gameObject.SetActive (false);
    }

    // Use bomb
    public void UseBomb( Air_Method data, int bombCount ) {
        // If you do not have an available Bomb Pool
        // 사용할 수 있는 Bomb Pool이 없으면.
        if( l_UsedBombPool.Count == 0 ) {
            CreateBomb( 1 ); // We create the object as many as the pool you want to use.
            // 사용하고자 하는 Pool만큼 오브젝트를 생성 시켜준다
        }

        Bomb_Method _BombMethod = l_UsedBombPool[ 0 ];   // Pool one of the object
        l_UsedBombPool.RemoveAt (0);                     // We subtracted from the first list.
        l_UseBombPool.Add ( _BombMethod );                 // The object is added to the used list.

        _BombMethod.InitData ( data, bombCount );
    }

    // We return to the pool of objects
    public void UsedBomb( Bomb_Method data ) {
        data._ThisT.parent = _ThisT;

        l_UseBombPool.Remove(data);
        l_UsedBombPool.Add(data);
    }
}
