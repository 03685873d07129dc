using UnityEngine;
using System.Collections;
using System.Collections.Generic; //LIST 사용
using System.Text;

/// <summary>
/// Lifecycle state kept in _OS. ObjectStatusControl rewrites it every frame from health, legion
/// index and game status. While it is O_Idle, ObjectStatusControl returns false, so Update skips
/// action choice, debuffs and flight integration.
/// </summary>
public enum ObjectStatus
{
    O_Return,
    O_Idle,
    O_Standby,
    O_Live,
    O_Retreat,
    O_Dead,
    O_Cruise
}

/// <summary>
/// Speed command consumed by AirMove. Acceleration adds _MoveAccel per second. Normal moves toward
/// a cruising speed. Deceleration moves toward _OptimizedSpeedOfTurn. The result is clamped to the
/// current min/max speed.
/// </summary>
public enum MoveStatus
{
    M_Acceleration,
    M_Deceleration,
    M_Normal
}

/// <summary>
/// Turn command consumed by AirTurn. Left lowers the signed _TurnSpeed and right raises it, each by
/// _TurnAccel per second. Normal steps it back toward zero.
/// </summary>
public enum TurnStatus
{
    T_Left,
    T_Right,
    T_Normal
}

/// <summary>
/// The member names must stay identical to the handler method names A_Offence, A_Defence and so on.
/// AirAction dispatches with Invoke(_AS.ToString()), so renaming one side without the other makes
/// the call find no method and the unit keeps its previous _MS/_TS commands.
/// </summary>
public enum ActionStatus
{
    A_Offence,
    A_Defence,
    A_Normal,
    A_Detection,
    A_ReturnArea,
    A_Retreat,
    A_Fall
}

/// <summary>
/// Position of the target relative to this plane. StrategicStatusControl computes it first from two
/// turn circles (Left/Right), then from a 90-degree front/back test.
/// </summary>
public enum StrategicLocationStatus
{
    RP_Forward,
    RP_Back,
    RP_Left,
    RP_Right
}

/// <summary>
/// RV_Near when the target's heading points at this plane within 90 degrees, RV_Far otherwise, as
/// computed in StrategicStatusControl.
/// </summary>
public enum StrategicDirectionStatus
{
    RV_Near,
    RV_Far
}


/// <summary>
/// One instance per unit. Fields mix inspector-set references (prefabs, audio) with per-frame
/// state. Methods assume InitData has assigned the transforms and a Runtime*Custom call has built
/// the body before Update does real work.
/// </summary>
public class Air_Method : MonoBehaviour
{
    //------Init------
    public int _LegionListNum;
    /// <summary>
    /// Legion group numbers this unit belongs to. TargetSelect and AntiAirTargetSelect skip every
    /// legion whose own l_LegionNum shares any value with this list, which keeps allies from
    /// targeting each other. InitData stores the caller's list object itself, so later changes to
    /// that list are seen here.
    /// </summary>
    public List<int> l_LegionNum = new List<int>(); //보스배제용

    /// <summary>
    /// Index inside the legion's l_Data list. For custom units (legion 5 and up), part 0 owns the
    /// root movement and firing, while parts 1 and 2 are passive offsets set in SetCustomPosition.
    /// </summary>
    public int _ListNum; //이 값은 유닛의 본래 넘버
    public EnemyType _EnemyType;

    public TargetPriority _TargetPriority = TargetPriority._TP_Bomber;
    /// <summary>
    /// Distance placed behind _FormationPoint on spawn. Init adds its bonus argument to it, and
    /// Retry passes a value that already contains it again.
    /// </summary>
    public float _SafeDistance = 20f;
    /// <summary>
    /// Offset in the local space of _GuideT. Init, SetRelocating and the cruise steering convert it
    /// with TransformPoint, so the formation slot moves and turns with the guide.
    /// </summary>
    public Vector3 _FormationPoint;
    Vector3 _FormationNoisePoint = Vector3.zero;
    float _FormationNoiseInterval;

    //------BaseCalculation------
    public PlaneStatus _PlaneStatus = new PlaneStatus();
    /// <summary>
    /// Divides the per-frame velocity change in GravityForceCheck before it is converted to g, so
    /// 0.5 doubles the measured load.
    /// </summary>
    float _Scale = 0.5f;
    public float _AirBreakCoefficient = 0.7f;
    /// <summary>
    /// Half extents of the manager's war area, refreshed only when WarAreaCheck runs.
    /// </summary>
    Vector3 _WarArea = Vector3.zero;
    /// <summary>
    /// Centre of the war box, also refreshed only in WarAreaCheck. ActionStatusControl steers
    /// toward whatever value the last check left here.
    /// </summary>
    Vector3 _WarCenter = Vector3.zero;
    public ObjectStatus _OS = ObjectStatus.O_Idle;
    public MoveStatus _MS = MoveStatus.M_Normal;
    public TurnStatus _TS = TurnStatus.T_Normal;
    public ActionStatus _AS = ActionStatus.A_Normal;
    /// <summary>
    /// Clamp for _GF. It is also the upper end of the latency interpolation in GravityForceCheck.
    /// </summary>
    float _MaxGF = 9f;
    /// <summary>
    /// Slot 0 holds the previous frame's velocity and slot 1 the current one. GravityForceCheck
    /// differences them and then shifts slot 1 into slot 0.
    /// </summary>
    public Vector3[] _ForceVec = new Vector3[2];

    //@CustomPlane
    public Vector3 _CustomMoveVec = Vector3.zero;
    /// <summary>
    /// Desired offset of a custom unit from the Game_Manager transform, rolled in SetCustomPosition
    /// with z fixed at 700. CustomAirMove steers toward its x and uses it to place the root.
    /// </summary>
    Vector3 _CustomSortPos = Vector3.zero;
    /// <summary>
    /// Limit on the lateral speed of a custom unit, used both for the random start drift and for
    /// the clamps in CustomAirMove.
    /// </summary>
    float _CustomSideSpeed = 3f;

    /// <summary>
    /// Camera_Manager's transform in normal mode, HistoricalMode_Manager's otherwise. It anchors
    /// the war box and the "more than 300 units behind" despawn tests.
    /// </summary>
    public Transform _WorldT;
    /// <summary>
    /// Parent root of the unit. Custom units and falling airships move this transform instead of
    /// _ThisT.
    /// </summary>
    public Transform _RootT;
    /// <summary>
    /// Formation guide whose local space holds _FormationPoint.
    /// </summary>
    public Transform _GuideT;
    public Transform _ThisT;
    public Transform _BodyT;
    public Transform _TargetT;
    /// <summary>
    /// Component of the current target. The AI methods read its status, turn speed, body roll and
    /// _IsAttack, and HitControl applies damage through it.
    /// </summary>
    public Air_Method _TargetMethod;
    /// <summary>
    /// Preferred target stored by InitBackData. TargetSelect returns it ahead of the cone search
    /// while it is alive and outside this unit's search angle.
    /// </summary>
    public Transform _BackT;
    public Air_Method _BackMethod;
    /// <summary>
    /// Chooses, in SetDamageCheck, whether InitBackData is called with this component or with null
    /// after a hit.
    /// </summary>
    public bool _BackCheck;

    //@Editor
    bool _InitStatusEnd;

    /// <summary>
    /// Copied each Update from whichever manager exists. When both exist, the
    /// HistoricalMode_Manager value wins because it is read second.
    /// </summary>
    GameStatus _GameStatus;
    /// <summary>
    /// Seconds spent continuously outside the war box, accumulated by RetreatTimeCheck.
    /// </summary>
    float _RetreatTime;
    /// <summary>
    /// Counts down from 0 to the negative repair interval in RepairControl.
    /// </summary>
    float _RepairTime;
    MeshFilter _MeshFilter;
    Transform _MeshCenterT;
    SphereCollider _TouchColliderSC;
    CapsuleCollider _TouchColliderCC;

    /// <summary>
    /// Size of the first child mesh's bounds, scaled by that child's local scale only. It sizes the
    /// capsule and hit colliders and the part offsets of custom units.
    /// </summary>
    public Vector3 _MeshBound;

    /// <summary>
    /// Body prefab requested by SetBody. BodyChange instantiates it, or only removes the current
    /// body when it is null.
    /// </summary>
    GameObject _NextBodyG;
    /// <summary>
    /// Time after which TargetSelect runs a fresh search. Before it, the cached _TargetT is reused.
    /// </summary>
    float _TargetTimer;

    //@New
    public RelativeFlyingStatus _RelativeFlyingStatus;
    /// <summary>
    /// Slot 0 predicts this plane's state at the encounter time. Slot 1 predicts a target's state
    /// and is reused for lead aiming by the bomber and anti-air code.
    /// </summary>
    public PredictionFlyingStatus[] _PredictionFlyingStatus;

    public StrategicLocationStatus _NowSLS;
    public StrategicDirectionStatus _NowSDS;
    public StrategicLocationStatus _LaterSLS;
    public StrategicDirectionStatus _LaterSDS;
    /// <summary>
    /// Selects between the two branches of A_Defence. Only the false branch can run unless
    /// something else sets it.
    /// </summary>
    bool _DefenceType; //0은 일반 지그재그 moveacc // 1 TH

    public FlyingStatus _FlyingStatus;

    /// <summary>
    /// Stopping distance from StackEnergyVelocity. It is compared with target distance to switch
    /// between accelerating and braking.
    /// </summary>
    public float _StackMoveDistance;
    /// <summary>
    /// Angle that the current turn rate would sweep while decaying to zero. The steering code
    /// counter-steers once the remaining angle falls below it.
    /// </summary>
    public float _StackTurnAngle;
    /// <summary>
    /// Absolute g load measured in GravityForceCheck, in the range 0 to _MaxGF.
    /// </summary>
    public float _GF;

    /// <summary>
    /// Earliest time the ActionStatus handler may run again. It spaces AI decisions by the plane's
    /// latency values.
    /// </summary>
    float _AI_Timer;

    //@CustomPlane
    public LevelEncounterObject_Data _LevelEncounterObject_Data;
    /// <summary>
    /// Negative random speed rolled in SetCustomPosition. Added to the scroll speed, it makes
    /// custom units move slower than the scroll.
    /// </summary>
    float _CustomSpeed;
    /// <summary>
    /// Makes the critical effect of a destroyed airship part play and be reparented only once per
    /// life. SetCustomPosition clears it again.
    /// </summary>
    bool _IsCustomPartDestroy;
    /// <summary>
    /// When set, CustomAirMove drives the airship off to the side, downward and backward instead of
    /// holding its station.
    /// </summary>
    bool _CustomRetreat;

    /// <summary>
    /// Iterator advanced by hand once per CustomAirAction call instead of being started as a
    /// coroutine. It is created lazily and never recreated.
    /// </summary>
    IEnumerator _ZeppelinMaterial;

    /// <summary>
    /// Holds the parachute prefab until InitStatus replaces it with a scene clone.
    /// </summary>
    public Transform _Parachute;
    public Parachute_Method _Parachute_Method;

    //@Attack
    public bool _IsAttack;
    /// <summary>
    /// True when the current attack would deal damage. Set alongside _IsAttack, which alone only
    /// drives effects and sounds.
    /// </summary>
    public bool _IsDamage;
    /// <summary>
    /// Cycle timer for legion 3's event gunfire. It is reset to 6 and fires while above 2, which
    /// gives about four seconds of fire and two of silence.
    /// </summary>
    float _AttackWaitTime;
    /// <summary>
    /// Earliest time the legion 0 bomber may search for a new target in AntiAirType.None mode.
    /// </summary>
    float _TargetSelectDelay;
    /// <summary>
    /// Next time a hit may be applied. AttackTimeingControl advances it by _Atk_BurstSpeed01.
    /// </summary>
    float _BurstTime;
    /// <summary>
    /// Next time the shoot sound may play, advanced by _SoundTime.
    /// </summary>
    float _BurstSoundTime;
    /// <summary>
    /// Kills scored by this unit since it was last shot down. The attacker increments it in
    /// HitControl and the victim resets its own count to 0 when its health reaches zero.
    /// </summary>
    public int _DownCount;

    /// <summary>
    /// Not read by any method in this class.
    /// </summary>
    float _EnemyBuffHealth;
    float _EnemyBuffMaxHealth;

    int _LastPlaneIndex;

    /// <summary>
    /// Clone of the touch-collider object that carries the solid hit collider. It is created once
    /// in InitPlaneEff and reused afterwards.
    /// </summary>
    Transform _HitColliderRoot;
    SphereCollider _HitColliderSC;
    CapsuleCollider _HitColliderCC;

    //@Eff
    Transform _EffectRootT;
    /// <summary>
    /// Gun effect points built by SetWeaponPoint from children named "01".
    /// </summary>
    List<EffectPoint> l_Weapon01 = new List<EffectPoint>();
    /// <summary>
    /// Cleared, stopped and played with the other weapon lists, but SetWeaponPoint adds no entries
    /// to it.
    /// </summary>
    List<EffectPoint> l_Weapon02 = new List<EffectPoint>();
    List<EffectPoint> l_Weapon03 = new List<EffectPoint>();
    /// <summary>
    /// Contrail effects toggled each frame in AirAction by speed and roll.
    /// </summary>
    List<EffectPoint> l_TrailEff = new List<EffectPoint>();

    //@Emergency
    float _FireTimer;
    /// <summary>
    /// Next time the burn damage tick applies.
    /// </summary>
    float _FireCycle;
    Buff_Data _FireBD;
    /// <summary>
    /// End time of the engine-break debuff, where 0 means inactive. It follows the same rule as
    /// _FireTimer.
    /// </summary>
    float _BreakTimer;
    Buff_Data _BreakBD;

    /// <summary>
    /// Body child named "JetRoot". It is kept rather than destroyed and is shown or hidden by
    /// JetEffControl.
    /// </summary>
    Transform _JetRootT;
    EffectPoint _DestroyEff;
    EffectPoint _CriticalEff;
    /// <summary>
    /// Falling-death effect, selected per body name in SetDestroyPoint.
    /// </summary>
    public EffectPoint _FallEff;
    EffectPoint _FireEff;
    EffectPoint _BreakEff;
    EffectPoint _WeakPointEff;

    //@Sound
    public PlaneAudio _PlaneAudio;
    /// <summary>
    /// Not used by any method in this class.
    /// </summary>
    public PlaneAudio _CustomPlaneAudio;

    public WeakPoint _WeakPoint;




    /// <summary>
    /// Setup is deliberately not done here. InitStatus runs from Update so it can wait until a
    /// manager reports IsInitStatusEnd.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Becomes true once InitStatus has created the prediction helpers and the parachute clone.
    /// </summary>
    public bool IsInitStatusEnd()
    {
        return _InitStatusEnd;
    }

    /// <summary>
    /// Runs every frame until one of the two managers is ready, then builds the relative and
    /// prediction helpers and clones the parachute prefab. Both manager blocks do the same work.
    /// The _InitStatusEnd guard stops later calls, but both blocks can run in the frame where it is
    /// set.
    /// </summary>
    void InitStatus()
    {
        if (IsInitStatusEnd() == true)
        {
            return;
        }

        if (Game_Manager._Game_Manager != null && Game_Manager._Game_Manager.IsInitStatusEnd() == true)
        {
            _RelativeFlyingStatus = new RelativeFlyingStatus();
            _PredictionFlyingStatus = new PredictionFlyingStatus[2];

            for (int i = 0; i < _PredictionFlyingStatus.Length; i++)
            {
                _PredictionFlyingStatus[i] = new PredictionFlyingStatus();
            }

            // The field previously held the prefab. After this line it refers to the scene
            // instance, which ObjectStatusControl later checks for activeSelf.
            _Parachute = Instantiate(_Parachute, Vector3.zero, Quaternion.identity);
            _Parachute.name += " - LegionListNum : " + _LegionListNum.ToString();
            _Parachute_Method = _Parachute.GetComponent<Parachute_Method>();

            _InitStatusEnd = true;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null && HistoricalMode_Manager._HistoricalMode_Manager.IsInitStatusEnd() == true)
        {
            _RelativeFlyingStatus = new RelativeFlyingStatus();
            _PredictionFlyingStatus = new PredictionFlyingStatus[2];

            for (int i = 0; i < _PredictionFlyingStatus.Length; i++)
            {
                _PredictionFlyingStatus[i] = new PredictionFlyingStatus();
            }

            _Parachute = Instantiate(_Parachute, Vector3.zero, Quaternion.identity);
            _Parachute.name += " - LegionListNum : " + _LegionListNum.ToString();
            _Parachute_Method = _Parachute.GetComponent<Parachute_Method>();

            _InitStatusEnd = true;
        }
    }

    /// <summary>
    /// Fixed frame order: status settling, then action choice, then debuffs, then flight and guns.
    /// ActionStatusControl relies on _OS being final for this frame, and AirAction relies on _AS,
    /// _MS and _TS chosen before it.
    /// </summary>
    void Update()
    {
        // Called every frame because managers may finish initialising after this component starts.
        InitStatus();

        if (IsInitStatusEnd() == false)
        {
            return;
        }

        // Paused frames change no state, so timers based on Time.time still advance while
        // deltaTime-based motion stops.
        if (Time.timeScale == 0)
        {
            return;
        }

        // Only the status is copied. Every other manager value is read directly where it is
        // needed.
        if (Game_Manager._Game_Manager != null)
        {
            _GameStatus = Game_Manager._Game_Manager._GameStatus;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            _GameStatus = HistoricalMode_Manager._HistoricalMode_Manager._GameStatus;
        }

        // A false return means either nothing should happen this frame, or the custom unit already
        // moved itself inside ObjectStatusControl.
        if (ObjectStatusControl() == false)
        {
            return;
        }

        ActionStatusControl();
        EmergencyStatus();
        AirAction();
    }

    /// <summary>
    /// Box test of _ThisT against the war area. X and z use the manager's half extents around a
    /// centre pushed forward from _WorldT; y uses a fixed band of 70 below to 100 above the centre.
    /// A disabled axis counts as inside. Example: war area (200, 0, 600) gives half (100, 0, 300)
    /// and a centre 250 ahead of _WorldT, so z must lie between 50 behind and 550 ahead of _WorldT,
    /// and x within ±100 of its x.
    /// </summary>
    public bool WarAreaCheck(bool isX, bool isY, bool isZ)
    {
        if (Game_Manager._Game_Manager != null)
        {
            _WarArea = Game_Manager._Game_Manager._WarArea * 0.5f;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            _WarArea = HistoricalMode_Manager._HistoricalMode_Manager._WarArea * 0.5f;
        }

        // Shifting the centre forward by half the depth minus 50 keeps the box's back face 50
        // units behind _WorldT instead of centring the box on it.
        _WarCenter = _WorldT.position + Vector3.forward * (_WarArea.z - 50f);

        bool isXPlaneX = true;
        bool isYPlaneY = true;
        bool isZPlaneZ = true;

        if (isX == true)
        {
            float leftEx = _WarCenter.x - _WarArea.x;
            float rightEx = _WarCenter.x + _WarArea.x;
            isXPlaneX = _ThisT.position.x > leftEx && _ThisT.position.x < rightEx;
        }

        if (isY == true)
        {
            float upEx = _WarCenter.y + 100f;
            float downEx = _WarCenter.y - 70f;
            isYPlaneY = _ThisT.position.y > downEx && _ThisT.position.y < upEx;
        }

        if (isZ == true)
        {
            float forwardEx = _WarCenter.z + _WarArea.z;
            float backEx = _WarCenter.z - _WarArea.z;
            isZPlaneZ = _ThisT.position.z > backEx && _ThisT.position.z < forwardEx;
        }

        return isXPlaneX && isYPlaneY && isZPlaneZ;
    }

