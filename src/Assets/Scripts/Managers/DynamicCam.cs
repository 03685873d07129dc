/*
 * Follows a target plane from an offset in the plane's own frame, easing toward it each LateUpdate
 * and looking at it. When the target is missing or its health is zero, it picks a random plane
 * from Game_Manager. InitStatus must run before the first LateUpdate.
 */
using UnityEngine;

//Camera_Manager's "Dynamic" mode: flies beside a plane
public class DynamicCam : MonoBehaviour
{
    public Camera _Camera;
    public Transform _ThisT;
    public Transform _TargetT;
    public Air_Method _TargetAM;

    public Vector3 _Offset = new Vector3(80f, 30f, -60f);
    public float _FollowSpeed = 3f;
    public float _FieldOfView = 60f;

    public void InitStatus(Camera camera)
    {
        _Camera = camera;
        _ThisT = camera.transform;
    }

    public void Refresh(Transform targetT)
    {
        _TargetT = targetT;
        _TargetAM = targetT != null ? targetT.GetComponent<Air_Method>() : null;
    }

    void LateUpdate()
    {
        if (_TargetT == null || (_TargetAM != null && _TargetAM._PlaneStatus.CheckHealth() == 0f))
        {
            _TargetT = Game_Manager._Game_Manager != null ? Game_Manager._Game_Manager.RandomSelectPlane() : null;
            _TargetAM = _TargetT != null ? _TargetT.GetComponent<Air_Method>() : null;
        }

        if (_TargetT == null)
        {
            return;
        }

        // The offset turns with the plane, so (80, 30, -60) stays to its right, above and behind
        // it.
        Vector3 pos = _TargetT.position + _TargetT.rotation * _Offset;
        // The lerp closes a share of the gap each frame, for example 3 × 0.016 s gives about 5
        // percent at 60 fps.
        _ThisT.position = Vector3.Lerp(_ThisT.position, pos, Mathf.Clamp01(Time.deltaTime * _FollowSpeed));
        _ThisT.LookAt(_TargetT.position);
        _Camera.fieldOfView = _FieldOfView;
    }
}
