using UnityEngine;

//Where a target stands seen from a plane (NowTargetData), and when the two meet (EncounterTimeCheck).
[System.Serializable]
public class RelativeFlyingStatus
{
    public Vector3 _NowPoint;       //target point in the plane's own space: x < 0 left, z > 0 ahead
    public float _NowPointAngle;    //angle between the heading and the target point
    public float _NowVectorAngle;   //angle between the heading and the target's reversed heading (0 = head-on)
    public float _NowDistance;

    public float _EncounterTime;    //seconds until the two planes meet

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

    //Air_Method calls it after the predictions; nothing in this version reads a later relation
    public void LaterTargetData(Air_Method air)
    {
    }
}