    /// <summary>
    /// Returns true only after more than 3 seconds spent continuously outside the box. Any frame
    /// inside resets the timer, so brief excursions never trigger.
    /// </summary>
    public bool RetreatTimeCheck()
    {
        if (WarAreaCheck(true, true, true) == false) //오브젝트가 공격 범위 밖에 있는가?
        {
            _RetreatTime += Time.deltaTime; //후퇴 타이머 증가
        }
        else
        {
            _RetreatTime = 0f; //후퇴 타이머 초기화
        }

        return _RetreatTime > 3f; //타이머가 3초가 지났는가?
    }

    /// <summary>
    /// Heals only for units whose elite bonus string is "CUSTOM_Repair" and who are not at full
    /// health; the code treats a CheckHealth of 1f as full. The timer runs down to the negative
    /// interval, then heals and restarts. Example: _MinStatusRange 5 and _MaxStatusRange 10 at
    /// health 40 heal ceil(4.0) = 4 every 5 seconds. The heal is based on current health, not
    /// maximum.
    /// </summary>
    void RepairControl()
    {
        if (_PlaneStatus.CheckHealth() == 1f) //HP가 꽉 찬 상태일 때,
        {
            _RepairTime = 0f;
            return;
        }

        // The elite bonus is looked up by legion index, so every unit of the same legion shares
        // the same repair setting.
        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomEliteBonusStatusIndex(_LegionListNum).Equals("CUSTOM_Repair") == false)
        {
            return;
        }

        int Index = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomEliteBonusIndex(_LegionListNum);
        PlaneCustomStatus_Data PCS_D = Load_Manager._Load_Manager.SetPlaneCustomStatusData(Index);

        // Mathf.Clamp returns the bound exactly, which makes the equality test below reliable.
        _RepairTime = Mathf.Clamp(_RepairTime - Time.deltaTime, -PCS_D._MinStatusRange, 0);

