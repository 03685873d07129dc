using System.Collections.Generic;
using UnityEngine;

//Camera_Manager's "Dynamic" mode (a component on the game camera, enabled in that mode): the camera flies beside a plane
//and looks at it. Without a target (or when it falls) it takes a live plane of the battle.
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
            _TargetAM = LivePlane(0, 7);
            _TargetT = _TargetAM != null ? _TargetAM._ThisT : null;
        }

        if (_TargetT == null)
        {
            return;
        }

        Vector3 pos = _TargetT.position + _TargetT.rotation * _Offset;
        _ThisT.position = Vector3.Lerp(_ThisT.position, pos, Mathf.Clamp01(Time.deltaTime * _FollowSpeed));
        _ThisT.LookAt(_TargetT.position);
        _Camera.fieldOfView = _FieldOfView;
    }

    //A live plane of the legions fromLegion..toLegion, at random
    public static Air_Method LivePlane(int fromLegion, int toLegion)
    {
        List<LegionList> l_LegionList = null;

        if (Game_Manager._Game_Manager != null)
        {
            l_LegionList = Game_Manager._Game_Manager.l_LegionList;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            l_LegionList = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList;
        }

        List<Air_Method> l_Live = new List<Air_Method>();

        for (int i = fromLegion; i <= toLegion && i < l_LegionList.Count; i++)
        {
            if (l_LegionList[i]._IsActive == false)
            {
                continue;
            }

            foreach (Air_Method air in l_LegionList[i].l_Data)
            {
                if (air.CheckBody() && air._PlaneStatus.CheckHealth() > 0f)
                {
                    l_Live.Add(air);
                }
            }
        }

        if (l_Live.Count == 0)
        {
            return null;
        }

        return l_Live[Random.Range(0, l_Live.Count)];
    }
}
