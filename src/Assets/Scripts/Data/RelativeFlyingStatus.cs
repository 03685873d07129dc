/*
 * Measures a target against this plane's transform: local position, angle off the nose, heading
 * angle, distance, and an estimated meeting time.
 */
using UnityEngine;

[System.Serializable]
public class RelativeFlyingStatus
{
    public Vector3 _NowPoint;       //in the plane's own space
    public float _NowPointAngle;
    public float _NowVectorAngle;   //0 = head-on
    public float _NowDistance;

    public float _EncounterTime;

    public void NowTargetData(Transform thisT, Vector3 targetPoint, Vector3 targetVec)
    {
        _NowPoint = thisT.InverseTransformPoint(targetPoint);
        _NowPointAngle = Vector3.Angle(thisT.forward, targetPoint - thisT.position);
        _NowVectorAngle = Vector3.Angle(thisT.forward, -targetVec);
        _NowDistance = Vector3.Distance(thisT.position, targetPoint);
    }

    public void EncounterTimeCheck(Air_Method air)
    {
        // Reads _NowDistance, so NowTargetData must run first; e.g. 600 apart at speeds 100 and
        // 200 gives 2, and a zero closing speed gives 0.
        float closingSpeed = air._FlyingStatus._MoveSpeed + air._TargetMethod._FlyingStatus._MoveSpeed;

        _EncounterTime = closingSpeed > 0f ? _NowDistance / closingSpeed : 0f;
    }

    //nothing reads a later relation in this version
    public void LaterTargetData(Air_Method air)
    {
    }
}
