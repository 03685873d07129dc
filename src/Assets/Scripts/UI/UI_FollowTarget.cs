/*
 * Keeps a UI element over a world object. Each LateUpdate maps the target's position to viewport
 * coordinates through the game camera, then back to world space through the UI camera. It then
 * floors the local x and y to whole units and sets z to zero. A missing camera is found by layer.
 */
using UnityEngine;

// as NGUI's UIFollowTarget
public class UI_FollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera;
    public Camera uiCamera;

    private Transform _ThisT;

    private void Awake()
    {
        _ThisT = transform;
    }

    private void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        if (gameCamera == null)
        {
            gameCamera = NGUITools.FindCameraForLayer(target.gameObject.layer);
        }
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }

        Vector3 pos = gameCamera.WorldToViewportPoint(target.position);
        _ThisT.position = uiCamera.ViewportToWorldPoint(pos);
        pos = _ThisT.localPosition;
        pos.x = Mathf.FloorToInt(pos.x);
        pos.y = Mathf.FloorToInt(pos.y);
        pos.z = 0f;
        _ThisT.localPosition = pos;
    }
}