        if (_RepairTime == -PCS_D._MinStatusRange)
        {
            _RepairTime = 0f;
            _PlaneStatus.ChangeHealth(Mathf.CeilToInt(_PlaneStatus._Health * PCS_D._MaxStatusRange * 0.01f));
        }
    }

    //오브젝트 활성화 여부 파악
    bool ObjectStatusControl()
    {
        // Settles _OS and returns whether the standard pipeline (ActionStatusControl,
        // EmergencyStatus, AirAction) should run. Idle units and units without a body stop here.
        // Retreating units pass straight through. Dead units are handled per legion. Living units
        // get a status from their legion and the game status. Units whose health just reached zero
        // are switched to their death state once; the status change sends later frames into the
        // earlier branches.
        if (_OS == ObjectStatus.O_Idle)
        {
            return false;
        }

        if (CheckBody() == false)
        {
            return false;
        }

        if (_OS == ObjectStatus.O_Retreat) //오브젝트의 상태가 후퇴일 때,
        {
            return true;
        }

        if (_OS == ObjectStatus.O_Dead) //오브젝트가 격추됬을 때,
        {
            // Dead planes of legions 0 to 4 keep flying through the pipeline (A_Fall) until the
            // parachute clone deactivates itself. Only then do they go idle, and only legions 2
            // and 4 report to the wave objective check.
            if (_LegionListNum < 5)
            {
                if (_Parachute.gameObject.activeSelf == false)
                {
                    ObjectStatusChange(ObjectStatus.O_Idle);

                    //격추 이벤트 동기화
                    if (_LegionListNum == 2 || _LegionListNum == 4)
                    {
                        if (Game_Manager._Game_Manager != null)
                        {
                            Game_Manager._Game_Manager.WaveObjectiveCheck();
                        }

                        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
                        {
                            HistoricalMode_Manager._HistoricalMode_Manager.WaveObjectiveCheck();
                        }
                    }
                }

                return true;
            }
            else if (_LegionListNum == 5)
            {
                // Only part 0 of the airship carries the falling motion. The passive parts return
                // early and are carried along by the shared root.
                if (_ListNum > 0) //리스트 번호가 0이 아니면,
                {
                    return false;
                }

                //진입 하강 가속
                float Ex = 0.3f;

                // Each frame, lateral speed decays toward 0 by 0.3, vertical speed drops by 1 down
                // to -10, and depth speed drops by 0.3 down to -50. The steps are per frame, so
                // the fall shape depends on frame rate.
                if (_CustomMoveVec.x > 0f)
                {
                    _CustomMoveVec.x = Mathf.Clamp(_CustomMoveVec.x - Ex, 0f, _CustomMoveVec.x);
                }
                else
                {
                    _CustomMoveVec.x = Mathf.Clamp(_CustomMoveVec.x - Ex, _CustomMoveVec.x, 0f);
                }

                Ex = 1f;

                _CustomMoveVec.y = Mathf.Clamp(_CustomMoveVec.y - Ex, -10f, 0f);

                Ex = 0.3f;

                _CustomMoveVec.z = Mathf.Clamp(_CustomMoveVec.z - Ex, -50f, _CustomMoveVec.z);

                // The root moves, so every part parented under it falls together. The unit is
                // retired below a height of -200.
                _RootT.position += _CustomMoveVec * Time.deltaTime;

                //오브젝트가 격추됬을 때,
                if (_RootT.position.y < -200f)
                {
                    ObjectStatusChange(ObjectStatus.O_Idle);
                }

                return false;
            }

            //격추 후 상승에서 배경쪽으로 이동
            if (_WorldT.position.z - _RootT.position.z > 300f)
            {
                // Other dead custom units stay until they fall more than 300 units behind _WorldT.
                ObjectStatusChange(ObjectStatus.O_Idle);
            }

            return false;
        }


        //오브젝트의 HP가 있는가?
        if (_PlaneStatus.CheckHealth() > 0f) //상태 : 지정해준 상태로 활성화
        {
            // Repair only applies in the normal game mode.
            if (Game_Manager._Game_Manager != null)
            {
                RepairControl();
            }

            // Living units reassert these effect states every frame, which undoes any leftovers
            // after a respawn.
            JetEffControl(true); //이펙트 : 살아 있는 파츠로 변경
            _DestroyEff.PlayEff(false); //이펙트 : 오브젝트 제거
            _CriticalEff.PlayEff(false);

            // Legion 0 always cruises. Legions 1, 2 and 4 fight only while the status is S_Fight,
            // or S_Event for legion 1, and take O_Return when outside the war box. Legion 3 always
            // cruises.
            if (_LegionListNum == 0)
            {
                ObjectStatusChange(ObjectStatus.O_Cruise);
            }
            else if (_LegionListNum == 1)
            {
                switch (_GameStatus)
                {
                    case GameStatus.S_Wate:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Attack:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Fight:
                        if (WarAreaCheck(true, true, true) == true)
                        {
                            ObjectStatusChange(ObjectStatus.O_Live);
                        }
                        else
                        {
                            ObjectStatusChange(ObjectStatus.O_Return);
                        }
                        break;

                    case GameStatus.S_Event:
                        if (WarAreaCheck(true, true, true) == true)
                        {
                            ObjectStatusChange(ObjectStatus.O_Live);
                        }
                        else
                        {
                            ObjectStatusChange(ObjectStatus.O_Return);
                        }
                        break;
                }
            }
            else if (_LegionListNum == 2)
            {
                switch (_GameStatus)
                {
                    case GameStatus.S_Wate:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Attack:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Fight:
                        if (WarAreaCheck(true, true, true) == true)
                        {
                            ObjectStatusChange(ObjectStatus.O_Live);
                        }
                        else
                        {
                            ObjectStatusChange(ObjectStatus.O_Return);
                        }
                        break;

                    case GameStatus.S_Event:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;
                }
            }
            else if (_LegionListNum == 3)
            {
                ObjectStatusChange(ObjectStatus.O_Cruise);
            }
            else if (_LegionListNum == 4)
            {
                switch (_GameStatus)
                {
                    case GameStatus.S_Wate:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Attack:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Fight:
                        if (WarAreaCheck(true, true, true) == true)
                        {
                            ObjectStatusChange(ObjectStatus.O_Live);
                        }
                        else
                        {
                            ObjectStatusChange(ObjectStatus.O_Return);
                        }
                        break;

                    case GameStatus.S_Event:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;
                }
            }
            else if (_LegionListNum == 5)
            {
                // The airship's branch reads Game_Manager directly, so legion 5 is only supported
                // in the normal game mode.
                switch (_GameStatus)
                {
                    case GameStatus.S_Wate:
                        //이벤트일 때,
                        if (Game_Manager._Game_Manager._EventData._Ready == true)
                        {
                            ObjectStatusChange(ObjectStatus.O_Return);
                        }
                        //공습일 때,
                        else if (Game_Manager._Game_Manager._AirRaidData._Ready == true)
                        {
                            // An air raid makes the airship leave through the _CustomRetreat path
                            // in CustomAirMove instead of holding station.
                            _CustomRetreat = true;
                            ObjectStatusChange(ObjectStatus.O_Return);
                        }
                        else
                        {
                            ObjectStatusChange(ObjectStatus.O_Cruise);
                        }
                        break;

                    case GameStatus.S_Attack:
                        _CustomRetreat = true;
                        ObjectStatusChange(ObjectStatus.O_Return);
                        // Deactivating the GameObject stops Update entirely, so the unit stays
                        // frozen until something reactivates it; BodyChange does this when a new
                        // body is set.
                        gameObject.SetActive(false);
                        break;

                    case GameStatus.S_Fight:
                        ObjectStatusChange(ObjectStatus.O_Cruise);
                        break;

                    case GameStatus.S_Event:
                        ObjectStatusChange(ObjectStatus.O_Return);
                        break;
                }

                // Custom units move and fire themselves here and return false, so the standard
                // pipeline, including fire and break ticks, never runs for them.
                CustomAirAction(); //커스텀 비행항목 제어
                return false;
            }
            else if (_LegionListNum == 6)
            {
                // Balloons of legions 6 and 7 cruise until they fall more than 300 units behind
                // _WorldT, then go idle.
                if (_WorldT.position.z - _RootT.position.z > 300f)
                {
                    ObjectStatusChange(ObjectStatus.O_Idle);
                }
                else
                {
                    ObjectStatusChange(ObjectStatus.O_Cruise);
                }

                CustomAirAction(); //커스텀 비행항목 제어
                return false;
            }
            else if (_LegionListNum == 7)
            {
                if (_WorldT.position.z - _RootT.position.z > 300f)
                {
                    ObjectStatusChange(ObjectStatus.O_Idle);
                }
                else
                {
                    ObjectStatusChange(ObjectStatus.O_Cruise);
                }

                CustomAirAction(); //커스텀 비행항목 제어
                return false;
            }

            return true;
        }

        // Reached on the first frame with zero health. Each branch changes _OS, so the next frame
        // is caught by the retreat or dead handling above and these one-time effects do not
        // repeat.
        if (_LegionListNum < 2) //Index == 0 OR 1(User 비행기)
        {
            StopEff(); //이펙트 제거

            // In the normal mode, user planes retreat rather than die: they keep flying backward
            // through the pipeline with the destroy effect playing.
            if (Game_Manager._Game_Manager != null)
            {
                ObjectStatusChange(ObjectStatus.O_Retreat);
                _PlaneAudio.PlayAudio(_PlaneAudio._DieAM);
                _DestroyEff.PlayEff(true);
            }

            if (HistoricalMode_Manager._HistoricalMode_Manager != null)
            {
                // In historical mode, user planes die like enemy planes, with hidden mesh, fall
                // effect and parachute, and their manager slot is marked as retired.
                ObjectStatusChange(ObjectStatus.O_Dead);
                if (_MeshFilter != null && _MeshFilter.gameObject.activeSelf == true)
                {
                    _MeshFilter.gameObject.SetActive(false);
                }
                _PlaneAudio.PlayAudio(_PlaneAudio._DieAM);
                _FallEff.PlayEff(true);
                _Parachute_Method.SetParachute(_ThisT, true);

                HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_ListNum].SetRetire();
            }

            return true;
        }
        else if (_LegionListNum < 5) //Index == 2 OR 3 OR 4
        {
            // Enemy planes hide their mesh and drop a parachute at their position. The dead branch
            // then keeps them in the pipeline until the parachute finishes.
            StopEff(); //이펙트 제거
            ObjectStatusChange(ObjectStatus.O_Dead);
            if (_MeshFilter != null && _MeshFilter.gameObject.activeSelf == true)
            {
                _MeshFilter.gameObject.SetActive(false); //Body 숨김
            }
            _PlaneAudio.PlayAudio(_PlaneAudio._DieAM);
            _FallEff.PlayEff(true);
            _Parachute_Method.SetParachute(_ThisT, true);
            return true;
        }
        else if (_LegionListNum == 5)
        {
            // Any airship part that reaches zero health plays the critical effect once and moves
            // that effect under the body's parent, so it stays with the unit rather than with the
            // body.
            if (_IsCustomPartDestroy == false)
            {
                StopEff(); //이펙트 제거

                _IsCustomPartDestroy = true;
                _CriticalEff.PlayEff(true);
                _CriticalEff._PointT.parent = _BodyT.parent;
            }

            //리스트 번호가 0일 시,
            if (_ListNum == 0)
            {
                // Part 0 keeps flying while any part of legion 5, itself included, still has
                // health. The destroy effect, the death tween and the reward (attacker index -1)
                // fire only after every part is at zero.
                bool isLive = false;

                // Reads Game_Manager's list, consistent with legion 5 being normal-mode only.
                for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList[_LegionListNum].l_Data.Count; i++)
                {
                    //살아있는 파츠가 있는가?
                    if (Game_Manager._Game_Manager.l_LegionList[_LegionListNum].l_Data[i]._PlaneStatus.CheckHealth() > 0f)
                    {
                        isLive = true;
                        break;
                    }
                }

                if (isLive == true)
                {
                    CustomAirAction(); //커스텀 비행항목 제어
                    return false;
                }

                StopEff(); //이펙트 제거

                _PlaneAudio.PlayAudio(_PlaneAudio._DieAM);
                _DestroyEff.PlayEff(true);

                _BodyT.GetComponent<TweenRotation>().PlayForward();

                Load_Manager._Load_Manager._LocalGame_Data.EnemyPlaneReward(-1, _LegionListNum, _ThisT, _DownCount);
            }

            ObjectStatusChange(ObjectStatus.O_Dead);
            return false;
        }

        // Remaining legions (6 and 7) are destroyed at once: mesh hidden, fall effect, reward with
        // attacker -1, then the dead branch waits for the 300-unit despawn.
        StopEff(); //이펙트 제거
        if (_MeshFilter != null && _MeshFilter.gameObject.activeSelf == true)
        {
            _MeshFilter.gameObject.SetActive(false); //Body 숨김
        }
        _PlaneAudio.PlayAudio(_PlaneAudio._DieAM);
        _FallEff.PlayEff(true);
        Load_Manager._Load_Manager._LocalGame_Data.EnemyPlaneReward(-1, _LegionListNum, _ThisT, _DownCount);
        ObjectStatusChange(ObjectStatus.O_Dead);
        return false;
    }

    public void ObjectStatusChange(ObjectStatus status)
    {
        _OS = status;
    }

    /// <summary>
    /// Parks the unit 10000 units up, out of play, until Init or SetRelocating places it. Only
    /// stores references and indices; no body or stats are loaded here.
    /// </summary>
    public void InitData(Transform rootT, Transform guideT, List<int> legionNum, int legionListNum, int listNum, Vector3 formationPoint)
    {
        _ThisT = transform;
        _ThisT.position = Vector3.up * 10000f;

        if (Game_Manager._Game_Manager != null)
        {
            // The camera transform serves as the world anchor in normal mode, and the historical
            // manager's own transform in historical mode.
            _WorldT = Camera_Manager._Camera_Manager._ThisT;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            _WorldT = HistoricalMode_Manager._HistoricalMode_Manager._ThisT;
        }

        _RootT = rootT;
        _GuideT = guideT;
        l_LegionNum = legionNum;

        _LegionListNum = legionListNum;
        _ListNum = listNum;

        _FormationPoint = formationPoint;
    }

    /// <summary>
    /// Respawns at the formation slot pushed back by _SafeDistance plus the bonus, with a random
    /// lateral shift of ±10, facing the guide's direction. Health and the weak point are reset.
    /// Does nothing when no body exists yet.
    /// </summary>
    public void Init(float bonusSafeDistance)
    {
        if (CheckBody() == false)
        {
            return;
        }

        if (_MeshFilter != null && _MeshFilter.gameObject.activeSelf == false)
        {
            _MeshFilter.gameObject.SetActive(true);
        }

        ObjectStatusChange(ObjectStatus.O_Live);

        _PlaneStatus.ResetHealth();
        InitWeakPoint();

        _ThisT.position = _GuideT.TransformPoint(_FormationPoint + Vector3.back * (_SafeDistance + bonusSafeDistance) + Vector3.right * Random.Range(-10f, 10f));
        _ThisT.rotation = _GuideT.rotation;
    }

    /// <summary>
    /// The bonus passed to Init already contains _SafeDistance, so the total backward offset is
    /// twice _SafeDistance, plus 300 for user planes. With the default 20 that is 340 for legions 0
    /// and 1 and 40 for the others.
    /// </summary>
    public void Retry()
    {
        if (_LegionListNum < 2)
        {
            Init(_SafeDistance + 300f);
        }
        else
        {
            Init(_SafeDistance);
        }

        // Custom units with customRefresh false also move the root back to a fresh station point
        // relative to the manager.
        if (_LegionListNum >= 5)
        {
            SetCustomPosition(false);
        }

        if (_MeshFilter != null && _MeshFilter.gameObject.activeSelf == false)
        {
            _MeshFilter.gameObject.SetActive(true);
        }

        // Clearing effects and zeroing both debuff timers lets FireStatus and BreakStatus trigger
        // again after the respawn.
        ClearEff();

        _FireTimer = 0f;
        _BreakTimer = 0f;
    }

    //메인 함수
    public void RuntimeCustom(Plane_Data planeData)
    {
        // Loads the body prefab for this legion, slot and plane index and uses the first filtered
        // result. Audio and effects are set up after SetBody because InitPlaneEff searches the new
        // body's children and clones the touch collider built by MeshCheck.
        ResourceFilter_Data RF_D = new ResourceFilter_Data();
        RF_D.ResourceFilter(_LegionListNum, _ListNum, planeData._Index); //본인 타입의 몸체 OBJ Load

        RuntimeStatusConvert(planeData); //실질적인 스탯 전환
        SetBody(RF_D.l_PlaneOBJ[0]); //구해진 오브젝트로 모양변경

        //Sound
        _PlaneAudio.SetPlaneAudio(this);

        //Eff
        InitPlaneEff(); //전투기의 이펙트 초기화
    }

    //메인 함수
    //Skill AI OR Air Status Customize
    public void RuntimeEnemyCustom()
    {
        // Enemy version: stats are left as they are. Custom legions are given their start position
        // after the body exists, because SetCustomPosition reads _BodyT and _MeshBound.
        ResourceFilter_Data RF_D = new ResourceFilter_Data();
        RF_D.ResourceFilter(_LegionListNum); //본인 타입의 몸체 OBJ Load

        SetBody(RF_D.l_PlaneOBJ[0]); //구해진 오브젝트로 모양변경

        //@CustomPlane
        if (_LegionListNum >= 5)
        {
            SetCustomPosition(true); //커스텀 플레인 위치 시작
        }

        //Sound
        _PlaneAudio.SetPlaneAudio(this);

        //Eff
        InitPlaneEff(); //전투기의 이펙트 초기화
    }


    //Historical Mode
    public void HistoricalModeRuntimeCustom(int waveCount)
    {
        // The wave's balance entry picks the enemy index, and the filter returns both the plane
        // data and the body for that wave.
        int Index = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCount]._WaveEnemyIndex;

        ResourceFilter_Data RF_D = new ResourceFilter_Data();
        RF_D.HistoricalModeResourceFilter(_LegionListNum, _ListNum, waveCount, Index); //본인 타입의 몸체 OBJ Load

        RuntimeStatusConvert(RF_D.l_Plane_Data[0]); //실질적인 스탯 전환
        SetBody(RF_D.l_PlaneOBJ[0]); //구해진 오브젝트로 모양변경

        //Sound
        _PlaneAudio.SetPlaneAudio(this);

        //Eff
        InitPlaneEff(); //전투기의 이펙트 초기화
    }

    //Historical Mode
    public void RuntimeAceCustom()
    {
        // Uses the ace index of wave 0 and filters with legion 0 regardless of this unit's own
        // legion.
        int Index = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[0]._UserAceIndex;

        ResourceFilter_Data RF_D = new ResourceFilter_Data();
        RF_D.HistoricalModeResourceFilter(0, _ListNum, 0, Index); //본인 타입의 몸체 OBJ Load

        RuntimeStatusConvert(RF_D.l_Plane_Data[0]); //실질적인 스탯 전환
        SetBody(RF_D.l_PlaneOBJ[0]); //구해진 오브젝트로 모양변경

        //Sound
        _PlaneAudio.SetPlaneAudio(this);

        //Eff
        InitPlaneEff(); //전투기의 이펙트 초기화
    }

    /// <summary>
    /// Keeps current health across a stat change: the old _Health is saved before SetPlaneStatus
    /// and handed to RefreshHealth afterwards. _FlyingStatus is replaced by a new object built from
    /// the updated stats. Returns early without a body.
    /// </summary>
    public void RuntimeStatusConvert(Plane_Data planeData)
    {
        if (CheckBody() == false)
        {
            return;
        }

        int lastH = _PlaneStatus._Health;

        _PlaneStatus.SetPlaneStatus(planeData);
        SetLoadHP(lastH);
        _FlyingStatus = new FlyingStatus(_PlaneStatus);
    }

    /// <summary>
    /// Unlike the Plane_Data overload, this one does not carry the previous health over.
    /// </summary>
    public void RuntimeStatusConvert(PlaneStatus planeStatus)
    {
        if (CheckBody() == false)
        {
            return;
        }

        _PlaneStatus.SetPlaneStatus(planeStatus);
        _FlyingStatus = new FlyingStatus(_PlaneStatus);
    }

    public void SetLoadHP(int lastHealth)
    {
        _PlaneStatus.RefreshHealth(lastHealth);
    }

    /// <summary>
    /// Switches whichever trigger collider MeshCheck created, the sphere for planes or the capsule
    /// for legion 5 and up.
    /// </summary>
    public void TouchColliderControl(bool isActive)
    {
        if (_TouchColliderSC != null)
        {
            _TouchColliderSC.enabled = isActive;
        }

        if (_TouchColliderCC != null)
        {
            _TouchColliderCC.enabled = isActive;
        }
    }

    /// <summary>
    /// Uses the first body child that has a MeshFilter; if none does, _MeshFilter ends up null,
    /// which the later null checks allow for. Creates the "TouchCollider" object once on layer 10
    /// with this unit's tag and centres it on the mesh bounds. Planes get a trigger sphere of
    /// radius 30. Other legions get a trigger capsule along the z axis (direction 2), sized from
    /// the bounds and scaled by 0.4 for legion 5. Example: bounds x 50, z 200 give radius 20 and
    /// height 80.
    /// </summary>
    public void MeshCheck()
    {
        for (int i = 0; i < _BodyT.childCount; i++)
        {
            _MeshFilter = _BodyT.GetChild(i).GetComponent<MeshFilter>();

            if (_MeshFilter == null)
            {
                continue;
            }

            if (_MeshCenterT == null)
            {
                _MeshCenterT = new GameObject().transform;
                _MeshCenterT.name = "TouchCollider";
                _MeshCenterT.parent = _ThisT;

                _MeshCenterT.tag = _ThisT.tag;
                _MeshCenterT.gameObject.layer = 10;
            }

            _MeshCenterT.position = _BodyT.GetChild(i).TransformPoint(_MeshFilter.mesh.bounds.center);

            _MeshBound = _MeshFilter.mesh.bounds.size;
            // Only the child's own local scale is applied, so parent scaling is not included in
            // _MeshBound.
            _MeshBound = new Vector3(_MeshBound.x * _MeshFilter.transform.localScale.x, _MeshBound.y * _MeshFilter.transform.localScale.y, _MeshBound.z * _MeshFilter.transform.localScale.z);

            //Plane
            if (_LegionListNum < 5)
            {
                _MeshCenterT.localRotation = Quaternion.identity;

                _TouchColliderSC = _MeshCenterT.gameObject.AddComponent<SphereCollider>();
                _TouchColliderSC.isTrigger = true;
                _TouchColliderSC.center = Vector3.zero;
                _TouchColliderSC.radius = 30f;
            }
            //Boss
            else
            {
                _TouchColliderCC = _MeshCenterT.gameObject.AddComponent<CapsuleCollider>();
                _TouchColliderCC.isTrigger = true;
                float Ex = 1f;

                if (_LegionListNum == 5)
                {
                    Ex = 0.4f;
                }

                _TouchColliderCC.radius = _MeshBound.x * Ex;
                _TouchColliderCC.height = _MeshBound.z * Ex;
                _TouchColliderCC.direction = 2;
            }

            break;
        }
    }

    /// <summary>
    /// Always applies the day fog colour to the first renderer's materials. Decals are written only
    /// for legions 0 and 1 in normal mode when no custom bomber or fighter skin is selected.
    /// </summary>
    public void DecalChange()
    {
        if (CheckBody() == false)
        {
            return;
        }

        bool isAllow = true;

        if (Game_Manager._Game_Manager != null)
        {
            if (_LegionListNum == 0 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex != 0)
            {
                isAllow = false;
            }

            if (_LegionListNum == 1 && Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex != 0)
            {
                isAllow = false;
            }
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            isAllow = false;
        }

        Renderer Rn = null;

        for (int i = 0; i < _BodyT.childCount; i++)
        {
            Rn = _BodyT.GetChild(i).GetComponent<Renderer>();

            if (Rn == null)
            {
                continue;
            }

            break;
        }

        if (Rn == null)
        {
            return;
        }

        Material[] mts = Rn.materials;

        for (int i = 0; i < mts.Length; i++)
        {
            if (isAllow == true && _LegionListNum < 2) //Index == 0 or 1
            {
                if (Load_Manager._Load_Manager._LocalGame_Data._SelectedDecalMap == null)
                {
                    // With no decal selected, the "Decal_None" texture fills both texture slots
                    // with a top light of 1.25. Otherwise the selected decal is combined with a
                    // light map looked up by renderer name, at 1.5.
                    Texture DefaultTexture = Load_Manager._Load_Manager.SelectDecalMap("Decal_None");
                    mts[i].SetTexture("_MainTex", DefaultTexture);

                    mts[i].SetTexture("_LayoutTexture", DefaultTexture);
                    mts[i].SetFloat("_TopLight", 1.25f);
                }
                else
                {
                    mts[i].SetTexture("_MainTex", Load_Manager._Load_Manager._LocalGame_Data._SelectedDecalMap);

                    mts[i].SetTexture("_LayoutTexture", Load_Manager._Load_Manager.SelectLightMap(Rn.name));
                    mts[i].SetFloat("_TopLight", 1.5f);
                }
            }

            mts[i].SetColor("_FogColor", Load_Manager._Load_Manager._LocalGame_Data.GetDayColor());
        }

        // The edited array is assigned back so the renderer uses the changed materials.
        Rn.materials = mts;
    }

    public void SetBody(GameObject bodyG)
    {
        _NextBodyG = bodyG;
        BodyChange();
    }

    /// <summary>
    /// Replaces the body. The old one is destroyed, and because Unity destroys at end of frame,
    /// CheckBody still reports the old body until then. The new instance is spawned at z -1000,
    /// then parented at the local origin, and the unit GameObject is activated. Legions 0 and 3 sit
    /// 20 units lower. Colliders and decals are rebuilt from the new mesh.
    /// </summary>
    void BodyChange()
    {
        if (_NextBodyG != null)
        {
            //기존에 몸체가 있으면 제거
            if (_BodyT != null)
            {
                Destroy(_BodyT.gameObject);
            }

            GameObject G = Instantiate(_NextBodyG, Vector3.back * 1000f, Quaternion.identity);
            _BodyT = G.transform;

            this.gameObject.SetActive(true);

            _BodyT.parent = _ThisT;
            _BodyT.localPosition = Vector3.zero;
            _BodyT.localRotation = Quaternion.identity;

            if (_LegionListNum == 0 || _LegionListNum == 3)
            {
                _BodyT.localPosition += Vector3.down * 20f;
            }

            MeshCheck();
            DecalChange();
        }
        else
        {
            if (_BodyT != null)
            {
                Destroy(_BodyT.gameObject);
            }
        }
    }

    /// <summary>
    /// Nearly every setup and AI method returns early when this is false, so a unit without a body
    /// does nothing.
    /// </summary>
    public bool CheckBody()
    {
        return _BodyT != null;
    }

    /// <summary>
    /// Null data only resets health and the weak point. Otherwise stats are replaced without
    /// carrying over health, and flight status, audio and effects are rebuilt.
    /// </summary>
    public void SetAirMethodData(Plane_Data planeData)
    {
        if (planeData == null)
        {
            _PlaneStatus.ResetHealth();
            InitWeakPoint();
        }
        else
        {
            _PlaneStatus.SetPlaneStatus(planeData);
            _FlyingStatus = new FlyingStatus(_PlaneStatus);
            _PlaneAudio.SetPlaneAudio(this);

            InitPlaneEff();
        }
    }








    //Plane Method


    public void SetRelocating()
    {
        // Re-enters play 200 units behind the formation slot, with no random offset and without
        // resetting health, unlike Init.
        if (_MeshFilter != null && _MeshFilter.gameObject.activeSelf == false)
        {
            _MeshFilter.gameObject.SetActive(true);
        }

        ObjectStatusChange(ObjectStatus.O_Live);

        _ThisT.position = _GuideT.TransformPoint(_FormationPoint + Vector3.back * (_SafeDistance + 200f));
        _ThisT.rotation = _GuideT.rotation;
    }

    //@ActionStatus
    void ActionStatusControl()
    {
        // Maps _OS to an ActionStatus and loads _RelativeFlyingStatus with the point the chosen
        // handler will steer toward. Dead units fall; retreating units head to a fixed escape
        // point; cruising units follow the formation; returning units head to _WarCenter; live
        // units search for a target.
        if (_OS == ObjectStatus.O_Dead)
        {
            _AS = ActionStatus.A_Fall;
        }
        else if (_OS == ObjectStatus.O_Retreat)
        {
            Vector3 endP = _ThisT.position;

            switch (_LegionListNum)
            {
                case 0:
                    // User planes escape 100 units straight back. Legions 2 to 4 escape 500 units
                    // sideways, away from x = 0, on the side they already occupy. Other legions
                    // steer toward their own position.
                    endP += Vector3.back * 100f;
                    break;

                case 1:
                    endP += Vector3.back * 100f;
                    break;

                case 2:
                    if (_ThisT.position.x < 0)
                    {
                        endP -= Vector3.right * 500f;
                    }
                    else
                    {
                        endP += Vector3.right * 500f;
                    }
                    break;

                case 3:
                    if (_ThisT.position.x < 0)
                    {
                        endP -= Vector3.right * 500f;
                    }
                    else
                    {
                        endP += Vector3.right * 500f;
                    }
                    break;

                case 4:
                    if (_ThisT.position.x < 0)
                    {
                        endP -= Vector3.right * 500f;
                    }
                    else
                    {
                        endP += Vector3.right * 500f;
                    }
                    break;
            }

            _RelativeFlyingStatus.NowTargetData(_ThisT, endP, Vector3.back);
            _AS = ActionStatus.A_Retreat;
        }
        else if (_OS == ObjectStatus.O_Cruise)
        {
            Vector3 Point = _GuideT.TransformPoint(_FormationPoint);

            //유저 폭격기일 시,
            if (_LegionListNum == 0)
            {
                // Legion 0 steers toward its slot. Once the forward gap is below its stopping
                // distance, a lateral gap over 10 is cut to ±5 and the vector is normalised,
                // giving a gentle nearby aim point. Example: gap (30, 0, 5) with stopping distance
                // 50 becomes (5, 0, 5), normalised to about (0.71, 0, 0.71).
                Vector3 temp = Point - _ThisT.position;

                //오브젝트가 일정 위치 뒤로 빠지면,
                if (temp.z < _StackMoveDistance)
                {
                    if (Mathf.Abs(temp.x) > 10f)
                    {
                        if (temp.x > 0f)
                        {
                            temp.x = 5f;
                        }
                        else
                        {
                            temp.x = -5f;
                        }
                    }

                    temp = temp.normalized;
                }

                _RelativeFlyingStatus.NowTargetData(_ThisT, _ThisT.position + temp, Vector3.forward);
                _AS = ActionStatus.A_Normal;
            }
            else
            {
                // Other cruising units use the same rule with a ±10 cap, but only while the slot
                // is ahead and no air raid (S_Attack) is running. Otherwise they drift back using
                // the retreat handler.
                Vector3 temp = Point - _ThisT.position;

                //정면에 적이 있고, 적이 보스가 아닐 때,
                if (temp.z > 0f && _GameStatus != GameStatus.S_Attack)
                {
                    if (Mathf.Abs(temp.x) > 10f)
                    {
                        if (temp.x > 0f)
                        {
                            temp.x = 10f;
                        }
                        else
                        {
                            temp.x = -10f;
                        }
                    }

                    temp = temp.normalized;

                    _RelativeFlyingStatus.NowTargetData(_ThisT, _ThisT.position + temp, Vector3.forward);
                    _AS = ActionStatus.A_Normal;
                }
                else
                {
                    Vector3 driftP = _ThisT.position + Vector3.back;
                    _RelativeFlyingStatus.NowTargetData(_ThisT, driftP, Vector3.back);
                    _AS = ActionStatus.A_Retreat;
                }
            }
        }
        else if (_OS == ObjectStatus.O_Return)
        {
            _RelativeFlyingStatus.NowTargetData(_ThisT, _WarCenter, Vector3.forward);
            _AS = ActionStatus.A_ReturnArea;
        }
        else
        {
            //안티에어 예외처리
            if (_LegionListNum == 2 || _LegionListNum == 4) //폭격기 OR AI전투기 일시
            {
                // For legions 2 and 4, a stored back-target from legion 0 is dropped before target
                // selection, so this exclusion applies before TargetSelect reads _BackT.
                if (_BackMethod != null && _BackMethod._LegionListNum == 0) //아군 폭격기일 시
                {
                    InitBackData(null); //폭격기의 유저 폭격기 타겟 제거
                }
            }


            // Without a target, legion 1 flies back toward the war centre while it is behind it,
            // and otherwise circles in detection. With a target, RelativeStatusControl picks
            // offence or defence.
            if (TargetSelect() == false)
            {
                if (_LegionListNum == 1)
                {
                    if (_ThisT.position.z < _WarCenter.z) //타겟이 없으며, AI전투기 위치가 워존 센터보다 나보다 앞에 있을 시,
                    {
                        _RelativeFlyingStatus.NowTargetData(_ThisT, _WarCenter, Vector3.forward);
                        _AS = ActionStatus.A_ReturnArea;
                    }
                    else
                    {
                        _AS = ActionStatus.A_Detection;
                    }
                }
                else
                {
                    _AS = ActionStatus.A_Detection;
                }
            }
            else //타겟이 있을 시,
            {
                //상대적 스테이터스 컨트롤(인식 가능한 거리에 왔느냐 체크)
                RelativeStatusControl();
            }
        }
    }

    //폭격기가 타겟 지정
    public void InitBackData(Air_Method backData)
    {
        // Legions 0 and 3 never store a back-target; for them the call is a no-op.
        if (_LegionListNum == 0 || _LegionListNum == 3)
        {
            return;
        }

        if (backData == null)
        {
            _BackT = null;
            _BackMethod = null;
        }
        else
        {
            _BackT = backData._ThisT;
            _BackMethod = backData;
        }
    }

    /// <summary>
    /// Order of choice: the anti-air manager's selection for user planes in non-manual AI mode;
    /// then a living back-target outside the search cone; then the cached target until _TargetTimer
    /// expires; then the nearest valid unit inside the search cone; and finally the first living
    /// target held by a unit of this legion. Returns whether _TargetT is set.
    /// </summary>
    bool TargetSelect()
    {
        //유저 비행기이며, AntiAir_Type가 Manual이 아니면,
        if (_LegionListNum < 2 && AntiAir_Manager._AntiAir_Manager.GetAiMode() != AiMode._AM_Manual)
        {
            // These assignments happen even when the selection is null, which clears the cached
            // target before the remaining checks run.
            _TargetT = AntiAir_Manager._AntiAir_Manager._SelectedTargetT;
            _TargetMethod = AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod;

            if (_TargetT != null)
            {
                return true;
            }
        }

        //폭격기의 타겟이 존재할 때,
        if (_BackT != null)
        {
            // NowTargetData is called here for the angle test, which overwrites
            // _RelativeFlyingStatus as a side effect. A back-target already inside the search cone
            // is dropped so the normal search can take over.
            if (_BackMethod._PlaneStatus.CheckHealth() > 0f) //폭격기의 생존 유무
            {
                _RelativeFlyingStatus.NowTargetData(_ThisT, _BackT.position, _BackT.forward);

                //폭격기의 타겟이 서치 각도 안에 있으면,
                if (_RelativeFlyingStatus._NowPointAngle < _PlaneStatus._AI_SearchAngle)
                {
                    InitBackData(null); //폭격기의 타겟 제거
                }
                else
                {
                    _TargetT = _BackT;
                    _TargetMethod = _BackMethod;

                    return true;
                }
            }
            else //폭격기의 타겟이 생존하지 않으면,
            {
                InitBackData(null); //폭격기의 타겟 제거
            }
        }

        // Between searches the cached target is kept, even if it has since died; the full search
        // filters dead units.
        if (_TargetTimer > Time.time) //타이머가 Time값까지 도달하였는가?
        {
            return _TargetT != null;
        }
        else //타이머가 Time값보다 낮다면,
        {
            // The next search waits 5 to 10 frames' worth of deltaTime; at 60 fps that is about
            // 0.08 to 0.17 seconds.
            _TargetTimer = Time.time + Time.deltaTime * Random.Range(5f, 10f);

            Transform CheckingTargetT = null;
            Air_Method CheckingTargetMethod = null;

            float ST_Dis = 0f; //가장 가까운 거리

            //Game
            if (Game_Manager._Game_Manager != null)
            {
                //레기온 리스트의 수만큼 실행(함대 리스트 : 레기온 군)
                for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList.Count; i++)
                {
                    //활성화 상태가 아니라면,
                    if (Game_Manager._Game_Manager.l_LegionList[i]._IsActive == false)
                    {
                        // Inactive legions are skipped as a whole.
                        continue;
                    }

                    //폭격기가 전투기를 체포하지 못하게 하는 예외처리
                    bool isHit = false;
                    // A legion is excluded when any of its group numbers matches any of this
                    // unit's.
                    foreach (int num in Game_Manager._Game_Manager.l_LegionList[i].l_LegionNum)
                    {
                        foreach (int n in l_LegionNum)
                        {
                            if (num == n)
                            {
                                isHit = true;
                                break;
                            }
                        }

                        if (isHit == true)
                        {
                            break;
                        }
                    }

                    if (isHit == true)
                    {
                        continue;
                    }

                    //보스 예외처리
                    if (i == 5)
                    {
                        // The boss legion (index 5) is only a candidate while its part 0 is inside
                        // the war box.
                        if (Game_Manager._Game_Manager.l_LegionList[i].l_Data[0].WarAreaCheck(true, true, true) == false)
                        {
                            continue;
                        }
                    }

                    //컬렉션 안에 있는 객체의 수만큼 실행(레기온 리스트 : Plane 리스트)
                    for (int q = 0; q < Game_Manager._Game_Manager.l_LegionList[i].l_Data.Count; q++)
                    {
                        // Each candidate needs a body, nonzero health, and status Live or Cruise,
                        // and must lie within _AI_SearchAngle of this unit's forward direction.
                        Transform TargetT = Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._ThisT;

                        //오브젝트 상태파악
                        if (Game_Manager._Game_Manager.l_LegionList[i].l_Data[q].CheckBody() == false || Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._PlaneStatus.CheckHealth() == 0f)
                        {
                            continue;
                        }

                        //오브젝트 상태
                        if (Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Live && Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Cruise)
                        {
                            continue;
                        }

                        // If the object is outside the search Range, continue
                        if (Vector3.Angle(TargetT.position - _ThisT.position, _ThisT.forward) > _PlaneStatus._AI_SearchAngle)
                        {
                            continue;
                        }

                        float CheckingTargetDistance = Vector3.Distance(TargetT.position, _ThisT.position);

                        // Keeps the nearest candidate. On equal distance the earlier one found
                        // stays.
                        if (CheckingTargetT == null)
                        {
                            CheckingTargetT = TargetT;
                            CheckingTargetMethod = Game_Manager._Game_Manager.l_LegionList[i].l_Data[q];
                            ST_Dis = CheckingTargetDistance;
                        }
                        else
                        {
                            if (CheckingTargetDistance < ST_Dis)
                            {
                                CheckingTargetT = TargetT;
                                CheckingTargetMethod = Game_Manager._Game_Manager.l_LegionList[i].l_Data[q];
                                ST_Dis = CheckingTargetDistance;
                            }
                        }
                    }
                }
            }

            //HistoricalMode
            if (HistoricalMode_Manager._HistoricalMode_Manager != null)
            {
                //레기온 리스트의 수만큼 실행(함대 리스트 : 레기온 군)
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList.Count; i++)
                {
                    //활성화 상태가 아니라면,
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i]._IsActive == false)
                    {
                        // Historical legions feed the same running minimum, so when both managers
                        // exist their candidates compete together.
                        continue;
                    }

                    //폭격기가 전투기를 체포하지 못하게 하는 예외처리
                    bool isHit = false;
                    foreach (int num in HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_LegionNum)
                    {
                        foreach (int n in l_LegionNum)
                        {
                            if (num == n)
                            {
                                isHit = true;
                                break;
                            }
                        }

                        if (isHit == true)
                        {
                            break;
                        }
                    }

                    if (isHit == true)
                    {
                        continue;
                    }

                    //보스 예외처리
                    if (i == 5)
                    {
                        if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[0].WarAreaCheck(true, true, true) == false)
                        {
                            continue;
                        }
                    }

                    //컬렉션 안에 있는 객체의 수만큼 실행(레기온 리스트 : Plane 리스트)
                    for (int q = 0; q < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data.Count; q++)
                    {
                        Transform TargetT = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._ThisT;

                        //오브젝트 상태파악
                        if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q].CheckBody() == false || HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._PlaneStatus.CheckHealth() == 0f)
                        {
                            continue;
                        }

                        //오브젝트 상태
                        if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Live && HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Cruise)
                        {
                            continue;
                        }

                        // If the object is outside the search Range, continue
                        if (Vector3.Angle(TargetT.position - _ThisT.position, _ThisT.forward) > _PlaneStatus._AI_SearchAngle)
                        {
                            continue;
                        }

                        float CheckingTargetDistance = Vector3.Distance(TargetT.position, _ThisT.position);

                        if (CheckingTargetT == null)
                        {
                            CheckingTargetT = TargetT;
                            CheckingTargetMethod = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q];
                            ST_Dis = CheckingTargetDistance;
                        }
                        else
                        {
                            if (CheckingTargetDistance < ST_Dis)
                            {
                                CheckingTargetT = TargetT;
                                CheckingTargetMethod = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q];
                                ST_Dis = CheckingTargetDistance;
                            }
                        }
                    }
                }
            }

            // Fallback when nothing is in the cone: copy the target of the first unit in this
            // legion whose target still has health.
            if (CheckingTargetT == null)
            {
                //Game
                if (Game_Manager._Game_Manager != null)
                {
                    //같은 그룹의 타겟을 지정
                    foreach (Air_Method method in Game_Manager._Game_Manager.l_LegionList[_LegionListNum].l_Data)
                    {
                        if (method._TargetMethod != null && method._TargetMethod._PlaneStatus.CheckHealth() > 0f)
                        {
                            CheckingTargetT = method._TargetT;
                            CheckingTargetMethod = method._TargetMethod;
                            break;
                        }
                    }
                }

                //HistoricalMode
                if (HistoricalMode_Manager._HistoricalMode_Manager != null)
                {
                    //같은 그룹의 타겟을 지정
                    foreach (Air_Method method in HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[_LegionListNum].l_Data)
                    {
                        if (method._TargetMethod != null && method._TargetMethod._PlaneStatus.CheckHealth() > 0f)
                        {
                            CheckingTargetT = method._TargetT;
                            CheckingTargetMethod = method._TargetMethod;
                            break;
                        }
                    }
                }
            }

            _TargetT = CheckingTargetT;
            _TargetMethod = CheckingTargetMethod;

            return _TargetT != null;
        }
    }

    /// <summary>
    /// Anti-air choice with lead. For each candidate, the bullet flight time is distance divided by
    /// _Atk_BulletSpeed01, and prediction slot 1 projects the candidate that far ahead. The
    /// candidate qualifies when that point is within three times _AI_AimAngle of aimRoot's forward
    /// direction. Unlike TargetSelect, Return-status units also qualify, legion 3 is skipped
    /// outside S_Event, and no cached timer is used.
    /// </summary>
    bool AntiAirTargetSelect(Transform aimRoot)
    {
        Transform CheckingTargetT = null;
        Air_Method CheckingTargetMethod = null;

        float ST_Dis = 0f; //가장 가까운 거리
        float ST_Angle = 0f; //가장 가까운 각도

        //Game
        if (Game_Manager._Game_Manager != null)
        {
            //레기온 리스트의 수만큼 실행(함대 리스트 : 레기온 군)
            for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList.Count; i++)
            {
                //보스 예외처리
                if (i == 5)
                {
                    // The boss check runs before the active check, so the boss legion's l_Data
                    // must hold at least one entry whenever this runs.
                    if (Game_Manager._Game_Manager.l_LegionList[i].l_Data[0].WarAreaCheck(true, true, true) == false)
                    {
                        continue;
                    }
                }

                //이벤트일 때 베일 예외 처리
                if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Event && i == 3)
                {
                    continue;
                }

                //활성화 상태가 아니라면,
                if (Game_Manager._Game_Manager.l_LegionList[i]._IsActive == false)
                {
                    continue;
                }

                //폭격기가 전투기를 체포하지 못하게 하는 예외처리
                bool isHit = false;
                foreach (int num in Game_Manager._Game_Manager.l_LegionList[i].l_LegionNum)
                {
                    foreach (int n in l_LegionNum)
                    {
                        if (num == n)
                        {
                            isHit = true;
                            break;
                        }
                    }

                    if (isHit == true)
                    {
                        break;
                    }
                }

                if (isHit == true)
                {
                    continue;
                }

                //컬렉션 안에 있는 객체의 수만큼 실행(레기온 리스트 : Plane 리스트)
                for (int q = 0; q < Game_Manager._Game_Manager.l_LegionList[i].l_Data.Count; q++)
                {
                    Transform TargetT = Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._ThisT;

                    //오브젝트 상태파악
                    if (Game_Manager._Game_Manager.l_LegionList[i].l_Data[q].CheckBody() == false || Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._PlaneStatus.CheckHealth() == 0f)
                    {
                        continue;
                    }

                    //오브젝트 상태
                    if (Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Live && Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Return && Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Cruise)
                    {
                        continue;
                    }

                    // If the object is outside the search Range, continue
                    float BL_Speed = Vector3.Distance(Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]._ThisT.position, aimRoot.position) / _PlaneStatus._Atk_BulletSpeed01;

                    // Example: 400 units at bullet speed 800 gives a lead time of 0.5 s.
                    _PredictionFlyingStatus[1].MathfTurnRadius(Game_Manager._Game_Manager.l_LegionList[i].l_Data[q]);
                    _PredictionFlyingStatus[1].MathfLoation(Game_Manager._Game_Manager.l_LegionList[i].l_Data[q], BL_Speed);

                    Vector3 PredictPoint = _PredictionFlyingStatus[1]._Point;
                    float CheckingTargetDistance = Vector3.Distance(PredictPoint, aimRoot.position);
                    float CheckingTargetAngle = Vector3.Angle(PredictPoint - aimRoot.position, aimRoot.forward);

                    if (CheckingTargetAngle > _PlaneStatus._AI_AimAngle * 3f)
                    {
                        continue;
                    }

                    if (CheckingTargetT == null)
                    {
                        CheckingTargetT = TargetT;
                        CheckingTargetMethod = Game_Manager._Game_Manager.l_LegionList[i].l_Data[q];
                        ST_Dis = CheckingTargetDistance;
                        ST_Angle = CheckingTargetAngle;
                    }
                    else
                    {
                        // A new candidate replaces the current one only when it is both closer and
                        // at a smaller angle. A best of 300 units at 10 degrees keeps its place
                        // against 250 units at 12 degrees.
                        if (CheckingTargetDistance < ST_Dis && CheckingTargetAngle < ST_Angle)
                        {
                            CheckingTargetT = TargetT;
                            CheckingTargetMethod = Game_Manager._Game_Manager.l_LegionList[i].l_Data[q];
                            ST_Dis = CheckingTargetDistance;
                            ST_Angle = CheckingTargetAngle;
                        }
                    }
                }
            }
        }

        //HistoricalMode
        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            //레기온 리스트의 수만큼 실행(함대 리스트 : 레기온 군)
            for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList.Count; i++)
            {
                //보스 예외처리
                if (i == 5)
                {
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[0].WarAreaCheck(true, true, true) == false)
                    {
                        continue;
                    }
                }

                //이벤트일 때 베일 예외 처리
                if (HistoricalMode_Manager._HistoricalMode_Manager._GameStatus != GameStatus.S_Event && i == 3)
                {
                    continue;
                }

                //활성화 상태가 아니라면,
                if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i]._IsActive == false)
                {
                    continue;
                }

                //폭격기가 전투기를 체포하지 못하게 하는 예외처리
                bool isHit = false;
                foreach (int num in HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_LegionNum)
                {
                    foreach (int n in l_LegionNum)
                    {
                        if (num == n)
                        {
                            isHit = true;
                            break;
                        }
                    }

                    if (isHit == true)
                    {
                        break;
                    }
                }

                if (isHit == true)
                {
                    continue;
                }

                //컬렉션 안에 있는 객체의 수만큼 실행(레기온 리스트 : Plane 리스트)
                for (int q = 0; q < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data.Count; q++)
                {
                    Transform TargetT = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._ThisT;

                    //오브젝트 상태파악
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q].CheckBody() == false || HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._PlaneStatus.CheckHealth() == 0f)
                    {
                        continue;
                    }

                    //오브젝트 상태
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Live && HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Return && HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._OS != ObjectStatus.O_Cruise)
                    {
                        continue;
                    }

                    // If the object is outside the search Range, continue
                    float BL_Speed = Vector3.Distance(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]._ThisT.position, aimRoot.position) / _PlaneStatus._Atk_BulletSpeed01;

                    _PredictionFlyingStatus[1].MathfTurnRadius(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q]);
                    _PredictionFlyingStatus[1].MathfLoation(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q], BL_Speed);

                    Vector3 PredictPoint = _PredictionFlyingStatus[1]._Point;
                    float CheckingTargetDistance = Vector3.Distance(PredictPoint, aimRoot.position);
                    float CheckingTargetAngle = Vector3.Angle(PredictPoint - aimRoot.position, aimRoot.forward);

                    if (CheckingTargetAngle > _PlaneStatus._AI_AimAngle * 3f)
                    {
                        continue;
                    }

                    if (CheckingTargetT == null)
                    {
                        CheckingTargetT = TargetT;
                        CheckingTargetMethod = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q];
                        ST_Dis = CheckingTargetDistance;
                        ST_Angle = CheckingTargetAngle;
                    }
                    else
                    {
                        if (CheckingTargetDistance < ST_Dis && CheckingTargetAngle < ST_Angle)
                        {
                            CheckingTargetT = TargetT;
                            CheckingTargetMethod = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[i].l_Data[q];
                            ST_Dis = CheckingTargetDistance;
                            ST_Angle = CheckingTargetAngle;
                        }
                    }
                }
            }
        }

        _TargetT = CheckingTargetT;
        _TargetMethod = CheckingTargetMethod;

        return _TargetT != null;
    }

    //상대적으로 비행기가 서로에게 같은 곳을 바라볼 수 있도록 계산하는 함수
    void RelativeStatusControl()
    {
        // Predicts both planes at the encounter time: slot 0 for this plane and slot 1 for the
        // target. It then classifies the present and predicted geometry and picks offence or
        // defence. Needs _TargetT and _TargetMethod set, which TargetSelect guarantees on a true
        // result.
        _RelativeFlyingStatus.NowTargetData(_ThisT, _TargetT.position, _TargetT.forward);
        _RelativeFlyingStatus.EncounterTimeCheck(this); //만날 시간 체크

        //만날 시간 간격으로 보정값 반환
        _PredictionFlyingStatus[0].MathfTurnRadius(this); //예상 회전 반경 계산
        _PredictionFlyingStatus[0].MathfLoation(this, _RelativeFlyingStatus._EncounterTime); //비행기의 예상 지점 계산
        _PredictionFlyingStatus[0].MathfDirection(this, _RelativeFlyingStatus._EncounterTime); //비행기의 예상 방향 계산

        _PredictionFlyingStatus[1].MathfTurnRadius(_TargetMethod); //예상 회전 반경 계산
        _PredictionFlyingStatus[1].MathfLoation(_TargetMethod, _RelativeFlyingStatus._EncounterTime); //비행기의 예상 지점 계산
        _PredictionFlyingStatus[1].MathfDirection(_TargetMethod, _RelativeFlyingStatus._EncounterTime); //비행기의 예상 방향 계산

        _RelativeFlyingStatus.LaterTargetData(this);

        StrategicStatusControl(); //현재,일정 시간 뒤 전략적 위치 상태, 현재,일정 시간 뒤 전략적 방향 상태 계산

        //일정 시간 뒤에 비행기가 최악의 상황이라면,
        if (_LaterSLS == StrategicLocationStatus.RP_Back && _LaterSDS == StrategicDirectionStatus.RV_Near)
        {
            // The worst predicted case, with the target behind and pointing at this plane, forces
            // defence before anything else.
            _AS = ActionStatus.A_Defence;
        }
        else
        {
            // Outside that case the steering point becomes the target's predicted position and
            // heading, not its current one.
            _RelativeFlyingStatus.NowTargetData(_ThisT, _PredictionFlyingStatus[1]._Point, _PredictionFlyingStatus[1]._Vec); //전방에 오브젝트가 있을 시에, 타겟은 예상 지점으로 잡음

            //현재 전투기의 상황이 전방에 있으면,
            if (_NowSLS == StrategicLocationStatus.RP_Forward)
            {
                //뒤에서 상대방을 쫓아가는 상황일 때,
                if (_TargetMethod._IsAttack == false)
                {
                    // Offence only when the target is in front and not currently firing. Every
                    // other combination defends.
                    _AS = ActionStatus.A_Offence;
                }
                else
                {
                    _AS = ActionStatus.A_Defence;
                }
            }
            else if (_NowSLS == StrategicLocationStatus.RP_Back)
            {
                _AS = ActionStatus.A_Defence;
            }
            else
            {
                _AS = ActionStatus.A_Defence;
            }
        }
    }

    /// <summary>
    /// Classifies the target's position using turn circles of radius |_ShortestRadius| on each side
    /// of this plane. A target inside the right circle is RP_Right, inside the left RP_Left;
    /// otherwise the 90-degree forward cone decides between front and back. Example: radius 100,
    /// plane at the origin facing +z, target at (150, 0, 20): the right centre (100, 0, 0) is about
    /// 54 away, which is under 100, so RP_Right.
    /// </summary>
    void StrategicStatusControl()
    {
        // 현재 전투기 관련

        bool leftR_isTrue = true;
        // The sign of the radius records which turn circle is kept for the later test; the
        // magnitude is used as the radius.
        float targetR = _PredictionFlyingStatus[0]._ShortestRadius;
        if (targetR < 0)
        {
            leftR_isTrue = false;
            targetR = -targetR;
        }

        //현재
        Vector3 _Point = _ThisT.position;
        Vector3 _Vec = _ThisT.forward;
        Vector3 _TempVec = _ThisT.right;

        Vector3 targetPoint = _TargetT.position;
        Vector3 targetVec = _TargetT.forward;

        Vector3[] turnCenterPoint = new Vector3[2];
        turnCenterPoint[0] = _Point + _TempVec * targetR;
        turnCenterPoint[1] = _Point - _TempVec * targetR;

        // Defaults are assigned before the loop; the right circle is tested first, so it wins when
        // the target lies in both.
        _NowSLS = StrategicLocationStatus.RP_Forward;
        _NowSDS = StrategicDirectionStatus.RV_Near;

        for (int i = 0; i < 2; i++)
        {
            if (Vector3.Distance(turnCenterPoint[i], targetPoint) < targetR)
            {
                if (i == 0)
                {
                    _NowSLS = StrategicLocationStatus.RP_Right;
                }
                else
                {
                    _NowSLS = StrategicLocationStatus.RP_Left;
                }

                break;
            }
        }

        //원 반경 체크를 통해 왼쪽 오른쪽에 존재하지 않은 상태
        if (_NowSLS != StrategicLocationStatus.RP_Left && _NowSLS != StrategicLocationStatus.RP_Right)
        {
            if (Vector3.Angle(_Vec, targetPoint - _Point) < 90f)
            {
                _NowSLS = StrategicLocationStatus.RP_Forward;
            }
            else
            {
                _NowSLS = StrategicLocationStatus.RP_Back;
            }
        }

        // Tests whether the target's forward vector points back at this plane within 90 degrees.
        if (Vector3.Angle(targetVec, _Point - targetPoint) < 90f)
        {
            _NowSDS = StrategicDirectionStatus.RV_Near;
        }
        else
        {
            _NowSDS = StrategicDirectionStatus.RV_Far;
        }

        // 일정 시간 뒤 전투기 관련

        //현재
        _Point = _PredictionFlyingStatus[0]._Point;
        // The later test moves this plane to its predicted point and heading from slot 0.
        _Vec = _PredictionFlyingStatus[0]._Vec;

        // The circle on the kept side stays where it is now. The other is rebuilt from the
        // predicted point along the direction to or from the kept centre, at the same radius.
        if (leftR_isTrue)
        {
            _TempVec = (turnCenterPoint[0] - _Point).normalized;
        }
        else
        {
            _TempVec = (_Point - turnCenterPoint[1]).normalized;
        }

        // The target is likewise taken at its predicted point and heading from slot 1.
        targetPoint = _PredictionFlyingStatus[1]._Point;
        targetVec = _PredictionFlyingStatus[1]._Vec;

        if (leftR_isTrue)
        {
            turnCenterPoint[1] = _Point - _TempVec * targetR;
        }
        else
        {
            turnCenterPoint[0] = _Point + _TempVec * targetR;
        }

        _LaterSLS = StrategicLocationStatus.RP_Forward;
        _LaterSDS = StrategicDirectionStatus.RV_Near;

        for (int i = 0; i < 2; i++)
        {
            if (Vector3.Distance(turnCenterPoint[i], targetPoint) < targetR)
            {
                if (i == 0)
                {
                    _LaterSLS = StrategicLocationStatus.RP_Right;
                    break;
                }
                else
                {
                    _LaterSLS = StrategicLocationStatus.RP_Left;
                    break;
                }
            }
        }

        //원 반경 체크를 통해 왼쪽 오른쪽에 존재하지 않은 상태
        if (_LaterSLS != StrategicLocationStatus.RP_Left && _LaterSLS != StrategicLocationStatus.RP_Right)
        {
            if (Vector3.Angle(_Vec, targetPoint - _Point) < 90f)
            {
                _LaterSLS = StrategicLocationStatus.RP_Forward;
            }
            else
            {
                _LaterSLS = StrategicLocationStatus.RP_Back;
            }
        }

        // Same facing test as for the present state, applied to the predicted positions.
        if (Vector3.Angle(targetVec, _Point - targetPoint) < 90f)
        {
            _LaterSDS = StrategicDirectionStatus.RV_Near;
        }
        else
        {
            _LaterSDS = StrategicDirectionStatus.RV_Far;
        }
    }

    /// <summary>
    /// Pursuit steering. The code treats a negative _NowPoint.x as the target being on the left and
    /// _NowPoint.z &gt; 0 as ahead. When the plane already turns toward the target and the
    /// remaining angle is under _StackTurnAngle, it counter-steers so the turn rate runs out about
    /// on target. Example: a turn rate of 30 deg/s with acceleration 60 gives 7.5 degrees, so a
    /// target 5 degrees off gets counter-steer.
    /// </summary>
    void A_Offence()
    {
        //축회전 방향 제어
        if (_RelativeFlyingStatus._NowPoint.x != 0)
        {
            // A target exactly on the centre line (x = 0) lets the turn relax toward zero.
            if (_RelativeFlyingStatus._NowPoint.x < 0)
            {
                if (_FlyingStatus._TurnSpeed < 0) //축회전이 음수일 떄(왼쪽 선회 상태)
                {
                    if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                }
                else //축회전이 양수일 때(오른쪽 선회 상태)
                {
                    _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                }
            }
            else //_NowPoint.x > 0
            {
                if (_FlyingStatus._TurnSpeed > 0) //축회전이 양수 일 때(오른쪽 선회 상태)
                {
                    if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                }
                else //축회전이 음수일 떄(왼쪽 선회 상태)
                {
                    _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                }
            }
        }
        else
        {
            _TS = TurnStatus.T_Normal;
        }

        //비행기가 타겟과 정면으로 마주보느냐
        if (_RelativeFlyingStatus._NowPoint.z > 0)
        {
            //정면으로 마주본다고 가정할 때,
            if (_RelativeFlyingStatus._NowVectorAngle < 90f)
            {
                //거리를 체크하여 브레이크 VecAngleMoveEnable TargetAngleEnable
                if (_RelativeFlyingStatus._NowDistance < _StackMoveDistance) //정면으로 마주볼 시, 거리가 목표 범위보다 가까울시,
                {
                    // Close and head-on means slow down; far or not head-on means speed up; a
                    // target behind means slow toward the turning speed.
                    _MS = MoveStatus.M_Deceleration; //속도를 줄임
                }
                else
                {
                    _MS = MoveStatus.M_Acceleration; //속도를 늘림
                }
            }
            else
            {
                _MS = MoveStatus.M_Acceleration; //속도를 늘림
            }
        }
        else
        {
            _MS = MoveStatus.M_Deceleration; //속도를 줄임
        }
    }

    /// <summary>
    /// Evasion. Speed rises unless a non-firing target is already in front and near. Turn direction
    /// comes from comparing the two bodies' roll (localEulerAngles.z) and their signed turn speeds,
    /// mirrored by the target's side.
    /// </summary>
    void A_Defence()
    {
        //재조준 0
        if (_DefenceType == false)
        {
            //속도값 비교와 관계없이 타겟이 전방위에 있을 시 적 속도를 늘림
            if (_TargetMethod._IsAttack == false)
            {
                //적이 현재로선 전방위에 있을 시
                if (_NowSLS == StrategicLocationStatus.RP_Forward && _NowSDS == StrategicDirectionStatus.RV_Near)
                {
                    // No speed change in the one favourable position, a passive target in front
                    // and near.
                    _MS = MoveStatus.M_Normal;
                }
                else
                {
                    _MS = MoveStatus.M_Acceleration; //속도를 늘림
                }
            }
            else
            {
                _MS = MoveStatus.M_Acceleration; //속도를 늘림
            }

            //축회전 방향과 관계없이 항상 상대의 앞에 도달
            if (_RelativeFlyingStatus._NowPoint.x < 0)
            {
                // With the target on the left, a larger target roll keeps this plane turning left
                // only while its signed turn speed is below the target's. Otherwise the choices
                // swap. The right side below is the mirror image.
                if (_TargetMethod._BodyT.localEulerAngles.z > _BodyT.localEulerAngles.z)
                {
                    //현재 이동 방향이 적 비행기보다 느릴 때,
                    if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                }
                else
                {
                    if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                }
            }
            else //타겟이 오른쪽 일 시
            {
                if (_TargetMethod._BodyT.localEulerAngles.z > _BodyT.localEulerAngles.z)
                {
                    //현재 이동 방향이 적 비행기보다 느릴 때,
                    if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                }
                else
                {
                    if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                }
            }
        }
        else
        {
            // Second defence style. A passive target that is not in front and near makes the plane
            // fly straight and accelerate. If it is in front and near, the plane turns away from
            // the target's side at normal speed.
            if (_TargetMethod._IsAttack == false)
            {
                //타겟이 전방위에 위치하지 않을 시,
                if (_NowSLS != StrategicLocationStatus.RP_Forward || _NowSDS != StrategicDirectionStatus.RV_Near)
                {
                    _TS = TurnStatus.T_Normal; //축회전 노멀
                    _MS = MoveStatus.M_Acceleration; //속도제어 어셀러레이션
                }
                else
                {
                    if (_RelativeFlyingStatus._NowPoint.x < 0)
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }

                    _MS = MoveStatus.M_Normal; //속도제어 노멀
                }
            }
            else
            {
                //항상 상대의 전방위를 찌르니 기본 속도를 가속
                if (_RelativeFlyingStatus._NowDistance < _TargetMethod._PlaneStatus._AI_SearchRange)
                {
                    // Against a firing target, the plane accelerates only within the target's own
                    // search range and otherwise holds normal speed.
                    _MS = MoveStatus.M_Acceleration; //속도를 늘림
                }
                else //정면으로 배틀하지 않으면 감속했다가 붙는게 유리
                {
                    _MS = MoveStatus.M_Normal; //속도제어 노멀
                }

                //축회전 방향과 관계없이 항상 상대의 앞에 도달
                if (_RelativeFlyingStatus._NowPoint.x < 0)
                {
                    if (_TargetMethod._BodyT.localEulerAngles.z > _BodyT.localEulerAngles.z)
                    {
                        //현재 이동 방향이 적 비행기보다 느릴 때,
                        if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                        {
                            _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                        }
                        else
                        {
                            _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                        }
                    }
                    else
                    {
                        if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                        {
                            _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                        }
                        else
                        {
                            _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                        }
                    }
                }
                else //타겟이 오른쪽 일 시
                {
                    if (_TargetMethod._BodyT.localEulerAngles.z > _BodyT.localEulerAngles.z)
                    {
                        //현재 이동 방향이 적 비행기보다 느릴 때,
                        if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                        {
                            _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                        }
                        else
                        {
                            _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                        }
                    }
                    else
                    {
                        if (_FlyingStatus._TurnSpeed < _TargetMethod._FlyingStatus._TurnSpeed)
                        {
                            _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                        }
                        else
                        {
                            _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                        }
                    }
                }
            }

            //타겟과의 거리가 서치 범위보다 낮으면,
            if (_RelativeFlyingStatus._NowDistance < _TargetMethod._PlaneStatus._AI_SearchRange)
            {
                // Final override for this branch: inside the target's search range the plane
                // always accelerates, whatever was chosen above.
                _MS = MoveStatus.M_Acceleration; //속도를 늘림
            }
        }
    }

    /// <summary>
    /// Formation-following variant of the pursuit steering. It has no head-on test, and a point
    /// exactly on the centre line falls into the right-hand branch instead of straightening out.
    /// </summary>
    void A_Normal()
    {
        //비행기가 타겟과 정면으로 마주보느냐
        if (_RelativeFlyingStatus._NowPoint.z > 0)
        {
            //거리를 체크하여 브레이크 VecAngleMoveEnable TargetAngleEnable
            if (_RelativeFlyingStatus._NowDistance < _StackMoveDistance) //정면으로 마주볼 시, 거리가 목표 범위보다 가까울시,
            {
                // Brakes when the point is ahead but within stopping distance, or when the point
                // is behind.
                _MS = MoveStatus.M_Deceleration; //속도를 줄임
            }
            else
            {
                _MS = MoveStatus.M_Acceleration; //속도를 늘림
            }
        }
        else
        {
            _MS = MoveStatus.M_Deceleration; //속도를 줄임
        }

        //축회전 방향 제어
        if (_RelativeFlyingStatus._NowPoint.x < 0)
        {
            // Counter-steers when the remaining angle to the point is under _StackTurnAngle, to
            // stop the turn near the target direction.
            if (_FlyingStatus._TurnSpeed < 0) //축회전이 음수일 떄(왼쪽 선회 상태)
            {
                if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                {
                    _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                }
                else
                {
                    _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                }
            }
            else //축회전이 양수일 때(오른쪽 선회 상태)
            {
                _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
            }
        }
        else //_NowPoint.x > 0
        {
            if (_FlyingStatus._TurnSpeed > 0) //축회전이 양수 일 때(오른쪽 선회 상태)
            {
                if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                {
                    _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                }
                else
                {
                    _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                }
            }
            else //축회전이 음수일 떄(왼쪽 선회 상태)
            {
                _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
            }
        }
    }

    /// <summary>
    /// Keeps turning in the direction of the current turn rate (left at exactly zero), so a unit
    /// with no target flies a circle.
    /// </summary>
    void A_Detection()
    {
        if (_FlyingStatus._TurnSpeed > 0)
        {
            _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
        }
        else
        {
            _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
        }

        //폭격기의 타겟이 존재하는가?
        if (_BackT == null)
        {
            // A pending back-target makes the search circle faster.
            _MS = MoveStatus.M_Normal; //속도제어 노멀
        }
        else
        {
            _MS = MoveStatus.M_Acceleration; //속도를 늘림
        }
    }

    /// <summary>
    /// Heading back toward the war centre. The unit speeds up while the point is within 90 degrees
    /// of its nose and slows down to turn when it is behind, using the same counter-steer rule as
    /// A_Normal.
    /// </summary>
    void A_ReturnArea()
    {
        //타겟 포인트가 전방에 있는가?
        if (_RelativeFlyingStatus._NowPointAngle < 90f)
        {
            _MS = MoveStatus.M_Acceleration; //속도를 늘림
        }
        else
        {
            _MS = MoveStatus.M_Deceleration; //속도를 줄임
        }

        //축회전 방향 제어
        if (_RelativeFlyingStatus._NowPoint.x < 0)
        {
            //왼쪽 : 축회전이 음수일 때(왼쪽 선회 상태)
            if (_FlyingStatus._TurnSpeed < 0)
            {
                //목표물이 일정 각도 보다 안쪽에 있을 시,
                if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                {
                    _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                }
                else
                {
                    _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                }
            }
            else //축회전이 양수일 때(오른쪽 선회 상태)
            {
                _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
            }
        }
        else //_NowPoint.x > 0
        {
            //오른쪽 : 축회전이 양수일 때(오른쪽 선회 상태)
            if (_FlyingStatus._TurnSpeed > 0)
            {
                //목표물이 일정 각도 보다 안쪽에 있을 시,
                if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                {
                    _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                }
                else
                {
                    _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                }
            }
            else //축회전이 음수일 떄(왼쪽 선회 상태)
            {
                _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
            }
        }
    }

    /// <summary>
    /// Holds normal speed while steering toward the escape point set in ActionStatusControl, with
    /// the same counter-steer rule as A_Offence.
    /// </summary>
    void A_Retreat()
    {
        _MS = MoveStatus.M_Normal;

        //축회전 방향 제어
        if (_RelativeFlyingStatus._NowPoint.x != 0)
        {
            if (_RelativeFlyingStatus._NowPoint.x < 0)
            {
                if (_FlyingStatus._TurnSpeed < 0) //축회전이 음수일 떄(왼쪽 선회 상태)
                {
                    if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                }
                else //축회전이 양수일 때(오른쪽 선회 상태)
                {
                    _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                }
            }
            else //_NowPoint.x > 0
            {
                if (_FlyingStatus._TurnSpeed > 0) //축회전이 양수 일 때(오른쪽 선회 상태)
                {
                    if (_RelativeFlyingStatus._NowPointAngle < _StackTurnAngle)
                    {
                        _TS = TurnStatus.T_Left; //왼쪽으로 핸들링
                    }
                    else
                    {
                        _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                    }
                }
                else //축회전이 음수일 떄(왼쪽 선회 상태)
                {
                    _TS = TurnStatus.T_Right; //오른쪽으로 핸들링
                }
            }
        }
        else
        {
            _TS = TurnStatus.T_Normal;
        }
    }

    /// <summary>
    /// Neutral commands let AirMove and AirTurn relax speed and turn rate. The downward drift comes
    /// from _FlyVec in AirAction.
    /// </summary>
    void A_Fall()
    {
        _MS = MoveStatus.M_Normal;
        _TS = TurnStatus.T_Normal;
    }

    /// <summary>
    /// Per-frame flight model. Force is proportional to speed squared. Banking raises the minimum
    /// usable force and lowers the maximum by the same amount, which defines this frame's speed
    /// range. Acceleration and braking shrink toward zero at the range ends. Turn limits come from
    /// the excess force over level flight. The AI handler runs only when GravityForceCheck allows
    /// it, and then attitude, speed, heading and guns are applied in that order.
    /// </summary>
    void AirAction()
    {
        //@MathVector
        _FlyingStatus._NowForce = _FlyingStatus._Const_CPAH_Per_M * Mathf.Pow(_FlyingStatus._MoveSpeed, 2); //현재 외력

        // Cosine of the absolute bank angle, since selector 1 of MathfSCT is cosine.
        _FlyingStatus._LiftRatio = MathfSCT(1, Mathf.Abs(_FlyingStatus._RollAngle)); //비행기가 기울어진 정도
        // Example: standard forces 100 and 300 at 60 degrees of bank give cos 0.5, a minimum of
        // 200, and a maximum of 300 - (200 - 100) = 200, so the speed range collapses.
        _FlyingStatus._OptimizedForce[0] = _FlyingStatus._StandardForce[0] / _FlyingStatus._LiftRatio; //최저 유효 외력

        //외력 계산(_SJW)
        _FlyingStatus._OptimizedForce[1] = _FlyingStatus._StandardForce[1] - (_FlyingStatus._OptimizedForce[0] - _FlyingStatus._StandardForce[0]); //최고 유효 외력

        // A freshly built FlyingStatus starts at zero speed, so it is raised to the plane's
        // minimum before the force-based limits are used.
        if (_FlyingStatus._MoveSpeed == 0)
        {
            _FlyingStatus._MoveSpeed = _PlaneStatus._MinMoveSpeed;
        }

        //계산된 스탯
        _FlyingStatus._MaxMoveSpeed = Mathf.Sqrt(_FlyingStatus._OptimizedForce[1] / _FlyingStatus._Const_CPAH_Per_M);
        // Inverting force = C·v² gives the speed limits. With C = 0.01 and a force of 200, the
        // limit is sqrt(20000), about 141.
        _FlyingStatus._MinMoveSpeed = Mathf.Sqrt(_FlyingStatus._OptimizedForce[0] / _FlyingStatus._Const_CPAH_Per_M);

        //추가 연산(브레이크)
        if (BreakCheck() == true)
        {
            // The break debuff cuts top speed by its percentage value. A value of 20 leaves 80
            // percent.
            _FlyingStatus._MaxMoveSpeed *= (1f - _BreakBD.a_EffectValue[0] * 0.01f);
        }

        // Fraction of the maximum usable force currently produced. AirMove passes it to the engine
        // sound.
        _FlyingStatus._OutputOfPower = Mathf.InverseLerp(0f, _FlyingStatus._OptimizedForce[1], _FlyingStatus._NowForce); //외력에 대한 출력한도
        // Headroom to the maximum force, used as the acceleration rate. It is zero at top speed.
        _FlyingStatus._MoveAccel = _FlyingStatus._OptimizedForce[1] - _FlyingStatus._NowForce; //MoveAccel
        // Excess over the minimum force, used as the braking rate. It is zero at minimum speed.
        _FlyingStatus._MoveBreak = _FlyingStatus._NowForce - _FlyingStatus._OptimizedForce[0]; //MoveBreak

        float RollAngle = 9.8f;
        float ForwardAngle;

        // Scales 9.8 by the ratio of current force to standard force. The next line takes the
        // horizontal component left after removing 9.8.
        ForwardAngle = RollAngle * _FlyingStatus._NowForce / _FlyingStatus._StandardForce[0];
        ForwardAngle = Mathf.Sqrt(Mathf.Pow(ForwardAngle, 2) - Mathf.Pow(RollAngle, 2));

        // Example: current force 200 against standard 100 gives 19.6, a horizontal part of about
        // 16.97, a maximum turn of atan(16.97/200), about 4.85 degrees, and a maximum bank of
        // atan(16.97/9.8), about 60 degrees.
        _FlyingStatus._MaxTurnSpeed = Vector2.Angle(Vector2.right, new Vector2(_FlyingStatus._NowForce, ForwardAngle));

        //CorrectionOfAngle
        _FlyingStatus._MaxTurnSpeed += _FlyingStatus._CorrectionTurnSpeed;

        _FlyingStatus._MinTurnSpeed = -_FlyingStatus._MaxTurnSpeed;

        _FlyingStatus._MaxRollAngle = Vector2.Angle(Vector2.right, new Vector2(RollAngle, ForwardAngle));
        // Bank follows turn rate linearly: full positive turn gives +_MaxRollAngle, zero turn
        // gives 0, full negative turn gives the negative maximum. The result feeds the lift ratio
        // of the next frame.
        _FlyingStatus._RollAngle = Mathf.Lerp(-_FlyingStatus._MaxRollAngle, _FlyingStatus._MaxRollAngle, (_FlyingStatus._MaxTurnSpeed + _FlyingStatus._TurnSpeed) / (_FlyingStatus._MaxTurnSpeed * 2f));

        // Dead units fly forward with a 0.3 downward component, normalised, so they descend while
        // keeping speed.
        if (_OS == ObjectStatus.O_Dead)
        {
            _FlyingStatus._FlyVec = Vector3.forward + Vector3.down * 0.3f;
        }
        else
        {
            _FlyingStatus._FlyVec = Vector3.forward;
        }

        _FlyingStatus._FlyVec = _FlyingStatus._FlyVec.normalized;

        if (GravityForceCheck() == true)
        {
            // Stopping distances are updated only on AI frames, because only the handler invoked
            // next reads them.
            StackEnergyVelocity(); //운동에너지 체크

            // Dispatch by name: the handler must be a method on this class named exactly like the
            // ActionStatus member.
            Invoke(_AS.ToString(), 0f);
        }

        for (int i = 0; i < l_TrailEff.Count; i++)
        {
            // Contrails show above speed 200 or beyond 10 degrees of bank.
            l_TrailEff[i].PlayEff(_FlyingStatus._MoveSpeed > 200f || Mathf.Abs(_FlyingStatus._RollAngle) > 10f);
        }

        AirPosture();
        AirMove();
        AirTurn();

        // Guns are evaluated after movement, so aim checks use this frame's updated transform.
        AirAttackGun();
    }

    /// <summary>
    /// Distance and angle needed to bleed off the current speed and turn rate at constant
    /// deceleration (v²/2a). Example: speed 150 with braking 50 gives 225.
    /// </summary>
    void StackEnergyVelocity()
    {
        _StackMoveDistance = Mathf.Pow(_FlyingStatus._MoveSpeed, 2) / _FlyingStatus._MoveBreak * 0.5f;
        _StackTurnAngle = Mathf.Pow(_FlyingStatus._TurnSpeed, 2) / _FlyingStatus._TurnAccel * 0.5f;
    }

    /// <summary>
    /// Measures load from the change in velocity between frames, not divided by deltaTime, then
    /// divided by _Scale and 9.8 and clamped to 0..9. Example: a change of 2 gives 2 / 0.5 / 9.8,
    /// about 0.41 g. Above _GF_Regist the commands are neutralised and the AI is skipped. Below it,
    /// the AI runs only once _AI_Timer expires. Returns true only on those AI frames.
    /// </summary>
    bool GravityForceCheck()
    {
        _ForceVec[1] = _ThisT.forward * _FlyingStatus._MoveSpeed;
        _GF = (_ForceVec[1] - _ForceVec[0]).magnitude / _Scale;
        _GF = Mathf.Clamp(_GF / 9.8f, -_MaxGF, _MaxGF);
        _GF = Mathf.Abs(_GF);
        _ForceVec[0] = _ForceVec[1];

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            // In historical mode the resistance is forced to 1000, above the 9 g clamp, so the
            // overload branch never triggers there.
            _PlaneStatus._GF_Regist = 1000f;
        }

        //중력 가속도에 대한 예외처리
        if (_GF > _PlaneStatus._GF_Regist)
        {
            // Overload drops both commands to neutral, so the plane eases off until the load
            // falls.
            _MS = MoveStatus.M_Normal;
            _TS = TurnStatus.T_Normal;
            return false;
        }
        else
        {
            //AI 연산지연 ActionStauts 재정의
            if (_AI_Timer <= Time.time)
            {
                // Where the load sits between the resistance and _MaxGF, clamped to 0..1. With
                // resistance below 9 the load is always at or below it here, so the result is 0.
                // With resistance 1000 and 5 g it is (5 - 1000) / (9 - 1000), about 0.996, close
                // to maximum latency.
                float percent = Mathf.InverseLerp(_PlaneStatus._GF_Regist, _MaxGF, _GF);

                _AI_Timer = Time.time + Mathf.Lerp(_PlaneStatus._AI_MinLatency, _PlaneStatus._AI_MaxLatency, percent);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Banks the body mesh around its z axis toward the current roll angle, at a slerp rate of
    /// deltaTime, or a fifth of that for legion 0. Legion 3 bodies are never banked. A roll of
    /// exactly zero leaves the body at its last rotation.
    /// </summary>
    void AirPosture()
    {
        if (_LegionListNum == 3)
        {
            return;
        }

        Vector3 Ex = Vector3.forward * -_FlyingStatus._RollAngle;

        float LS_Ex = 1f;

        if (_LegionListNum == 0 || _LegionListNum == 3)
        {
            LS_Ex = 0.2f;
        }

        if (Ex != Vector3.zero)
        {
            _BodyT.localRotation = Quaternion.Slerp(_BodyT.localRotation, Quaternion.Euler(Ex), Time.deltaTime * LS_Ex);
        }

    }

    /// <summary>
    /// Applies the speed command at per-second rates from AirAction, then clamps to the current
    /// range and moves along the local flight vector. Because each step is a fixed amount, the
    /// speed may hop around its target by up to one step.
    /// </summary>
    void AirMove()
    {
        float MoveAccel = _FlyingStatus._MoveAccel * Time.deltaTime;
        float MoveBreak = _FlyingStatus._MoveBreak * Time.deltaTime;

        switch (_MS)
        {
            //가속
            case MoveStatus.M_Acceleration:
                _FlyingStatus._MoveSpeed += MoveAccel;
                break;

            case MoveStatus.M_Normal:
                // Legion 0 cruises at the midpoint of its speed range.
                float MoveNormal = (_FlyingStatus._MinMoveSpeed + _FlyingStatus._MaxMoveSpeed) * 0.5f;

                //Not Player
                if (_LegionListNum > 0)
                {
                    // Every other legion cruises at the speed used for turning, the same target as
                    // deceleration.
                    MoveNormal = _FlyingStatus._OptimizedSpeedOfTurn;
                }

                if (_FlyingStatus._MoveSpeed != MoveNormal)
                {
                    if (_FlyingStatus._MoveSpeed < MoveNormal)
                    {
                        _FlyingStatus._MoveSpeed += MoveAccel;
                    }
                    else
                    {
                        _FlyingStatus._MoveSpeed -= MoveBreak;
                    }
                }
                break;

            //감속
            case MoveStatus.M_Deceleration:
                float MoveDeceleration = _FlyingStatus._OptimizedSpeedOfTurn;

                if (_FlyingStatus._MoveSpeed != MoveDeceleration)
                {
                    if (_FlyingStatus._MoveSpeed < MoveDeceleration)
                    {
                        _FlyingStatus._MoveSpeed += MoveAccel;
                    }
                    else
                    {
                        _FlyingStatus._MoveSpeed -= MoveBreak;
                    }
                }
                break;
        }

        _PlaneAudio.PlayAudio(_PlaneAudio._EngineAM, _FlyingStatus._OutputOfPower);

        // The clamp enforces this frame's limits, so a tighter bank or an active break debuff
        // pulls speed down at once.
        _FlyingStatus._MoveSpeed = Mathf.Clamp(_FlyingStatus._MoveSpeed, _FlyingStatus._MinMoveSpeed, _FlyingStatus._MaxMoveSpeed);
        // Translate defaults to local space, so _FlyVec is relative to the plane's facing.
        _ThisT.Translate(_FlyingStatus._FlyVec * Time.deltaTime * _FlyingStatus._MoveSpeed);
    }

    /// <summary>
    /// Applies the turn command to the signed turn rate, clamps it to ±_MaxTurnSpeed and yaws the
    /// unit. Legions 0 and 3 turn at half the integrated rate.
    /// </summary>
    void AirTurn()
    {
        float TurnAccel = _FlyingStatus._TurnAccel * Time.deltaTime;

        switch (_TS)
        {
            case TurnStatus.T_Left:
                _FlyingStatus._TurnSpeed -= TurnAccel;
                break;

            // Normal steps toward zero by one acceleration step per frame, so the rate can settle
            // a little above or below zero instead of exactly on it.
            case TurnStatus.T_Normal:
                float TurnNormal = 0f;

                if (_FlyingStatus._TurnSpeed != TurnNormal)
                {
                    if (_FlyingStatus._TurnSpeed < TurnNormal)
                    {
                        _FlyingStatus._TurnSpeed += TurnAccel;
                    }
                    else
                    {
                        _FlyingStatus._TurnSpeed -= TurnAccel;
                    }
                }
                break;

            case TurnStatus.T_Right:
                _FlyingStatus._TurnSpeed += TurnAccel;
                break;
        }

        _FlyingStatus._TurnSpeed = Mathf.Clamp(_FlyingStatus._TurnSpeed, _FlyingStatus._MinTurnSpeed, _FlyingStatus._MaxTurnSpeed);

        float Ex = 1f;

        if (_LegionListNum == 0 || _LegionListNum == 3)
        {
            Ex = 0.5f;
        }

        _ThisT.Rotate(_ThisT.up, _FlyingStatus._TurnSpeed * Time.deltaTime * Ex);
    }

    //@CustomPlane
    public void SetCustomPosition(bool customRefresh)
    {
        // A unit without encounter data (index 0) takes the manager's data for its legion: the
        // airship, balloon or elite-balloon entry.
        if (_LevelEncounterObject_Data._Index == 0)
        {
            switch (_LegionListNum)
            {
                case 5:
                    _LevelEncounterObject_Data = Game_Manager._Game_Manager._ZeppelinLEOD;
                    break;

                case 6:
                    _LevelEncounterObject_Data = Game_Manager._Game_Manager._BalloonLEOD;
                    break;

                case 7:
                    _LevelEncounterObject_Data = Game_Manager._Game_Manager._EliteBalloonLEOD;
                    break;
            }
        }

        // The airship resets its body rotation and death tween, gets a random lateral drift within
        // ±_CustomSideSpeed, and rolls a station 150 below the manager, up to ±140 sideways and
        // 700 ahead.
        if (_LegionListNum == 5)
        {
            _BodyT.localRotation = Quaternion.identity;

            TweenRotation TR = _BodyT.GetComponent<TweenRotation>();

            TR.enabled = false;
            TR.ResetToBeginning();

            float scrollSpeed = Game_Manager._Game_Manager.GetScrollSpeed();

            // Example: scroll speed 30 and speed range 5 to 10 give a forward velocity of 20 to
            // 25, slower than the scroll.
            _CustomSpeed = -Random.Range(_LevelEncounterObject_Data._MinSpeed, _LevelEncounterObject_Data._MaxSpeed);
            _CustomMoveVec = new Vector3(Random.Range(-_CustomSideSpeed, _CustomSideSpeed), 0f, scrollSpeed + _CustomSpeed);

            float dCheckY = -150f;

            _CustomSortPos = new Vector3(Random.Range(-140f, 140f), dCheckY, 700f);
        }
        else
        {
            // Balloons have no lateral drift and are stationed 50 above the manager, up to ±100
            // sideways.
            float scrollSpeed = Game_Manager._Game_Manager.GetScrollSpeed();

            _CustomSpeed = -Random.Range(_LevelEncounterObject_Data._MinSpeed, _LevelEncounterObject_Data._MaxSpeed);
            _CustomMoveVec = new Vector3(0f, 0f, scrollSpeed + _CustomSpeed);

            float dCheckY = 50f;

            _CustomSortPos = new Vector3(Random.Range(-100f, 100f), dCheckY, 700f);
        }

        switch (_ListNum)
        {
            case 0:
                // A refresh keeps the root where it is. Otherwise the root jumps to the new
                // station point.
                if (customRefresh == false)
                {
                    _RootT.position = Game_Manager._Game_Manager._ThisT.position + _CustomSortPos;
                    _RootT.rotation = Quaternion.identity;
                }

                _ThisT.localPosition = Vector3.zero;
                // Part 0 sits at the root with a random yaw, or no yaw for the airship.
                Quaternion Ex = Quaternion.Euler(Vector3.up * Random.Range(0f, 360f));

                if (_LegionListNum == 5)
                {
                    Ex = Quaternion.identity;
                }

                _ThisT.rotation = Ex;
                break;

            // Parts 1 and 2 hide their body and sit a third of the mesh length behind and ahead of
            // the root, giving extra hit volumes along the hull.
            case 1:
                _BodyT.gameObject.SetActive(false);
                _ThisT.localPosition = Vector3.forward * -_MeshBound.z * 0.33f;
                _ThisT.rotation = Quaternion.identity;
                break;

            case 2:
                _BodyT.gameObject.SetActive(false);
                _ThisT.localPosition = Vector3.forward * _MeshBound.z * 0.33f;
                _ThisT.rotation = Quaternion.identity;
                break;
        }

        // Re-arms the one-time critical effect for the next destruction.
        _IsCustomPartDestroy = false;
    }

    //커스텀 비행항목 제어
    public void CustomAirAction()
    {
        // Only part 0 moves the root and fires. The other parts ride along under the root.
        if (_ListNum > 0)
        {
            return;
        }

        CustomAirMove();
        AirAttackGun();

        // The material iterator is created on first use and then stepped once per call. The first
        // step stops at its first yield, and each later call runs one loop pass.
        if (_ZeppelinMaterial == null)
        {
            _ZeppelinMaterial = ZeppelinMaterial();
        }

        _ZeppelinMaterial.MoveNext();
    }

    //커스텀 비행체 제어
    void CustomAirMove()
    {
        // Moves the custom root by an integrated velocity. The airship steers toward its station
        // offset from the manager, changing velocity by fixed per-frame steps. Balloons simply
        // move at scroll speed plus their own negative speed.
        Vector3 guideP = Game_Manager._Game_Manager._ThisT.position;
        Vector3 originP = _RootT.position;
        Vector3 customV = originP - guideP;

        //보스 비행체일 시,
        if (_LegionListNum == 5)
        {
            float velocityAccel = 0f;

            //Retreat,
            if (_CustomRetreat == true)
            {
                //입장 : 좌표 이동
                velocityAccel = 0.3f;

                // Retreat: drift outward on the side the root already occupies (capped at
                // ±_CustomSideSpeed), and sink and fall back without limit, growing each frame.
                if (originP.x < 0f)
                {
                    velocityAccel = -velocityAccel;
                }

                _CustomMoveVec.x = Mathf.Clamp(_CustomMoveVec.x + velocityAccel, -_CustomSideSpeed, _CustomSideSpeed);

                //입장 : 고도 감소
                velocityAccel = 0.1f;

                _CustomMoveVec.y = _CustomMoveVec.y - velocityAccel;

                //입장 : 배경으로 깊이 전진
                velocityAccel = 0.3f;

                _CustomMoveVec.z = _CustomMoveVec.z - velocityAccel;
            }
            else
            {
                //좌표 이동 가속
                velocityAccel = 0.3f;

                //Zeppelin 운항 좌표 반환
                if (_OS == ObjectStatus.O_Retreat)
                {
                    //심해로 진입시킴
                    velocityAccel = 0.3f;

                    // A retreating airship moves away sideways the same way, but its height and
                    // depth still follow the station logic below.
                    if (originP.x < 0f)
                    {
                        velocityAccel = -velocityAccel;
                    }

                    _CustomMoveVec.x = Mathf.Clamp(_CustomMoveVec.x + velocityAccel, -_CustomSideSpeed, _CustomSideSpeed);
                }
                else if (customV.x < _CustomSortPos.x - 50f)
                {
                    // Outside a ±50 dead band around the station x the lateral speed is nudged
                    // toward it. Inside, it is damped toward zero.
                    _CustomMoveVec.x = Mathf.Clamp(_CustomMoveVec.x + velocityAccel, -_CustomSideSpeed, _CustomSideSpeed);
                }
                else if (customV.x > _CustomSortPos.x + 50f)
                {
                    _CustomMoveVec.x = Mathf.Clamp(_CustomMoveVec.x - velocityAccel, -_CustomSideSpeed, _CustomSideSpeed);
                }
                else
                {
                    _CustomMoveVec.x = Mathf.Lerp(_CustomMoveVec.x, 0f, velocityAccel * Time.deltaTime);
                }

                //Zeppelin X축 이동조건 체크
                bool checkZeppelinX = true;

                // Height depends on whether every airship part is inside the war box in x and z.
                for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList[5].l_Data.Count; i++)
                {
                    if (Game_Manager._Game_Manager.l_LegionList[5].l_Data[i].WarAreaCheck(true, false, true) == false)
                    {
                        checkZeppelinX = false;
                        break;
                    }
                }

                //조건 만족
                if (checkZeppelinX == true)
                {
                    // All inside: above -60 relative height the vertical speed is clamped to 0..1
                    // and so decays to zero rather than going negative; below -60 it rises without
                    // cap.
                    velocityAccel = 0.1f;

                    if (customV.y > -60f)
                    {
                        _CustomMoveVec.y = Mathf.Clamp(_CustomMoveVec.y - velocityAccel, 0f, 1f);
                    }
                    else
                    {
                        _CustomMoveVec.y = _CustomMoveVec.y + velocityAccel;
                    }
                }
                else
                {
                    // Some part outside: below -150 the vertical speed is clamped to -1..0 and
                    // decays; above -150 it keeps falling.
                    velocityAccel = 0.1f;

                    if (customV.y < -150f)
                    {
                        _CustomMoveVec.y = Mathf.Clamp(_CustomMoveVec.y + velocityAccel, -1f, 0f);
                    }
                    else
                    {
                        _CustomMoveVec.y = _CustomMoveVec.y - velocityAccel;
                    }
                }

                //원점이 가상의 커스텀보다 멀어지면,
                velocityAccel = 0.3f;

                // Depth speed is pushed toward the station and kept within 20 below to 10 above
                // the current scroll speed.
                float scrollSpeed = Game_Manager._Game_Manager.GetScrollSpeed();

                if (customV.z < 0f)
                {
                    _CustomMoveVec.z = Mathf.Clamp(_CustomMoveVec.z + velocityAccel, scrollSpeed - 20f, scrollSpeed + 10f);
                }
                else
                {
                    _CustomMoveVec.z = Mathf.Clamp(_CustomMoveVec.z - velocityAccel, scrollSpeed - 20f, scrollSpeed + 10f);
                }
            }
        }
        else
        {
            float scrollSpeed = Game_Manager._Game_Manager.GetScrollSpeed();

            _CustomMoveVec = new Vector3(0f, 0f, scrollSpeed + _CustomSpeed);
        }

        _RootT.position = originP + _CustomMoveVec * Time.deltaTime;
    }

    /// <summary>
    /// Each pass after the first yield finds the first body renderer. Its "_LayoutTexturePower" is
    /// held at 0 while the airship lives and lowered by 10 per second to a floor of -8 once health
    /// is zero, which takes about 0.8 seconds. Exits immediately for any legion other than 5.
    /// </summary>
    IEnumerator ZeppelinMaterial()
    {
        float discountVar = 10f;

        while (true)
        {
            if (_LegionListNum != 5)
            {
                yield break;
            }

            // The WaitForEndOfFrame object does not wait here because the iterator is stepped by
            // hand. It only ends the current step.
            yield return new WaitForEndOfFrame();

            // Without a body the pass is skipped and the next call tries again.
            if (CheckBody() == false)
            {
                continue;
            }

            Renderer Rn = null;

            for (int i = 0; i < _BodyT.childCount; i++)
            {
                Rn = _BodyT.GetChild(i).GetComponent<Renderer>();

                if (Rn == null)
                {
                    continue;
                }

                break;
            }

            Material[] mts = Rn.materials;
            Rn.materials = mts;

            if (_PlaneStatus.CheckHealth() > 0f)
            {
                for (int j = 0; j < mts.Length; j++)
                {
                    mts[j].SetFloat("_LayoutTexturePower", 0f);
                }
            }
            else
            {
                for (int j = 0; j < mts.Length; j++)
                {
                    mts[j].SetFloat("_LayoutTexturePower", Mathf.Clamp(mts[j].GetFloat("_LayoutTexturePower") - Time.deltaTime * discountVar, -8f, 0f));
                }
            }
        }
    }

    /// <summary>
    /// Decides whether the unit fires this frame by legion, then always updates weapon effects and
    /// hit timing. Nothing fires outside the war box or during S_Attack. Legions 6 and 7 have no
    /// case and keep their previous _IsAttack.
    /// </summary>
    void AirAttackGun()
    {
        //전투 구역 밖이거나 공습 중일 시,
        if (WarAreaCheck(true, true, true) == false || _GameStatus == GameStatus.S_Attack)
        {
            _IsAttack = false;
            _IsDamage = false;
        }
        else
        {
            switch (_LegionListNum)
            {
                case 0:
                    // The user bomber fires automatically only if the auto-fire setting is on.
                    BomberAttack(Load_Manager._Load_Manager._LocalGame_Data.CheckAutoFire());
                    break;

                case 1:
                    FighterAttack();
                    break;

                case 2:
                    FighterAttack();
                    break;

                case 3:
                    if (_GameStatus == GameStatus.S_Event)
                    {
                        // During an event, legion 3's weapon is held silent while a "BOSS_WEAPON"
                        // effect value counts down as a timer, spending effect 1 before effect 2.
                        if (_WeakPoint._LastBossEncounter_Data._EffectIndex01.Equals("BOSS_WEAPON") == true && _WeakPoint._LastBossEncounter_Data._EffectValue01 > 0f)
                        {
                            _WeakPoint._LastBossEncounter_Data._EffectValue01 = Mathf.Clamp(_WeakPoint._LastBossEncounter_Data._EffectValue01 - Time.deltaTime, 0f, _WeakPoint._LastBossEncounter_Data._EffectValue01);
                            _IsAttack = false;
                            _IsDamage = false;
                        }
                        else if (_WeakPoint._LastBossEncounter_Data._EffectIndex02.Equals("BOSS_WEAPON") == true && _WeakPoint._LastBossEncounter_Data._EffectValue02 > 0f)
                        {
                            _WeakPoint._LastBossEncounter_Data._EffectValue02 = Mathf.Clamp(_WeakPoint._LastBossEncounter_Data._EffectValue02 - Time.deltaTime, 0f, _WeakPoint._LastBossEncounter_Data._EffectValue02);
                            _IsAttack = false;
                            _IsDamage = false;
                        }
                        else
                        {
                            if (_AttackWaitTime > 0f)
                            {
                                _AttackWaitTime = Mathf.Clamp(_AttackWaitTime - Time.deltaTime, 0f, _AttackWaitTime);

                                if (_AttackWaitTime < 2f)
                                {
                                    _IsAttack = false;
                                    _IsDamage = false;
                                }
                                else
                                {
                                    BomberAttack(true);
                                }
                            }
                            else
                            {
                                // Starting a new 6-second cycle fires immediately. The branch
                                // above fires while more than 2 seconds remain, giving about 4
                                // seconds on and 2 off.
                                _AttackWaitTime = 6f;
                                BomberAttack(true);
                            }
                        }
                    }
                    else
                    {
                        _IsAttack = false;
                        _IsDamage = false;
                    }
                    break;

                case 4:
                    FighterAttack();
                    break;

                //@CustomPlane
                case 5:
                    // The airship always fires automatically at whatever TargetSelect finds.
                    BomberAttack(true);
                    break;
            }
        }

        AttackEffControl();
        AttackTimeingControl();
    }

    /// <summary>
    /// Fires only in Live or Return with a target within 90 degrees of the nose. Attack requires
    /// the steering point within _AI_AimAngle and _AI_SearchRange. Damage further requires the
    /// tighter _Atk_FireAngle. The angle and distance come from _RelativeFlyingStatus, which may
    /// hold the target's predicted point rather than its current position.
    /// </summary>
    void FighterAttack()
    {
        //전투기가 활성화 상태가 아니고, 복귀상태가 아닐 시,
        if (_OS != ObjectStatus.O_Live && _OS != ObjectStatus.O_Return)
        {
            _IsAttack = false;
            _IsDamage = false;
        }
        else
        {
            if (_TargetT == null) //전투기에 타겟이 없을 시,
            {
                _IsAttack = false;
                _IsDamage = false;
            }
            else
            {
                if (Vector3.Angle(_ThisT.forward, _TargetT.position - _ThisT.position) <= 90f)
                {
                    //오브젝트 지향각, 츄적 거리 체크
                    if (_RelativeFlyingStatus._NowPointAngle < _PlaneStatus._AI_AimAngle && _RelativeFlyingStatus._NowDistance < _PlaneStatus._AI_SearchRange)
                    {
                        _IsAttack = true;
                        _IsDamage = _RelativeFlyingStatus._NowPointAngle < _PlaneStatus._Atk_FireAngle;
                    }
                    else
                    {
                        _IsAttack = false;
                        _IsDamage = false;
                    }
                }
                else
                {
                    _IsAttack = false;
                    _IsDamage = false;
                }
            }
        }
    }

    /// <summary>
    /// Aims the gun effect points at a lead point and sets _IsAttack/_IsDamage. Only cruising units
    /// fire. A result of Vector3.zero means no aim point, so an aim point exactly at the world
    /// origin also counts as none.
    /// </summary>
    void BomberAttack(bool isAuto)
    {
        //폭격기가 순항 상태가 아닐 시,
        if (_OS != ObjectStatus.O_Cruise)
        {
            _IsAttack = false;
            _IsDamage = false;
            return;
        }

        Vector3 CheckingPoint = Vector3.zero;

        //유저의 폭격기일 시,
        if (_LegionListNum == 0)
        {
            switch (AntiAir_Manager._AntiAir_Manager._AntiAirType)
            {
                //수동 타겟팅
                case AntiAirType.Manual:
                    //타겟팅 된 오브젝트가 없을 시,
                    if (AntiAirTargetSelect(l_Weapon01[0]._PointT) == false)
                    {
                        // In manual mode, with nothing near the aim line, the bomber still fires
                        // at the manager's aim point but cannot deal damage.
                        _IsAttack = true;
                        _IsDamage = false;
                    }

                    CheckingPoint = AntiAir_Manager._AntiAir_Manager._AimT.position;
                    break;

                //자동 타겟팅
                case AntiAirType.Auto:
                    // In auto mode the manager's pick is copied and led. With no pick the aim
                    // point stays zero and firing stops below.
                    _TargetT = AntiAir_Manager._AntiAir_Manager._SelectedTargetT;
                    _TargetMethod = AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod;

                    if (_TargetMethod != null)
                    {
                        float bulletSpeed = Vector3.Distance(_TargetT.position, _ThisT.position) / _PlaneStatus._Atk_BulletSpeed01;

                        _PredictionFlyingStatus[1].MathfTurnRadius(_TargetMethod); //예상 회전 반경 계산
                        _PredictionFlyingStatus[1].MathfLoation(_TargetMethod, bulletSpeed); //비행기의 예상 지점 계산

                        CheckingPoint = _PredictionFlyingStatus[1]._Point;
                    }
                    break;

                //레이더의 일정 거리에 타겟이 있으면 자동으로 타겟팅
                case AntiAirType.None:
                    // Without auto fire, this mode leaves the aim point at zero, so the bomber
                    // does not fire.
                    if (isAuto == true)
                    {
                        //타겟이 지정되있을 시,
                        if (_TargetMethod != null)
                        {
                            // Legion 3 targets and dead targets are dropped. The next frame then
                            // goes through the delayed search branch.
                            if (_TargetMethod._LegionListNum == 3)
                            {
                                _TargetMethod = null;
                            }
                            else if (_TargetMethod._PlaneStatus.CheckHealth() == 0f)
                            {
                                _TargetMethod = null;
                            }
                            else
                            {
                                // Each frame a target is held, the re-search delay is pushed to
                                // now plus the buff value for the current ad-buff level, stored at
                                // index level minus 1, so the level must be at least 1.
                                _TargetSelectDelay = Time.time + Load_Manager._Load_Manager._LocalGame_Data._AdsContainer.a_Buff_Data[2].a_EffectValue[Load_Manager._Load_Manager._LocalGame_Data._AdsContainer.a_Level[2] - 1];
                                float bulletSpeed = Vector3.Distance(_TargetMethod._ThisT.position, _ThisT.position) / _PlaneStatus._Atk_BulletSpeed01;

                                _PredictionFlyingStatus[1].MathfTurnRadius(_TargetMethod); //예상 회전 반경 계산
                                _PredictionFlyingStatus[1].MathfLoation(_TargetMethod, bulletSpeed); //비행기의 예상 지점 계산
                                CheckingPoint = _PredictionFlyingStatus[1]._Point;
                            }
                        }
                        else if (_TargetSelectDelay < Time.time && TargetSelect() == false)
                        {
                            _IsAttack = false;
                            _IsDamage = false;
                            return;
                        }
                    }
                    break;
            }
        }
        else
        {
            //타겟이 지정되있지 않을 시,
            if (TargetSelect() == false)
            {
                _IsAttack = false;
                _IsDamage = false;
                return;
            }

            // Lead time is distance divided by bullet speed, as in AntiAirTargetSelect.
            float bulletSpeed = Vector3.Distance(_TargetT.position, _ThisT.position) / _PlaneStatus._Atk_BulletSpeed01;

            _PredictionFlyingStatus[1].MathfTurnRadius(_TargetMethod); //예상 회전 반경 계산
            _PredictionFlyingStatus[1].MathfLoation(_TargetMethod, bulletSpeed); //비행기의 예상 지점 계산

            CheckingPoint = _PredictionFlyingStatus[1]._Point;
        }

        //잡을 타겟이 없으면, 나가기
        if (CheckingPoint == Vector3.zero)
        {
            // No aim point: stop both attack flags and leave the effect points untouched.
            _IsAttack = false;
            _IsDamage = false;
            return;
        }

        foreach (EffectPoint EP in l_Weapon01)
        {
            // A random horizontal direction scaled by tan(_Atk_FireAngle) and by distance scatters
            // each gun inside the fire cone. Example: 5 degrees at 400 units gives offsets up to
            // about 35.
            Vector3 temp = (new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f)).normalized) * MathfSCT(2, _PlaneStatus._Atk_FireAngle);
            temp *= Vector3.Distance(CheckingPoint, EP._PointT.position);
            temp += CheckingPoint;

            //이펙트의 방향을 예상 지점으로 향하도록 함
            EP._PointT.LookAt(temp, Vector3.up);
        }

        // Damage needs a target component. Manual fire without a selection is visual only.
        _IsAttack = true;

        //타겟이 지정됐을 시,
        _IsDamage = _TargetMethod != null;
    }

    //어택 이펙트 제어
    void AttackEffControl()
    {
        // Stops all weapon effects when not attacking. Legions 0 and 3 play every weapon list with
        // NonRotPlayEff. Other legions play only the first list with PlayEff.
        if (_IsAttack == false)
        {
            for (int i = 0; i < l_Weapon01.Count; i++)
            {
                l_Weapon01[i].PlayEff(false);
            }

            for (int i = 0; i < l_Weapon02.Count; i++)
            {
                l_Weapon02[i].PlayEff(false);
            }

            for (int i = 0; i < l_Weapon03.Count; i++)
            {
                l_Weapon03[i].PlayEff(false);
            }
        }
        else
        {
            if (_LegionListNum == 0 || _LegionListNum == 3)
            {
                for (int i = 0; i < l_Weapon01.Count; i++)
                {
                    l_Weapon01[i].NonRotPlayEff(true);
                }

                for (int i = 0; i < l_Weapon02.Count; i++)
                {
                    l_Weapon02[i].NonRotPlayEff(true);
                }

                for (int i = 0; i < l_Weapon03.Count; i++)
                {
                    l_Weapon03[i].NonRotPlayEff(true);
                }
            }
            else
            {
                for (int i = 0; i < l_Weapon01.Count; i++)
                {
                    l_Weapon01[i].PlayEff(true);
                }
            }
        }
    }

    //어택 타이밍 제어
    void AttackTimeingControl()
    {
        // Attack pacing. The shoot sound repeats every _SoundTime seconds and a hit is attempted
        // every _Atk_BurstSpeed01 seconds, each timer checked once per frame. Example: a 0.01 s
        // burst at 30 fps still yields at most 30 hits per second.
        if (_IsAttack == false)
        {
            return;
        }

        //총기 사운드 타이밍
        if (_BurstSoundTime <= Time.time)
        {
            _BurstSoundTime = Time.time + _PlaneStatus._SoundTime;
            _PlaneAudio.PlayAudio(_PlaneAudio._ShootAM);
        }

        //HIT 타이밍
        if (_BurstTime <= Time.time)
        {
            _BurstTime = Time.time + _PlaneStatus._Atk_BurstSpeed01; //총기의 연발 속도입력
            // Hits happen only on these ticks, not every frame, so the damage rate depends on
            // burst speed rather than frame rate.
            HitControl(); //HIT 타이밍 제어
        }
    }

    void HitControl()
    {
        //발사 사용 여부 함수
        if (_IsAttack == false)
        {
            // Needs both flags: _IsAttack shows fire and _IsDamage allows damage.
            return;
        }

        //발사 성공 여부
        if (_IsDamage == false)
        {
            return;
        }

        //발사된 객체가 널이거나, 격추 상태면 무시
        if (_TargetMethod == null || _TargetMethod._OS == ObjectStatus.O_Dead)
        {
            // Targets already marked dead take no more hits.
            return;
        }

        // Planes take the full damage routine, which receives this attacker's indices and stats.
        // Custom units take raw gun damage only. Either returns true on a kill, which raises this
        // unit's _DownCount.
        if (_TargetMethod._LegionListNum < 5)
        {
            if (_TargetMethod.SetDamageCheck(_LegionListNum, _ListNum, _PlaneStatus) == true)
            {
                _DownCount++;
            }
        }
        else
        {
            if (_TargetMethod.SetCustomDamageCheck(_PlaneStatus._Atk_Damage01) == true)
            {
                _DownCount++;
            }
        }
    }

    //return : 격추 시 true, 데미지 입을 시 false
    public bool SetDamageCheck(int legionListNum, int listNum, PlaneStatus data)
    {
        //데미지 예외처리
        int Damage = data._Atk_Damage01;

        //Historical Mode
        if (HistoricalMode_Manager._HistoricalMode_Manager != null && legionListNum < 2)
        {
            // Runs on the victim with the attacker's legion, slot and stats. The gun damage is
            // increased by the historical slot buff for user attackers. During an event, the
            // anti-air manager's currently selected unit also passes the damage to its weak point.
            // A critical roll may then zero health. A kill pays the reward and resets the victim's
            // _DownCount. Fire and break may ignite and the back-target is updated. Returns true
            // when health is zero.
            Damage += HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[listNum].BuffDamage();
        }

        //베일 이벤트 시
        if (_GameStatus == GameStatus.S_Event)
        {
            //베일 이벤트가 진행 중일 시,
            if (AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod == this)
            {
                // Negative value because WeakPointHPControl receives a health change, not a damage
                // amount.
                WeakPointHPControl(-Damage, false); //라스트 보스 약점 HP 제어
            }
        }

        _PlaneStatus.ChangeHealth(-Damage); //타겟 체력 차감

        // The critical roll follows the normal damage, so a critical hit always finishes the unit.
        CriticalHitStatus(data._CriticalRate); //필살 확률 체크

        // The code treats a CheckHealth of 0f as destroyed.
        bool isHit = _PlaneStatus.CheckHealth() == 0f;

        if (isHit == true)
        {
            if (Game_Manager._Game_Manager != null)
            {
                // The reward call receives the victim's _DownCount before it is reset to zero
                // below.
                Load_Manager._Load_Manager._LocalGame_Data.EnemyPlaneReward(legionListNum, _LegionListNum, _ThisT, _DownCount);
            }

            // Historical rewards go to the attacker's slot, and only for user attackers (legion
            // below 2).
            if (HistoricalMode_Manager._HistoricalMode_Manager != null && legionListNum < 2)
            {
                HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[listNum].GetReward(legionListNum, _LegionListNum);
            }

            _DownCount = 0;
        }

        // Fire and break can still roll on a killing hit.
        FireStatus(data._FireRate); //화재 확률 체크
        BreakStatus(data._BreakRate); //파손 확률 체크

        if (_BackCheck == true)
        {
            InitBackData(this);
        }
        else
        {
            InitBackData(null);
        }

        _PlaneAudio.PlayAudio(_PlaneAudio._HitAM);

        return isHit;
    }

    /// <summary>
    /// Damage of 0 means the unit loses all its current health. Only the airship plays a hit sound.
    /// Returns true on a kill and resets this unit's _DownCount then.
    /// </summary>
    public bool SetCustomDamageCheck(int damage)
    {
        //데미지 예외처리
        if (damage == 0)
        {
            damage = _PlaneStatus._Health;
        }

        _PlaneStatus.ChangeHealth(-damage); //타겟 체력 차감

        bool isHit = _PlaneStatus.CheckHealth() == 0f;

        if (isHit == true)
        {
            _DownCount = 0;
        }

        if (_LegionListNum == 5)
        {
            _PlaneAudio.PlayAudio(_PlaneAudio._HitAM);
        }

        return isHit;
    }

    /// <summary>
    /// Rebuilds all effect points for the current body. The effect root is created once, 10000
    /// units up and named from the indices; later calls destroy the previous effect objects
    /// instead. The Set*Point calls read marker children of the body and destroy them, so this must
    /// run right after SetBody. It also creates or updates the solid hit collider cloned from the
    /// touch-collider object.
    /// </summary>
    void InitPlaneEff()
    {
        if (_EffectRootT == null)
        {
            _EffectRootT = new GameObject().transform;
            _EffectRootT.position = Vector3.up * 10000f;
            _EffectRootT.name = _LegionListNum.ToString() + " / " + _ListNum.ToString();
        }
        else
        {
            RemoveEff();
        }

        // Not read anywhere in this class.
        _LastPlaneIndex = _PlaneStatus._Index;

        // The marker roots are destroyed at end of frame, so later Set*Point calls in this same
        // sequence can still find them. SetBreakPoint depends on this to read "DamageRoot" after
        // SetFirePoint.
        SetWeaponPoint(); //무기 이펙트
        SetJetPoint(); //제트 이펙트
        SetTrailPoint(); //제트 이펙트
        SetDestroyPoint(); //격추 이펙트
        SetFirePoint(); //화재 이펙트
        SetBreakPoint(); //파괴 이펙트
        SetWeakPoint(); //약점 타겟 이펙트

        //갯수 만큼만 수행
        if (_HitColliderRoot == null)
        {
            // Instantiating the touch-collider object copies its trigger collider too. The lines
            // below fetch that copy and turn it into a solid hit volume.
            _HitColliderRoot = Instantiate<Transform>(_MeshCenterT);
        }

        _HitColliderRoot.name = "HitCollider";
        _HitColliderRoot.transform.parent = _ThisT;
        _HitColliderRoot.transform.position = _MeshCenterT.position;
        _HitColliderRoot.transform.localRotation = _MeshCenterT.rotation;

        //Plane
        if (_LegionListNum < 5)
        {
            if (_HitColliderSC == null)
            {
                _HitColliderSC = _HitColliderRoot.GetComponent<SphereCollider>();
            }

            // Planes use a hit sphere whose radius is 0.4 of the mesh length.
            _HitColliderSC.radius = _MeshBound.z * 0.4f;

            // The layer is chosen from two things: whether the unit's legion is below 2, and
            // whether its hit effect string is "Eff_Battle_Hit_01".
            if (_LegionListNum < 2)
            {
                if (_PlaneStatus._HitEffectResourceIndex.Equals("Eff_Battle_Hit_01") == true)
                {
                    _HitColliderSC.gameObject.layer = 11;
                }
                else
                {
                    _HitColliderSC.gameObject.layer = 12;
                }
            }
            else
            {
                if (_PlaneStatus._HitEffectResourceIndex.Equals("Eff_Battle_Hit_01") == true)
                {
                    _HitColliderSC.gameObject.layer = 13;
                }
                else
                {
                    _HitColliderSC.gameObject.layer = 14;
                }
            }

            _HitColliderSC.isTrigger = false;
        }
        //Balloon
        else
        {
            if (_HitColliderCC == null)
            {
                _HitColliderCC = _HitColliderRoot.GetComponent<CapsuleCollider>();
            }

            // Custom units use the same capsule dimensions and direction as their touch capsule.
            _HitColliderCC.radius = _TouchColliderCC.radius;
            _HitColliderCC.height = _TouchColliderCC.height;
            _HitColliderCC.direction = _TouchColliderCC.direction;

            if (_LegionListNum < 2)
            {
                if (_PlaneStatus._HitEffectResourceIndex.Equals("Eff_Battle_Hit_01") == true)
                {
                    _HitColliderCC.gameObject.layer = 11;
                }
                else
                {
                    _HitColliderCC.gameObject.layer = 12;
                }
            }
            else
            {
                if (_PlaneStatus._HitEffectResourceIndex.Equals("Eff_Battle_Hit_01") == true)
                {
                    _HitColliderCC.gameObject.layer = 13;
                }
                else
                {
                    _HitColliderCC.gameObject.layer = 14;
                }
            }

            _HitColliderCC.isTrigger = false;
        }
    }


    /// <summary>
    /// Resets every effect through ClearEff without destroying the effect objects. Retry uses it
    /// before reuse.
    /// </summary>
    void ClearEff()
    {
        for (int i = 0; i < l_Weapon01.Count; i++)
        {
            l_Weapon01[i].ClearEff();
        }

        for (int i = 0; i < l_Weapon02.Count; i++)
        {
            l_Weapon02[i].ClearEff();
        }

        for (int i = 0; i < l_Weapon03.Count; i++)
        {
            l_Weapon03[i].ClearEff();
        }

        JetEffControl(false);

        for (int i = 0; i < l_TrailEff.Count; i++)
        {
            l_TrailEff[i].ClearEff();
        }

        if (_DestroyEff != null)
        {
            _DestroyEff.ClearEff();
        }

        if (_CriticalEff != null)
        {
            _CriticalEff.ClearEff();
        }

        if (_FallEff != null)
        {
            _FallEff.ClearEff();
        }

        if (_FireEff != null)
        {
            _FireEff.ClearEff();
        }

        if (_BreakEff != null)
        {
            _BreakEff.ClearEff();
        }

        if (_WeakPointEff != null)
        {
            _WeakPointEff.ClearEff();
        }
    }

    /// <summary>
    /// Destroys every effect object created by the previous InitPlaneEff so a rebuild does not
    /// leave stale effects under the effect root. The single effects are dereferenced without a
    /// null check on the EffectPoint itself, so InitPlaneEff must have run before.
    /// </summary>
    void RemoveEff()
    {
        for (int i = 0; i < l_Weapon01.Count; i++)
        {
            if (l_Weapon01[i]._PointT == null)
            {
                continue;
            }

            Destroy(l_Weapon01[i]._PointT.gameObject);
        }

        for (int i = 0; i < l_Weapon02.Count; i++)
        {
            if (l_Weapon02[i]._PointT == null)
            {
                continue;
            }

            Destroy(l_Weapon02[i]._PointT.gameObject);
        }

        for (int i = 0; i < l_Weapon03.Count; i++)
        {
            if (l_Weapon03[i]._PointT == null)
            {
                continue;
            }

            Destroy(l_Weapon03[i]._PointT.gameObject);
        }

        for (int i = 0; i < l_TrailEff.Count; i++)
        {
            if (l_TrailEff[i]._PointT == null)
            {
                continue;
            }

            Destroy(l_TrailEff[i]._PointT.gameObject);
        }

        if (_DestroyEff._PointT != null)
        {
            Destroy(_DestroyEff._PointT.gameObject);
        }

        if (_CriticalEff._PointT != null)
        {
            Destroy(_CriticalEff._PointT.gameObject);
        }

        if (_FallEff._PointT != null)
        {
            Destroy(_FallEff._PointT.gameObject);
        }

        if (_FireEff._PointT != null)
        {
            Destroy(_FireEff._PointT.gameObject);
        }

        if (_BreakEff._PointT != null)
        {
            Destroy(_BreakEff._PointT.gameObject);
        }

        if (_WeakPointEff._PointT != null)
        {
            Destroy(_WeakPointEff._PointT.gameObject);
        }
    }

    /// <summary>
    /// Stops all effects but keeps them, including hiding the jet root. Used when a unit is
    /// destroyed.
    /// </summary>
    void StopEff()
    {
        for (int i = 0; i < l_Weapon01.Count; i++)
        {
            if (l_Weapon01[i]._PointT == null)
            {
                continue;
            }

            l_Weapon01[i].PlayEff(false);
        }

        for (int i = 0; i < l_Weapon02.Count; i++)
        {
            if (l_Weapon02[i]._PointT == null)
            {
                continue;
            }

            l_Weapon02[i].PlayEff(false);
        }

        for (int i = 0; i < l_Weapon03.Count; i++)
        {
            if (l_Weapon03[i]._PointT == null)
            {
                continue;
            }

            l_Weapon03[i].PlayEff(false);
        }

        JetEffControl(false);


        for (int i = 0; i < l_TrailEff.Count; i++)
        {
            if (l_TrailEff[i]._PointT == null)
            {
                continue;
            }

            l_TrailEff[i].PlayEff(false);
        }

        if (_DestroyEff._PointT != null)
        {
            _DestroyEff.PlayEff(false);
        }

        if (_CriticalEff._PointT != null)
        {
            _CriticalEff.PlayEff(false);
        }

        if (_FallEff._PointT != null)
        {
            _FallEff.PlayEff(false);
        }

        if (_FireEff._PointT != null)
        {
            _FireEff.PlayEff(false);
        }

        if (_BreakEff._PointT != null)
        {
            _BreakEff.PlayEff(false);
        }

        if (_WeakPointEff._PointT != null)
        {
            _WeakPointEff.PlayEff(false);
        }
    }

    /// <summary>
    /// Finds the "WeaponRoot" child, falling back to the body itself when it is absent, and turns
    /// each active child named "01" into a gun effect point. Children with other names are ignored.
    /// The marker root is destroyed afterwards; the body itself is never destroyed here.
    /// </summary>
    void SetWeaponPoint()
    {
        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("WeaponRoot"))
            {
                sourceT = sourceT.GetChild(i);
                break;
            }
        }

        l_Weapon01.Clear();
        l_Weapon02.Clear();
        l_Weapon03.Clear();

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).gameObject.activeSelf == false)
            {
                continue;
            }

            // The EffectPoint is built from the marker's position before the marker is destroyed.
            EffectPoint EP = new EffectPoint(_BodyT, _EffectRootT, sourceT.GetChild(i));

            switch (sourceT.GetChild(i).name)
            {
                case "01":
                    if (Game_Manager._Game_Manager != null)
                    {
                        // In normal mode, enemy legions or players with no custom bullet use the
                        // plane's own effect resource. Otherwise the custom bullet's first
                        // resource index is used.
                        if (_LegionListNum > 1 || Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBulletCustomIndex == 0)
                        {
                            EP = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect(_PlaneStatus._EffectResourceIndex01, EP);
                        }
                        else
                        {
                            string Index = Load_Manager._Load_Manager.SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBulletCustomIndex).l_ResourceIndex[0];

                            EP = PlaneSet_Manager._PlaneSet_Manager.SelectCustomPlaneEffect("Bullet", Index, EP);
                        }
                    }

                    if (HistoricalMode_Manager._HistoricalMode_Manager != null)
                    {
                        EP = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect(_PlaneStatus._EffectResourceIndex01, EP);
                    }

                    // Effects start stopped. AttackEffControl switches them on while attacking.
                    EP.PlayEff(false);
                    l_Weapon01.Add(EP);
                    break;
            }
        }

        if (sourceT != _BodyT)
        {
            Destroy(sourceT.gameObject);
        }
    }





    //Emergency Manager
    //@CriticalHitStatus
    void CriticalHitStatus(float criticalRate)
    {
        // Instant kill when the critical rate minus resistance beats a roll of 0 to 100. Example:
        // rate 15 and resistance 5 give a 10 percent chance. A result of zero or below never
        // triggers.
        if (criticalRate - _PlaneStatus._CriticalResist > Random.Range(0f, 100f))
        {
            _PlaneStatus.ChangeHealth(-_PlaneStatus._Health);
            _CriticalEff.PlayEff(true);
        }
    }

    //@FireStatus
    public void FireSuppression()
    {
        // Ending the burn now makes FireCheck false. EmergencyStatus then zeroes the timer, which
        // allows a new ignition.
        _FireTimer = Time.time;
    }

    /// <summary>
    /// Dead units never count as burning.
    /// </summary>
    public bool FireCheck()
    {
        return _FireTimer > Time.time && _PlaneStatus.CheckHealth() > 0f;
    }

    void FireStatus(float fireRate)
    {
        // Ignition is only possible while the timer is 0, so a burn is never refreshed or extended
        // by further hits. The chance uses fire rate minus resistance against a roll of 0 to 100.
        if (_FireTimer == 0f && fireRate - _PlaneStatus._FireResist > Random.Range(0f, 100f))
        {
            if (_FireBD == null)
            {
                _FireBD = Load_Manager._Load_Manager.SetBuffData("Debuff_101");
            }

            // The burn lasts _FireSuppressionTime seconds from ignition.
            _FireTimer = _PlaneStatus._FireSuppressionTime + Time.time;
            _PlaneAudio.PlayAudio(_PlaneAudio._FireAM);
        }
    }

    //@BreakStatus
    public bool BreakCheck()
    {
        // Dead units never count as broken.
        return _BreakTimer > Time.time && _PlaneStatus.CheckHealth() > 0f;
    }

    void BreakStatus(float breakRate)
    {
        // Same rule as fire: no re-trigger while active, and the debuff lasts _BreakTime seconds.
        if (_BreakTimer == 0f && breakRate - _PlaneStatus._BreakResist > Random.Range(0f, 100f))
        {
            if (_BreakBD == null)
            {
                _BreakBD = Load_Manager._Load_Manager.SetBuffData("Debuff_102");
            }

            _BreakTimer = _PlaneStatus._BreakTime + Time.time;
            _PlaneAudio.PlayAudio(_PlaneAudio._EngineBreakAM);
        }
    }

    /// <summary>
    /// Ticks the two debuffs. Burning removes a percentage of maximum health every _EffectCycle
    /// seconds; break has only its effect here, and its speed penalty is applied in AirAction.
    /// Ending either debuff zeroes its timer, which re-arms it.
    /// </summary>
    void EmergencyStatus()
    {
        //Fire Control
        if (FireCheck() == false)
        {
            _FireEff.PlayEff(false);
            _FireTimer = 0f;
        }
        else
        {
            if (_FireCycle < Time.time)
            {
                _FireCycle = Time.time + _FireBD._EffectCycle;
                // Example: maximum health 200 and a value of 3 remove ceil(6.0) = 6 health per
                // tick.
                _PlaneStatus.ChangeHealth(-Mathf.CeilToInt(_PlaneStatus._MaxHealth * _FireBD.a_EffectValue[0] * 0.01f));
            }

            _FireEff.PlayEff(true);
        }

        //Break Control
        if (BreakCheck() == false)
        {
            _BreakEff.PlayEff(false);
            _BreakTimer = 0f;
        }
        else
        {
            _BreakEff.PlayEff(true);
        }
    }






    //@Eff
    void SetJetPoint()
    {
        // Keeps the "JetRoot" child as a toggled object rather than destroying it. Without such a
        // child, _JetRootT stays at its previous value.
        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("JetRoot"))
            {
                sourceT = sourceT.GetChild(i);
                break;
            }
        }

        if (sourceT != _BodyT)
        {
            _JetRootT = sourceT;
        }
    }

    /// <summary>
    /// Changes activity only when it differs, so it can run every frame from ObjectStatusControl at
    /// no cost.
    /// </summary>
    void JetEffControl(bool isActive)
    {
        if (_JetRootT == null)
        {
            return;
        }

        if (_JetRootT.gameObject.activeSelf == isActive)
        {
            return;
        }

        _JetRootT.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Builds contrail effects from the active children of "TrailRoot", using the default trail
    /// resource unless the player chose a custom contrail in normal mode, then destroys the marker
    /// root.
    /// </summary>
    void SetTrailPoint()
    {
        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("TrailRoot"))
            {
                sourceT = sourceT.GetChild(i);
                break;
            }
        }

        l_TrailEff.Clear();

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).gameObject.activeSelf == false)
            {
                continue;
            }

            EffectPoint EP = new EffectPoint(_BodyT, _EffectRootT, sourceT.GetChild(i));

            if (Game_Manager._Game_Manager != null)
            {
                if (_LegionListNum > 1 || Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedContrailCustomIndex == 0)
                {
                    EP = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect("Eff_Battle_Fight_Trail_01", EP);
                }
                else
                {
                    string Index = Load_Manager._Load_Manager.SetPlaneCustomData(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedContrailCustomIndex).l_ResourceIndex[0];

                    EP = PlaneSet_Manager._PlaneSet_Manager.SelectCustomPlaneEffect("Trail", Index, EP);
                }
            }

            if (HistoricalMode_Manager._HistoricalMode_Manager != null)
            {
                EP = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect("Eff_Battle_Fight_Trail_01", EP);
            }

            EP.PlayEff(false);
            l_TrailEff.Add(EP);
        }

        if (sourceT != _BodyT)
        {
            Destroy(sourceT.gameObject);
        }
    }

    /// <summary>
    /// Creates the destroy, critical and fall effects at the "DestoryRoot" marker, or at the body
    /// when that marker is missing. The fall effect for planes is looked up by a key built from the
    /// body name. Balloons and airships use a fixed effect.
    /// </summary>
    void SetDestroyPoint()
    {
        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("DestoryRoot"))
            {
                sourceT = sourceT.GetChild(i);
                break;
            }
        }

        _DestroyEff = new EffectPoint(_BodyT, _EffectRootT, sourceT);
        _DestroyEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect(_PlaneStatus._DieEffectResourceIndex, _DestroyEff);
        _DestroyEff.PlayEff(false);

        _CriticalEff= new EffectPoint(_BodyT, _EffectRootT, sourceT);
        _CriticalEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect(_PlaneStatus._CriticalEffectResourceIndex, _CriticalEff);
        _CriticalEff.PlayEff(false);

        //AirPlane
        _FallEff = new EffectPoint(_BodyT, _EffectRootT, sourceT);

        if (_LegionListNum < 5)
        {
            StringBuilder SB = new StringBuilder();
            SB.Append("Eff_PlaneDeath_");

            // The key takes the body name's '_' segments from index 2 onward, or from 3 for enemy
            // custom skins, and removes the "(Clone)" suffix that Instantiate adds. Example: a
            // body named "a_b_c_d(Clone)" gives "Eff_PlaneDeath_c_d".
            string[] str = _BodyT.name.Split('_');

            if (Game_Manager._Game_Manager != null)
            {
                int index = 2;

                switch (_LegionListNum)
                {
                    case 2:
                        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyFighterCustomIndex != 0)
                        {
                            index = 3;
                        }
                        break;

                    case 3:
                        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyBomberCustomIndex != 0)
                        {
                            index = 3;
                        }
                        break;

                    case 4:
                        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyFighterCustomIndex != 0)
                        {
                            index = 3;
                        }
                        break;
                }

                for (int i = index; i < str.Length; i++)
                {
                    SB.Append(str[i]);

                    if (i < str.Length - 1)
                    {
                        SB.Append("_");
                    }
                }
            }

            if (HistoricalMode_Manager._HistoricalMode_Manager != null)
            {
                for (int i = 2; i < str.Length; i++)
                {
                    SB.Append(str[i]);

                    if (i < str.Length - 1)
                    {
                        SB.Append("_");
                    }
                }
            }

            SB.Replace("(Clone)", string.Empty);

            // The category passed with the key depends on the legion and on whether an enemy
            // custom skin is selected.
            if (Game_Manager._Game_Manager != null)
            {
                switch (_LegionListNum)
                {
                    case 0:
                        _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Bomber", SB.ToString(), _FallEff);
                        break;

                    case 1:
                        _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Fighter", SB.ToString(), _FallEff);
                        break;

                    case 2:
                        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyFighterCustomIndex == 0)
                        {
                            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Fighter", SB.ToString(), _FallEff);
                        }
                        else
                        {
                            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Xaviet", SB.ToString(), _FallEff);
                        }
                        break;

                    case 3:
                        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyBomberCustomIndex == 0)
                        {
                            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Bomber", SB.ToString(), _FallEff);
                        }
                        else
                        {
                            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Xaviet", SB.ToString(), _FallEff);
                        }
                        break;

                    case 4:
                        if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedEnemyFighterCustomIndex == 0)
                        {
                            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Fighter", SB.ToString(), _FallEff);
                        }
                        else
                        {
                            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("Xaviet", SB.ToString(), _FallEff);
                        }
                        break;
                }
            }

            // In historical mode one category covers every legion below 5.
            if (HistoricalMode_Manager._HistoricalMode_Manager != null)
            {
                _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneDestroyEffect("HistoricalMode", SB.ToString(), _FallEff);
            }
        }
        else
        {
            //Balloon or Zeppelin
            _FallEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect("Eff_Balloon_Death", _FallEff);
        }

        _FallEff.PlayEff(false);

        if (sourceT != _BodyT)
        {
            Destroy(sourceT.gameObject);
        }
    }

    /// <summary>
    /// Places the fire effect at "DamageRoot" and destroys the marker. SetBreakPoint can still read
    /// the marker in the same frame because the destruction is deferred.
    /// </summary>
    void SetFirePoint()
    {
        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("DamageRoot"))
            {
                sourceT = sourceT.GetChild(i);
                break;
            }
        }

        _FireEff = new EffectPoint(_BodyT, _EffectRootT, sourceT);
        _FireEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect(_PlaneStatus._FireEffectResourceIndex, _FireEff);
        _FireEff.PlayEff(false);

        if (sourceT != _BodyT)
        {
            Destroy(sourceT.gameObject);
        }
    }

    /// <summary>
    /// Places the break effect at the first child of "DamageRoot", or at the body's first child
    /// when the marker is absent. The body therefore needs at least one child.
    /// </summary>
    void SetBreakPoint()
    {
        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("DamageRoot"))
            {
                sourceT = sourceT.GetChild(i);
                break;
            }
        }

        _BreakEff = new EffectPoint(_BodyT, _EffectRootT, sourceT.GetChild(0));
        _BreakEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect(_PlaneStatus._BreakEffectResourceIndex, _BreakEff);
        _BreakEff.PlayEff(false);

        if (sourceT != _BodyT)
        {
            Destroy(sourceT.gameObject);
        }
    }

    /// <summary>
    /// Anchors the weak-point effect at the body origin through a temporary marker, which is
    /// destroyed once the EffectPoint is built.
    /// </summary>
    void SetWeakPoint()
    {
        Transform sourceT = _BodyT;

        sourceT = new GameObject().transform;
        sourceT.name = "WeakPointEffect";
        sourceT.parent = _BodyT;
        sourceT.localPosition = Vector3.zero;

        _WeakPointEff = new EffectPoint(_BodyT, _EffectRootT, sourceT);
        _WeakPointEff = PlaneSet_Manager._PlaneSet_Manager.SelectPlaneEffect("Eff_Battle_Boss_WeakPoint", _WeakPointEff);
        _WeakPointEff.PlayEff(false);

        if (sourceT != _BodyT)
        {
            Destroy(sourceT.gameObject);
        }
    }

    /// <summary>
    /// Only legion 3 has a weak point. Its health is derived from maximum health, and any
    /// "WeakRoot" child is removed from the body.
    /// </summary>
    public void InitWeakPoint()
    {
        if (_LegionListNum != 3)
        {
            return;
        }

        _WeakPoint = new WeakPoint();
        _WeakPoint.SetData(_PlaneStatus._MaxHealth);

        Transform sourceT = _BodyT;

        for (int i = 0; i < sourceT.childCount; i++)
        {
            if (sourceT.GetChild(i).name.Equals("WeakRoot"))
            {
                Destroy(sourceT.GetChild(i).gameObject);
                break;
            }
        }
    }

    /// <summary>
    /// The effect plays while the weak point's own update returns true.
    /// </summary>
    public void WeakPointHPControl(float damage, bool isTouch)
    {
        _WeakPointEff.PlayEff(_WeakPoint.WeakPointHPControl(this, damage, isTouch));
    }

    //Degree, Radian -> SinCos

    //SelectFunction :
    //0 -> 사인
    //1 -> 코사인
    //2 -> 탄젠트
    public float MathfSCT(int SelectFunction, float Degree)
    {
        // Takes degrees. AirAction uses the cosine for lift and BomberAttack uses the tangent for
        // gun spread.
        float Radian = Degree * Mathf.PI / 180f;

        switch (SelectFunction)
        {
            case 0:
                return Mathf.Sin(Radian);

            case 1:
                return Mathf.Cos(Radian);

            case 2:
                return Mathf.Tan(Radian);

            // An unknown selector returns 1, which makes a lift ratio or spread factor neutral
            // instead of failing.
            default:
                return 1f;
        }
    }

    //Degree -> Radian
    public float D2R(float Degree)
    {
        return Mathf.Deg2Rad * Degree;
    }

    //Radian -> Degree
    public float R2D(float Radian)
    {
        return Mathf.Rad2Deg * Radian;
    }
}
