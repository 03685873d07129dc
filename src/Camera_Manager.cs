/*
 * Drives the rig that carries the main game camera: it waits for loading and the active mode's
 * manager, then picks a sky ball material and prepares the camera and its DynamicCam and TailCam
 * components. Each LateUpdate it eases the rig toward a followed position plus offsets, then
 * handles clicks or a target's zero health to retarget the camera. CamModeChange toggles between
 * Normal, Dynamic and Tail by reparenting the camera and enabling at most one of the two
 * components. Other code reads the static instance and calls the ray, viewport and offset helpers;
 * nearly all of them depend on initialization having finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camera_Manager : MonoBehaviour
{
    /// <summary>
    /// Static instance, assigned at the start of InitStatus, so other scripts can reach it before
    /// initialization ends.
    /// </summary>
    public static Camera_Manager _Camera_Manager;

    public Transform _ThisT;
    public List<Material> l_SkyBallDayM = new List<Material>();
    public List<Material> l_SkyBallNightM = new List<Material>();
    public MeshRenderer _SkyBallMR;

    public Camera _GameCam; //遊戲攝影機
    public Transform _GameCamT; //遊戲攝影機Transform
    public Transform _GameCamOriginRootT; //遊戲攝影機原本的父物件
    public Vector3 _GameCamLocalPos;

    public CamModeType _CamModeType;
    private DynamicCam _DynamicCam;
    private TailCam _TailCam;

    /// <summary>
    /// Extra offset added to the follow target position in CamPosControl.
    /// </summary>
    public Vector3 _CamSlidePos = Vector3.zero;
    public Vector3 _CamLocalPos = Vector3.zero;
    /// <summary>
    /// Eased copy of _CamLocalPos that is actually applied. It moves toward _CamLocalPos at 100
    /// units per second, so offset changes glide in rather than jump.
    /// </summary>
    public Vector3 _NowCamLocalPos = Vector3.zero;
    /// <summary>
    /// Top speed handed to SmoothDamp in CamPosControl.
    /// </summary>
    public float _CamSpeed = 200; //攝影機跟隨速度
    public float _MaxCamSpeed = 300; //攝影機跟隨速度
    public float _MinCamSpeed = 50; //攝影機跟隨速度
    private float _CamSmoothTime = 0.5f; //攝影機跟隨平滑時間
    /// <summary>
    /// SmoothDamp's running velocity. It must persist between frames or the damping restarts from
    /// rest every frame.
    /// </summary>
    private Vector3 _CamVelocity = Vector3.zero;

    private Transform _CamTargetT;
    private Air_Method _CamTargetAM;

    private bool _InitStatusEnd = false;

    void Start()
    {
        StartCoroutine(InitStatus());
    }

    public bool IsInitStatusEnd()
    {
        return _InitStatusEnd;
    }

    /// <summary>
    /// Coroutine that, after each frame ends, checks whether loading has finished and the active
    /// mode's manager reports initialized. Which manager it waits on depends on
    /// _IsHistoricalModeStart. The setup below runs only once both checks pass.
    /// </summary>
    private IEnumerator InitStatus()
    {
        _Camera_Manager = this;

        _ThisT = transform;

        while (true)
        {
            yield return new WaitForEndOfFrame();

            if (Load_Manager._Load_Manager == null || !Load_Manager._Load_Manager.IsLoadEnd())
            {
                continue;
            }

            if (!Load_Manager._Load_Manager._IsHistoricalModeStart)
            {
                if (Game_Manager._Game_Manager == null || !Game_Manager._Game_Manager.IsInitStatusEnd())
                {
                    continue;
                }
            }
            else
            {
                if (HistoricalMode_Manager._HistoricalMode_Manager == null || !HistoricalMode_Manager._HistoricalMode_Manager.IsInitStatusEnd())
                {
                    continue;
                }
            }

            break;
        }

        if (Game_Manager._Game_Manager != null)
        {
            _SkyBallMR = _ThisT.FindChild("AngleRoot/Skyball_WithoutCap").GetComponent<MeshRenderer>();
            // Any day type other than exactly "Day" takes the night list. The integer Random.Range
            // excludes its upper bound, so the index falls between 0 and Count - 1.
            if (Load_Manager._Load_Manager._LocalGame_Data._LevelData._DayType.Equals("Day"))
            {
                int selectNum = UnityEngine.Random.Range(0, l_SkyBallDayM.Count);
                _SkyBallMR.material = l_SkyBallDayM[selectNum];
            }
            else
            {
                int selectNum = UnityEngine.Random.Range(0, l_SkyBallNightM.Count);
                _SkyBallMR.material = l_SkyBallNightM[selectNum];
            }
            Color color = Load_Manager._Load_Manager._LocalGame_Data.GetDayColor();
            _SkyBallMR.material.SetColor("_FogColor", color);
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            _SkyBallMR = GameObject.Find("Skyball_WithoutCap").GetComponent<MeshRenderer>();
        }

        _GameCam = Camera.main;
        _GameCamT = _GameCam.transform; //預設為主要攝影機

        // The original parent and local position are saved so ReturnGameCam can put the camera
        // back where the scene placed it.
        _GameCamOriginRootT = _GameCamT.parent;
        _GameCamLocalPos = _GameCamT.localPosition;

        _GameCam.backgroundColor = Load_Manager._Load_Manager._LocalGame_Data.GetDayColor();

        _CamModeType = CamModeType.Normal;
        // Both follow components are reused if present or added if not. They start disabled and
        // are turned on only by CamModeChange.
        _DynamicCam = _GameCamT.GetComponent<DynamicCam>();
        if (_DynamicCam == null)
        {
            _DynamicCam = _GameCamT.gameObject.AddComponent<DynamicCam>();
        }
        _DynamicCam.InitStatus(_GameCam);
        _DynamicCam.enabled = false;
        _TailCam = _GameCamT.GetComponent<TailCam>();
        if (_TailCam == null)
        {
            _TailCam = _GameCamT.gameObject.AddComponent<TailCam>();
        }
        _TailCam.InitStatus(_GameCam);
        _TailCam.enabled = false;

        if (Game_Manager._Game_Manager != null)
        {
            _CamTargetT = null;
            _CamTargetAM = null;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            // In historical mode the initial follow target is the first entry of the legion at
            // index 1.
            _CamTargetT = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[0]._ThisT;
            _CamTargetAM = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[0];
        }

        // Setup ends with the field-of-view loop. _InitStatusEnd flips last, so LateUpdate and
        // IsInitStatusEnd callers never see a half-built state.
        StartCoroutine(GameCamFovControl());

        _InitStatusEnd = true;
    }

    /// <summary>
    /// LateUpdate runs after the frame's Update calls, so the follow uses target positions already
    /// moved this frame. Position is updated before input-driven retargeting, so a new target takes
    /// effect next frame.
    /// </summary>
    void LateUpdate()
    {
        if (!IsInitStatusEnd())
        {
            return;
        }

        CamPosControl();
        CamModeControl();
    }

    /// <summary>
    /// After each frame it forces a 54 degree field of view while in Normal mode. In other modes
    /// the field of view is left untouched.
    /// </summary>
    private IEnumerator GameCamFovControl()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();

            switch (_CamModeType)
            {
                case CamModeType.Normal:
                    {
                        _GameCam.fieldOfView = 54f;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    public bool CamModeCheck(CamModeType type)
    {
        return _CamModeType == type;
    }

    /// <summary>
    /// Selecting the mode already active switches back to Normal, restores the camera and resets
    /// the field of view. Dynamic and Tail parent the camera under this rig without resetting its
    /// local pose, then refresh their component with the current target.
    /// </summary>
    public void CamModeChange(CamModeType type)
    {
        if (CamModeCheck(type))
        {
            _CamModeType = CamModeType.Normal; //一樣則取消

            ReturnGameCam();
            _DynamicCam.enabled = false;
            _TailCam.enabled = false;
            _GameCam.fieldOfView = 54f;
        }
        else
        {
            switch (type)
            {
                case CamModeType.Normal:
                    {
                        _CamModeType = CamModeType.Normal;
                        ReturnGameCam();
                        _DynamicCam.enabled = false;
                        _TailCam.enabled = false;
                    }
                    break;
                case CamModeType.Dynamic:
                    {
                        _CamModeType = CamModeType.Dynamic;
                        TargetGameCam(_ThisT, false);
                        _DynamicCam.Refresh(_CamTargetT);
                        _DynamicCam.enabled = true;
                        _TailCam.enabled = false;
                    }
                    break;
                case CamModeType.Tail:
                    {
                        _CamModeType = CamModeType.Tail;
                        TargetGameCam(_ThisT, false);
                        _DynamicCam.enabled = false;
                        _TailCam.Refresh(_CamTargetT, _CamTargetAM);
                        _TailCam.enabled = true;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Retargeting triggers on a left mouse press or when the followed plane's CheckHealth returns
    /// 0. Each branch below runs only when its UI manager exists and reports no UI click.
    /// </summary>
    private void CamModeControl()
    {
        bool checkFlag = false;
        {
            if (Input.GetMouseButtonDown(0))
            {
                checkFlag = true;
            }
            if (_CamTargetAM != null)
            {
                if (_CamTargetAM._PlaneStatus.CheckHealth() == 0)
                {
                    checkFlag = true;
                }
            }

        }

        if (checkFlag)
        {
            if (UI_Manager._UI_Manager != null)
            {
                if (!UI_Manager._UI_Manager.UIClickCheck())
                {
                    switch (_CamModeType)
                    {
                        case CamModeType.Normal:
                            {
                                //IDLE
                            }
                            break;
                        case CamModeType.Dynamic:
                            {
                                // Normal game path: the active component is refreshed with a null
                                // target.
                                _DynamicCam.Refresh(null);
                            }
                            break;
                        case CamModeType.Tail:
                            {
                                _TailCam.Refresh(null, null);
                            }
                            break;
                    }
                }
            }

            if (UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
            {
                if (!UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.UIClickCheck())
                {
                    // Casts from the mouse on layer mask 1024. With no hit, transform is null and
                    // the else branch picks the next plane after the current target.
                    Transform targetT = _Camera_Manager.RayCheck(1024).transform;
                    if (targetT != null && targetT.tag.Equals("CamTarget"))
                    {
                        // A collider tagged "CamTarget" stands for its parent, which becomes the
                        // new target. A tagged object without a parent falls back to NextPlane.
                        targetT = targetT.parent;
                        if (targetT != null)
                        {
                            _CamTargetT = targetT;
                            _CamTargetAM = targetT.GetComponent<Air_Method>();
                        }
                        else
                        {
                            _CamTargetT = HistoricalMode_Manager._HistoricalMode_Manager.NextPlane(_CamTargetT);
                            _CamTargetAM = _CamTargetT.GetComponent<Air_Method>();
                        }
                    }
                    else
                    {
                        _CamTargetT = HistoricalMode_Manager._HistoricalMode_Manager.NextPlane(_CamTargetT);
                        _CamTargetAM = _CamTargetT.GetComponent<Air_Method>();
                    }

                    // The components are refreshed even if the target did not change. In Normal
                    // mode only the follow position picks up the new target.
                    switch (_CamModeType)
                    {
                        case CamModeType.Normal:
                            {
                                //IDLE
                            }
                            break;
                        case CamModeType.Dynamic:
                            {
                                _DynamicCam.Refresh(_CamTargetT);
                            }
                            break;
                        case CamModeType.Tail:
                            {
                                _TailCam.Refresh(_CamTargetT, _CamTargetT.GetComponent<Air_Method>());
                            }
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Public overload that sets only the target Transform. _CamTargetAM keeps its old value, while
    /// Tail mode looks up Air_Method on the new target directly.
    /// </summary>
    public void CamModeControl(Transform targetT)
    {
        _CamTargetT = targetT;

        switch (_CamModeType)
        {
            case CamModeType.Normal:
                {
                    //IDLE
                }
                break;
            case CamModeType.Dynamic:
                {
                    _DynamicCam.Refresh(_CamTargetT);
                }
                break;
            case CamModeType.Tail:
                {
                    _TailCam.Refresh(_CamTargetT, _CamTargetT.GetComponent<Air_Method>());
                }
                break;
        }
    }

    /// <summary>
    /// With initPos false the camera keeps its old local offset and rotation under the new parent.
    /// The audio listener point is moved to the camera.
    /// </summary>
    public void TargetGameCam(Transform targetT, bool initPos)
    {
        _GameCamT.parent = targetT;
        if (initPos)
        {
            _GameCamT.localPosition = Vector3.zero;
            _GameCamT.localRotation = Quaternion.identity;
        }
        Audio_Manager._Audio_Manager.SetListenerPoint(_GameCamT, true);
    }

    /// <summary>
    /// Reverses TargetGameCam: restores the saved parent and local position, zeroes rotation, and
    /// points the listener back at this rig.
    /// </summary>
    public void ReturnGameCam()
    {
        _GameCamT.parent = _GameCamOriginRootT;
        _GameCamT.localPosition = _GameCamLocalPos;
        _GameCamT.localRotation = Quaternion.identity;
        Audio_Manager._Audio_Manager.SetListenerPoint(_ThisT, false);
    }

    private void CamPosControl()
    {
        // Follow source priority: this rig's own position by default, overridden by the game
        // manager, then overridden again in historical mode by the chosen target or, if none is
        // chosen, that manager.
        Vector3 targetPos = _ThisT.position;

        if (Game_Manager._Game_Manager != null)
        {
            targetPos = Game_Manager._Game_Manager._ThisT.position;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null)
        {
            if (_CamTargetT == null)
            {
                targetPos = HistoricalMode_Manager._HistoricalMode_Manager._ThisT.position;
            }
            else
            {
                targetPos = _CamTargetT.position;
            }
        }

        //攝影機追蹤目標
        _NowCamLocalPos = Vector3.MoveTowards(_NowCamLocalPos, _CamLocalPos, 100 * Time.deltaTime);
        // Example: with a 0.5 second smooth time, a target 10 units away is approached smoothly
        // over several frames, never faster than _CamSpeed units per second.
        _ThisT.position = Vector3.SmoothDamp(_ThisT.position, targetPos + _NowCamLocalPos + _CamSlidePos, ref _CamVelocity, _CamSmoothTime, _CamSpeed, Time.deltaTime);
    }

    /// <summary>
    /// Visible means strictly inside the 0 to 1 viewport square and, for a perspective camera, in
    /// front of it (z &gt; 0). Viewport (0.5, 0.5, 10) passes, while (1.2, 0.5, 10) or (0.5, 0.5,
    /// -3) fail.
    /// </summary>
    public bool CamAreaCheck(Transform targetT)
    {
        Vector3 convertVec = CamAreaConvert(targetT);

        return (_GameCam.orthographic || convertVec.z > 0) && (convertVec.x > 0f && convertVec.x < 1f && convertVec.y > 0f && convertVec.y < 1f);
    }

    public Vector3 CamAreaConvert(Transform targetT)
    {
        return _GameCam.WorldToViewportPoint(targetT.position);
    }

    /// <summary>
    /// Builds the ray through the mouse position at the near clip plane, so the cast starts on the
    /// visible screen.
    /// </summary>
    public RaycastHit RayCheck(int layerMask)
    {
        Vector3 mousePos = Input.mousePosition;
        Ray ray = _GameCam.ScreenPointToRay(new Vector3(mousePos.x, mousePos.y, _GameCam.nearClipPlane));

        return RayCheck(ray, layerMask);
    }

    /// <summary>
    /// Casts from the camera toward a world point, with unlimited range past it.
    /// </summary>
    public RaycastHit RayCheck(Vector3 targetPos, int layerMask)
    {
        Ray ray = new Ray(_GameCamT.position, targetPos - _GameCamT.position);

        return RayCheck(ray, layerMask);
    }

    /// <summary>
    /// If nothing is hit, the returned default RaycastHit has a null transform and collider, so
    /// callers must null-check before use.
    /// </summary>
    public RaycastHit RayCheck(Ray ray, int layerMask)
    {
        RaycastHit cHit = new RaycastHit();

        Physics.Raycast(ray, out cHit, Mathf.Infinity, layerMask);

        return cHit;
    }

    public bool CamTargetCheck(Transform targetT)
    {
        return _CamTargetT == targetT;
    }

    /// <summary>
    /// Sets only the goal offset. CamPosControl eases _NowCamLocalPos toward it each frame.
    /// </summary>
    public void CamLocalPosControl(Vector3 pos)
    {
        _CamLocalPos = pos;
    }

    /// <summary>
    /// Remaining distance of the offset ease. For example, a goal of (0, 30, 0) with the current
    /// offset at (0, 10, 0) returns 20. A result of 0 means the offset has settled.
    /// </summary>
    public float LastCamLocalPos()
    {
        return (_CamLocalPos - _NowCamLocalPos).magnitude;
    }
}
