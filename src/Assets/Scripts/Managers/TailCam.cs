/*
 * Keeps a camera behind and above a plane each frame (by default 60 units back and 15 up), looking
 * where the plane's nose points. InitStatus supplies the camera and Refresh supplies the target.
 * LateUpdate swaps in a random plane from Game_Manager whenever the target is missing or its
 * CheckHealth() returns 0.
 */
using UnityEngine;

//Camera_Manager's "Tail" mode: behind a plane's tail
public class TailCam : MonoBehaviour
{
    public Camera _Camera;
    public Transform _ThisT;
    public Transform _TargetT;
    public Air_Method _TargetAM;

    public Vector3 _Offset = new Vector3(0f, 15f, -60f);
    public float _FieldOfView = 70f;

    public void InitStatus(Camera camera)
    {
        _Camera = camera;
        _ThisT = camera.transform;
    }

    public void Refresh(Transform targetT, Air_Method targetAM)
    {
        _TargetT = targetT;
        _TargetAM = targetAM;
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

        _ThisT.position = _TargetT.position + _TargetT.rotation * _Offset;
        // World up stops the view from rolling with the plane, though the position offset above
        // does turn with it.
        _ThisT.rotation = Quaternion.LookRotation(_TargetT.forward, Vector3.up);
        _Camera.fieldOfView = _FieldOfView;
    }
}
