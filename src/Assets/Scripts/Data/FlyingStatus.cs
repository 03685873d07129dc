/*
 * Holds a plane's live flight state and the limits derived from a PlaneStatus. One constructor
 * turns the stats into force bounds, a symmetric turn range and a start speed. The other rebuilds
 * those limits from new stats and keeps the old motion state. TurnSpeedAt reads only the force
 * constant and takes the speeds as arguments.
 */
using UnityEngine;

//force = _Const_CPAH_Per_M * speed^2
public class FlyingStatus
{
    public float _Const_CPAH_Per_M = 0.001f;
    public float[] _StandardForce = new float[2];
    public float[] _OptimizedForce = new float[2];
    public float _NowForce;
    public float _LiftRatio = 1f;
    public float _OutputOfPower;

    public float _MoveSpeed;
    public float _MinMoveSpeed;
    public float _MaxMoveSpeed;
    public float _MoveAccel;
    public float _MoveBreak;
    public float _OptimizedSpeedOfTurn;

    public float _TurnSpeed;
    public float _MinTurnSpeed;
    public float _MaxTurnSpeed;
    public float _TurnAccel;
    public float _CorrectionTurnSpeed;

    public float _RollAngle;
    public float _MaxRollAngle;

    public Vector3 _FlyVec = Vector3.forward;

    public FlyingStatus(PlaneStatus planeStatus)
    {
        // Index 0 holds the force at minimum speed and index 1 the force at maximum speed: speeds
        // 100 and 300 give 10 and 90.
        _StandardForce[0] = _Const_CPAH_Per_M * planeStatus._MinMoveSpeed * planeStatus._MinMoveSpeed;
        _StandardForce[1] = _Const_CPAH_Per_M * planeStatus._MaxMoveSpeed * planeStatus._MaxMoveSpeed;
        _OptimizedForce[0] = _StandardForce[0];
        _OptimizedForce[1] = _StandardForce[1];

        _MinMoveSpeed = planeStatus._MinMoveSpeed;
        _MaxMoveSpeed = planeStatus._MaxMoveSpeed;
        _OptimizedSpeedOfTurn = planeStatus._OptimizedSpeedOfTurn;
        _CorrectionTurnSpeed = planeStatus._CorrectionTurnSpeed;
        _TurnAccel = planeStatus._OptimizedTurnAnglePerSec; //full turn within a second
        _MaxTurnSpeed = planeStatus._OptimizedTurnAnglePerSec;
        // With 90 degrees per second, the range runs from -90 to 90.
        _MinTurnSpeed = -_MaxTurnSpeed;

        _MoveSpeed = _OptimizedSpeedOfTurn;
    }

    //new stats, the flight goes on
    public FlyingStatus(PlaneStatus planeStatus, FlyingStatus lastFlyingStatus) : this(planeStatus)
    {
        // These overwrite the values that this(planeStatus) has just set, because that constructor
        // runs first.
        _MoveSpeed = lastFlyingStatus._MoveSpeed;
        _TurnSpeed = lastFlyingStatus._TurnSpeed;
        _RollAngle = lastFlyingStatus._RollAngle;
        _FlyVec = lastFlyingStatus._FlyVec;
    }

    //degrees per second, as Air_Method.AirAction computes it
    public float TurnSpeedAt(float moveSpeed, float minMoveSpeed, float correctionTurnSpeed)
    {
        float nowForce = _Const_CPAH_Per_M * moveSpeed * moveSpeed;
        float standardForce = _Const_CPAH_Per_M * minMoveSpeed * minMoveSpeed;

        // A zero minimum speed gives zero standard force; returning here avoids dividing by it.
        if (standardForce <= 0f)
        {
            return correctionTurnSpeed;
        }

        float rollAngle = 9.8f;
        float forwardAngle = rollAngle * nowForce / standardForce;
        // Example: speeds 200 and 100 give forces 40 and 10, so 39.2, then √(39.2²−9.8²)≈37.96,
        // and the angle of (40, 37.96) is about 43.5. At equal speeds the result is 0, and below
        // minMoveSpeed the Max also gives 0.
        forwardAngle = Mathf.Sqrt(Mathf.Max(0f, forwardAngle * forwardAngle - rollAngle * rollAngle));

        return Vector2.Angle(Vector2.right, new Vector2(nowForce, forwardAngle)) + correctionTurnSpeed;
    }
}
