using UnityEngine;

//Where a target stands seen from a plane, now (NowTargetData) and after the encounter time (LaterTargetData).
[System.Serializable]
public class RelativeFlyingStatus
{
    public Vector3 _NowPoint;       //target point in the plane's own space: x < 0 left, z > 0 ahead
    public float _NowPointAngle;    //angle between the heading and the target point
    public float _NowVectorAngle;   //angle between the heading and the target's reversed heading (0 = head-on)
    public float _NowDistance;

    public float _EncounterTime;    //seconds until the two planes meet

    public Vector3 _LaterPoint;
    public float _LaterPointAngle;
    public float _LaterVectorAngle;
    public float _LaterDistance;

    public void NowTargetData(Transform thisT, Vector3 targetPoint, Vector3 targetVec)
    {
        _NowPoint = thisT.InverseTransformPoint(targetPoint);
        _NowPointAngle = Vector3.Angle(thisT.forward, targetPoint - thisT.position);
        _NowVectorAngle = Vector3.Angle(thisT.forward, -targetVec);
        _NowDistance = Vector3.Distance(thisT.position, targetPoint);
    }

    //Time to meet when both fly at their speed toward each other
    public void EncounterTimeCheck(Air_Method air)
    {
        float closingSpeed = air._FlyingStatus._MoveSpeed + air._TargetMethod._FlyingStatus._MoveSpeed;

        _EncounterTime = closingSpeed > 0f ? _NowDistance / closingSpeed : 0f;
    }

    //The same from both predicted positions (Air_Method._PredictionFlyingStatus 0 = self, 1 = target)
    public void LaterTargetData(Air_Method air)
    {
        Vector3 point = air._PredictionFlyingStatus[0]._Point;
        Vector3 vec = air._PredictionFlyingStatus[0]._Vec;
        Vector3 targetPoint = air._PredictionFlyingStatus[1]._Point;
        Vector3 targetVec = air._PredictionFlyingStatus[1]._Vec;

        _LaterPoint = Quaternion.Inverse(Quaternion.LookRotation(vec, Vector3.up)) * (targetPoint - point);
        _LaterPointAngle = Vector3.Angle(vec, targetPoint - point);
        _LaterVectorAngle = Vector3.Angle(vec, -targetVec);
        _LaterDistance = Vector3.Distance(point, targetPoint);
    }
}
