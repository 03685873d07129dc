/*
 * Each frame, decides what the anti-air aim is locked on to and how it aims. The decision depends
 * on the camera mode, the status of Game_Manager or HistoricalMode_Manager, and pointer input. A
 * quick tap raycasts for a target and, if SetSelectedTarget accepts it, switches to Auto. A held
 * press moves the first child onto the world y = 0 plane under the pointer and switches to Manual.
 * During event play the target comes from fixed slots instead, and presses feed a negated
 * weak-point damage value to it.
 */
using System;
using UnityEngine;

public class AntiAir_Manager : MonoBehaviour {

    public static AntiAir_Manager _AntiAir_Manager;
    public Transform _ThisT;
    public Transform _AimT;

    public AntiAirType _AntiAirType;
    public AiMode _AiMode;

    bool _InitStatusEnd;
    /// <summary>
    /// Seconds the pointer has been held, used to tell a tap of 0.2 s or less from a hold. It is
    /// reset on the first frame with no button down.
    /// </summary>
    float _TouchTimeStack;

    public Transform _SelectedTargetT;
    public Air_Method _SelectedTargetMethod;

    public AiMode GetAiMode () {
        return _AiMode;
    }

    /// <summary>
    /// Toggles between Auto and Manual; any other mode value becomes Auto.
    /// </summary>
    public void SetAiMode () {
        if ( _AiMode == AiMode._AM_Auto ) {
            _AiMode = AiMode._AM_Manual;
        }
        else {
            _AiMode = AiMode._AM_Auto;
        }
    }

    void Start () {

    }

    public bool IsInitStatusEnd () {
        return _InitStatusEnd;
    }

    /// <summary>
    /// Runs from every Update but does its work only once. Each instance assigns the static handle
    /// on its own first frame, and GetChild(0) needs the object to have at least one child.
    /// </summary>
    void InitStatus () {

        if ( IsInitStatusEnd() ) {
            return;
        }

        _AntiAir_Manager = this;
        _ThisT = this.transform;
        _AimT = _ThisT.GetChild( 0 );

        _InitStatusEnd = true;
    }

    void Update () {

        InitStatus();

        if ( !IsInitStatusEnd() ) {
            return;
        }

        // Dynamic camera mode clears the target and skips all input handling for the frame.
        if ( Camera_Manager._Camera_Manager != null && Camera_Manager._Camera_Manager.CamModeCheck( CamModeType.Dynamic ) ) {
            SetSelectedTarget( null );
            return;
        }

        SelectedTargetCheck();

        // Both managers are checked independently, so if both exist, both switches run in the same
        // frame. Statuses not listed leave the selection untouched.
        if ( Game_Manager._Game_Manager != null ) {
            switch ( Game_Manager._Game_Manager._GameStatus ) {
                case GameStatus.S_Wate:

                    SetSelectedTarget( null );
                    break;
                case GameStatus.S_Event:

                    EventTouchControl();
                    break;
                case GameStatus.S_Fight:

                    TouchControl();
                    break;
            }
        }

        if ( HistoricalMode_Manager._HistoricalMode_Manager != null ) {
            switch ( HistoricalMode_Manager._HistoricalMode_Manager._GameStatus ) {
                case GameStatus.S_Wate:

                    SetSelectedTarget( null );
                    break;
                case GameStatus.S_Fight:

                    TouchControl();
                    break;
            }
        }
    }

    public void SetSelectedTarget ( Transform selectedTargetT ) {

        if ( selectedTargetT == null ) {
            _SelectedTargetT = null;
            _SelectedTargetMethod = null;
            return;
        }

        // The hit transform is expected to be a child of the object carrying Air_Method, so the
        // component is read from its parent.
        Air_Method selectedTargetMethod = selectedTargetT.parent.GetComponent<Air_Method>();

        //파괴된 타겟이 조준되면 안되는 처리
        if ( selectedTargetMethod._PlaneStatus.CheckHealth() == 0f ) {
            SetSelectedTarget( null );
            return;
        }

        //미션 타겟이 조준되면 안되지만, 일단 현재 시스템에서 클릭되지 않도록 설정되어있다.
        if ( selectedTargetMethod._LegionListNum == 3 ) {
            SetSelectedTarget( null );
            return;
        }

        //방어 타겟이라면 보는 시점을 레이다 시점으로 해줘야한다
        if ( selectedTargetMethod._LegionListNum == 5 ) {
            // If WarAreaCheck fails, the call returns without clearing, so the previous selection
            // is kept.
            if ( selectedTargetMethod.WarAreaCheck( true, true, true ) == false ) {
                return;
            }
        }

        // Legions 6 and 7 are never stored. The call only passes 0 to SetCustomDamageCheck and
        // keeps the previous selection.
        if ( selectedTargetMethod._LegionListNum == 6 ) {
            selectedTargetMethod.SetCustomDamageCheck( 0 );
            return;
        }

        if ( selectedTargetMethod._LegionListNum == 7 ) {
            selectedTargetMethod.SetCustomDamageCheck( 0 );
            return;
        }

        _SelectedTargetT = selectedTargetT;
        _SelectedTargetMethod = selectedTargetMethod;
    }

