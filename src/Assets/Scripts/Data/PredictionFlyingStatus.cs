/*
 * Predicts a plane's motion on a steady turn from its Air_Method flying status: the tightest turn
 * radius, and the position and heading after a given time; turn rates are in degrees per second
 * and are converted with Deg2Rad.
 */
using UnityEngine;

[System.Serializable]
public class PredictionFlyingStatus
{
    public Vector3 _Point;
    public Vector3 _Vec;
    public float _ShortestRadius;   //negative when turning left

    public void MathfTurnRadius(Air_Method air)
    {
        float maxTurn = air._FlyingStatus._MaxTurnSpeed * Mathf.Deg2Rad;

        // e.g. speed 100 at a maximum of 90 degrees per second gives 100 / 1.571 ≈ 63.7, and a
        // non-positive maximum gives infinity.
        _ShortestRadius = maxTurn > 0f ? air._FlyingStatus._MoveSpeed / maxTurn : Mathf.Infinity;

        if (air._FlyingStatus._TurnSpeed < 0f)
        {
            _ShortestRadius = -_ShortestRadius;
        }
    }

    public void MathfLoation(Air_Method air, float time)
    {
        Transform t = air._ThisT;
        float turnSpeed = air._FlyingStatus._TurnSpeed;
        float moveSpeed = air._FlyingStatus._MoveSpeed;

        // Near-zero turn rates move straight ahead instead of dividing by almost zero.
        if (Mathf.Abs(turnSpeed) < 0.01f)
        {
            _Point = t.position + t.forward * moveSpeed * time;
            return;
        }

        float radius = moveSpeed / (turnSpeed * Mathf.Deg2Rad); //centre on the right for a right turn
        Vector3 center = t.position + t.right * radius;

        _Point = center + Quaternion.AngleAxis(turnSpeed * time, t.up) * (t.position - center);
    }

    public void MathfDirection(Air_Method air, float time)
    {
        _Vec = Quaternion.AngleAxis(air._FlyingStatus._TurnSpeed * time, air._ThisT.up) * air._ThisT.forward;
    }
}