    void SelectedTargetCheck () {

        if ( _SelectedTargetT == null ) {
            return;
        }

        if ( _SelectedTargetMethod != null ) {
            if ( _SelectedTargetMethod._PlaneStatus.CheckHealth() == 0f ) {
                SetSelectedTarget( null );
                return;
            }
        }
    }

    public void TouchControl () {

        bool uiClickDown = false;

        if ( UI_Manager._UI_Manager != null ) {
            uiClickDown = UI_Manager._UI_Manager.UIClickCheck();
        }

        // If both UI managers exist, the historical one's answer wins because it is assigned last.
        if ( UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null ) {
            uiClickDown = UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.UIClickCheck();
        }

        if ( Input.GetMouseButtonUp( 0 ) && uiClickDown == false ) {

            // Releasing after a hold longer than 0.2 s ends manual aiming instead of picking a
            // target.
            if ( _TouchTimeStack > 0.2f ) {
                SetSelectedTarget( null );
                _AntiAirType = AntiAirType.None;
                return;
            }

            // Only layer 10 is tested (mask 1 << 10), and the hit must be tagged Target.
            Transform tempAirT = Camera_Manager._Camera_Manager.RayCheck( 1 << 10 ).transform;
            if ( tempAirT == null || !tempAirT.tag.Equals( "Target" ) ) {
                SetSelectedTarget( null );
                _AntiAirType = AntiAirType.None;
                return;
            }

            SetSelectedTarget( tempAirT );

            // SetSelectedTarget may clear the selection or keep an earlier one, so the mode
            // follows the stored field rather than tempAirT.
            if ( _SelectedTargetT == null ) {
                _AntiAirType = AntiAirType.None;
                return;
            }

            _AntiAirType = AntiAirType.Auto;

            return;
        }

        if ( Input.GetMouseButton( 0 ) && uiClickDown == false ) {

            _TouchTimeStack += RealTime.deltaTime;

            Camera camera = Camera.main;
            Vector3 mousePos = Input.mousePosition;
            Vector3 mouseRayPos = camera.ScreenToWorldPoint( new Vector3( mousePos.x, mousePos.y, camera.nearClipPlane ) );
            Vector3 mouseRayDir = ( mouseRayPos - camera.transform.position ).normalized;

            float nowHeight = camera.transform.position.y;
            // Distance along the ray to the y = 0 plane is the camera height divided by the cosine
            // of the angle from straight down. At height 100 and 60 degrees, cos is 0.5, giving
            // 200 units, and 100 - 0.5 * 200 = 0.
            float straightDistance = nowHeight / Mathf.Cos( Vector3.Angle( mouseRayDir, Vector3.down ) * Mathf.Deg2Rad );

            _AimT.position = camera.transform.position + mouseRayDir * straightDistance;
            _AntiAirType = AntiAirType.Manual;

            return;
        }

        // With no button held, the hold timer resets and Auto stays only while a target is still
        // selected.
        _TouchTimeStack = 0f;

        if ( _SelectedTargetT == null ) {
            _AntiAirType = AntiAirType.None;
        }
    }

    public void EventTouchControl () {

        // Takes the first of slots 1, 2, 0 in legion list 3 whose health is above zero; if none
        // qualifies, the selection is cleared.
        int selectLegionIndex = 1;//중앙

        if ( Game_Manager._Game_Manager.l_LegionList[3].l_Data[selectLegionIndex]._PlaneStatus.CheckHealth() <= 0f ) {
            selectLegionIndex = 2;//우측
        }
        if ( Game_Manager._Game_Manager.l_LegionList[3].l_Data[selectLegionIndex]._PlaneStatus.CheckHealth() <= 0f ) {
            selectLegionIndex = 0;//좌측
        }

        if ( Game_Manager._Game_Manager.l_LegionList[3].l_Data[selectLegionIndex]._PlaneStatus.CheckHealth() <= 0f ) {
            SetSelectedTarget( null );
            return;
        }

        // Assigned directly, without SetSelectedTarget's checks.
        _SelectedTargetT = Game_Manager._Game_Manager.l_LegionList[3].l_Data[selectLegionIndex]._ThisT;
        _SelectedTargetMethod = Game_Manager._Game_Manager.l_LegionList[3].l_Data[selectLegionIndex];
        _AntiAirType = AntiAirType.Auto;

        // A left or right press this frame passes the negated WeakPointDamage value to the
        // target's WeakPointHPControl.
        if ( Input.GetMouseButtonDown( 0 ) || Input.GetMouseButtonDown( 1 ) ) {
            _SelectedTargetMethod.WeakPointHPControl( -Game_Manager._Game_Manager.WeakPointDamage(), true );
        }
    }
}
