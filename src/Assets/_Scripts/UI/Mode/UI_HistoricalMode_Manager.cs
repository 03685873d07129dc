/*
 * Runs the in-game HUD for the historical mode as one MonoBehaviour that is driven entirely from
 * Update. The first Update caches the named child panels and publishes the static instance. Later
 * frames wait until the load, mode, camera, anti-air and fade managers report ready, then advance
 * the opening state machine and refresh the result, top, bottom and follow-info parts each frame.
 * A UI button queues a method name through SetButtonMethod, StartMethod calls it by name, and the
 * called handler clears the queue. MissionSquardPopup is a timer struct that the opening sequence
 * polls to decide when the mission popup has finished.
 */
using UnityEngine;
using System;
using System.Text;

public class UI_HistoricalMode_Manager : MonoBehaviour 
{
    #region FlyWeight Pattern
    /// <summary>
    /// Static handle to the running instance. It is assigned in InitStatus, so it stays null until
    /// the first Update of this component.
    /// </summary>
    public static UI_HistoricalMode_Manager _UI_HistoricalMode_Manager;

    public Transform _ThisT;

    public bool _IsDebugUI;

    public Camera _UICam;
    public Transform _UICamT;

    public UIPanel _UIRootP;
    #endregion FlyWeight Pattern

    #region Frame
    private UIWidget _ResolutionW;

    public UIPanel _ResolutionFrame;
    public UIPanel _LoadFrame;
    public UIPanel _FadeFrame;
    public UIPanel _PauseFrame;
    public UIPanel _WinRewardFrame;
    public UIPanel _LoseRewardFrame;
    public UIPanel _LockFrame;
    public UIPanel _PopupFrame;
    public UIPanel _MainFrame;
    public UIPanel _FollowInfoFrame;
    #endregion Frame

    #region Init
    /// <summary>
    /// Latched by InitStatus so that the panel lookup runs only once.
    /// </summary>
    private bool _InitStatusEnd = false;

    /// <summary>
    /// The pending click as a button/method-name pair. SetButtonMethod ignores new clicks while
    /// _SelectedButton is non-null. StartMethod then calls the method by name, so a handler that
    /// does not reset both fields is called again on every frame.
    /// </summary>
    public UI_CustomButton _SelectedButton;
    public string _SelectedMethod;

    public UICategoryName _UICategoryName;
    #endregion Init

    #region Pause
    private bool _PauseSkip;
    #endregion Pause

    #region OpeningFade
    /// <summary>
    /// Holds an OpeningSequence value cast to int. The starting value -1 falls into the default
    /// case of OpeningUI, which does nothing.
    /// </summary>
    private int _OpeningSequence = -1;
    private bool _TutorialStartCheck;

    private TweenAlpha _FadeOutTA;
    private TweenAlpha _FadeInTA;

    private TweenAlpha _FadeInEventFirstEncountTA;
    private UIWidget _FadeEventFirstEncountW;
    private TweenAlpha _FadeOutEventFirstEncountTA;
    #endregion OpeningFade

    #region MissionSquardPopup
    private bool _MissionSquardPopup_InitUI;
    private MissionSquardPopup _MissionSquardPopup;
    #endregion MissionSquardPopup

    #region StagPopup
    private bool _StagePopup_InitUI;
    private StagePopup _StagePopup;
    #endregion StagPopup

    #region SlotChangePopup
    private bool _SlotChangePopup_InitUI;
    private SlotChangePopup _SlotChangePopup;
    /// <summary>
    /// One-shot payload for the slot change popup. SlotChangePopupUI passes it to Refresh once and
    /// then nulls it, so later frames refresh with null until SlotChangePopup_SetData is called
    /// again.
    /// </summary>
    private Slot_Data _SlotChangeData;
    #endregion SlotChangePopup

    #region HistoricalModeResult
    private bool _HistoricalModeResultPopup_InitUI;

    private HistoricalModeResultPopup _WinResultPopup;
    private HistoricalModeResultPopup _LoseResultPopup;
    #endregion HistoricalModeResult

    #region TopUI
    private UISlider _Top_SquardronConditionSlider;
    private UISprite _Top_SquardronConditionS;
    private UILabel _Top_OrderL;
    private UILabel _Top_BudgetL;

    /// <summary>
    /// Latches once the condition slider reaches 0, after which TopConditionUI stops writing the
    /// slider value and colour.
    /// </summary>
    private bool _ConditionEndCheck;
    #endregion TopUI

    #region BottomUI
    private UIWidget _Bottom_RootW;

    public UILabel _WaveProgressCountL;

    private CamModeUI _CamModeUI;

    private UI_CustomButton _SquardronB;
    public SquardronUI _Squardron;

    private bool _Bottom_UnlockCheck;
    #endregion BottomUI

    #region FollowInfoUI
    private bool _FollowInfo_InitUI;
    private FollowInfoUI _FollowInfo;
    #endregion FollowInfoUI

    #region RayCheck
    /// <summary>
    /// Reports whether the cursor is over a collider on the UI layer. The mask 32 is 1&lt;&lt;5, so
    /// only layer index 5 is tested. A miss leaves the default RaycastHit, whose transform is null.
    /// </summary>
    public bool UIClickCheck()
    {
        if (RayCheck(32).transform == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Casts from the cursor through the UI camera, starting at its near clip plane.
    /// </summary>
    public RaycastHit RayCheck(int layerMask)
    {
        Vector3 mousePos = Input.mousePosition;
        Ray ray = _UICam.ScreenPointToRay(new Vector3(mousePos.x, mousePos.y, _UICam.nearClipPlane));

        return RayCheck(ray, layerMask);
    }

    /// <summary>
    /// Casts from the UI camera's position toward a world point, with no length limit.
    /// </summary>
    public RaycastHit RayCheck(Vector3 targetPos, int layerMask)
    {
        Ray ray = new Ray(_UICamT.position, targetPos - _UICamT.position);

        return RayCheck(ray, layerMask);
    }

    /// <summary>
    /// Returns the default RaycastHit when nothing is hit, which is why callers test hit.transform
    /// against null instead of using the bool from Physics.Raycast.
    /// </summary>
    public RaycastHit RayCheck(Ray ray, int layerMask)
    {
        RaycastHit hit = new RaycastHit();

        Physics.Raycast(ray, out hit, Mathf.Infinity, layerMask);

        return hit;
    }
    #endregion RayCheck

    #region Get Set
    public UIWidget GetUIResolution()
    {
        return _ResolutionW;
    }
    #endregion Get Set

    #region Unity Func
    void Start()
    { }

    public bool IsInitStatusEnd()
    {
        return _InitStatusEnd;
    }
    
    /// <summary>
    /// Called from Update because Start is empty. The _InitStatusEnd guard makes every later call
    /// return at once.
    /// </summary>
    void InitStatus()
    {
        if (IsInitStatusEnd())
        {
            return;
        }


        _InitStatusEnd = true;

        _UI_HistoricalMode_Manager = this;

        _ThisT = transform;

        // The UI camera is the one that renders this object's layer. The RayCheck methods and
        // UIClickCheck depend on it.
        _UICam = NGUITools.FindCameraForLayer(gameObject.layer);
        _UICamT = _UICam.transform;

        _UIRootP = GetComponent<UIPanel>();
        // Assigns panels by their GameObject name, so renaming a panel in the scene leaves its
        // field at the inspector value. Pause, both reward frames and the lock frame start hidden,
        // and the debug frame follows _IsDebugUI.
        UIPanel[] l_UIPanel = GetComponentsInChildren<UIPanel>();
        for (int i = 0; i < l_UIPanel.Length; ++i)
        {
            switch (l_UIPanel[i].name)
            {
                case "ResolutionFrame":
                    _ResolutionFrame = l_UIPanel[i];
                    // The resolution widget is taken as the first child of the resolution frame,
                    // so it depends on child order.
                    _ResolutionW = _ResolutionFrame.transform.GetChild(0).GetComponent<UIWidget>();
                    break;
                case "DebugFrame":
                    NGUITools.SetActive(l_UIPanel[i].gameObject, _IsDebugUI, false);
                    break;
                case "LoadFrame":
                    _LoadFrame = l_UIPanel[i];
                    break;
                case "FadeFrame":
                    _FadeFrame = l_UIPanel[i];
                    break;
                case "PauseFrame":
                    _PauseFrame = l_UIPanel[i];
                    NGUITools.SetActive(_PauseFrame.gameObject, false, false);
                    break;
                case "WinRewardFrame":
                    _WinRewardFrame = l_UIPanel[i];
                    NGUITools.SetActive(_WinRewardFrame.gameObject, false, false);
                    break;
                case "LoseRewardFrame":
                    _LoseRewardFrame = l_UIPanel[i];
                    NGUITools.SetActive(_LoseRewardFrame.gameObject, false, false);
                    break;
                case "LockFrame":
                    _LockFrame = l_UIPanel[i];
                    NGUITools.SetActive(_LockFrame.gameObject, false, false);
                    break;
                case "PopupFrame":
                    _PopupFrame = l_UIPanel[i];
                    break;
                case "MainFrame":
                    _MainFrame = l_UIPanel[i];
                    break;
                case "FollowInfoFrame":
                    _FollowInfoFrame = l_UIPanel[i];
                    break;
            }
        }
    }

    /// <summary>
    /// All five managers must exist and report ready. Any missing or unready one keeps the HUD idle
    /// for that frame.
    /// </summary>
    bool ManagerInitCheck()
    {
        if (Load_Manager._Load_Manager == null || !Load_Manager._Load_Manager.IsLoadEnd())
        {
            return false;
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager == null || !HistoricalMode_Manager._HistoricalMode_Manager.IsInitStatusEnd())
        {
            return false;
        }

        if (Camera_Manager._Camera_Manager == null || !Camera_Manager._Camera_Manager.IsInitStatusEnd())
        {
            return false;
        }

        if (AntiAir_Manager._AntiAir_Manager == null || !AntiAir_Manager._AntiAir_Manager.IsInitStatusEnd())
        {
            return false;
        }

        if (Fade_Manager._Fade_Manager == null || !Fade_Manager._Fade_Manager.IsInitStatusEnd())
        {
            return false;
        }

        return true;
    }

    void Update()
    {
        // The guard after this call only fails if InitStatus throws part way through, because
        // InitStatus sets the flag before doing its work.
        InitStatus();

        if (!IsInitStatusEnd())
        {
            return;
        }

        // While other managers are loading, the frame rate is dropped to 5 and all UI work is
        // skipped.
        if (!ManagerInitCheck())
        {
            Application.targetFrameRate = 5;
            return;
        }

        // The load frame is only visible until the first ready frame. That frame restores 60 fps
        // and hides it, so this branch runs once.
        if (_LoadFrame.gameObject.activeSelf)
        {
            Application.targetFrameRate = 60;
            NGUITools.SetActive(_LoadFrame.gameObject, false);
        }

        /// 오프닝 팝업 UI 처리
        OpeningUI();

        /// 결과 팝업 UI 처리
        HistoricalModeResultPopup_InitFrame();
        // Result popups are initialised and refreshed before the top and bottom bars on every
        // frame.
        HistoricalModeResultPopupUI();

        /// Top UI 처리
        Top_InitFrame();
        TopUI();

        /// Bottom UI 처리
        Bottom_InitFrame();
        BottomUI();

        /// FollowInfoUI 처리
        FollowInfo_InitFrame();
        FollowInfoUI();

        /// 입력 키
        StartMethod();
        // Runs after StartMethod, so a pause toggled by a button this frame stops or resumes the
        // game in the same frame.
        GameStopCheck();

        /// Esc 키 처리
        if (Input.GetKeyDown(KeyCode.Escape) && !_LockFrame.gameObject.activeSelf)
        { 
            // Escape is ignored while the lock frame is shown.
            EscapeControl();
        }
    }
    #endregion Unity Func

    #region Application
    void OnApplicationPause(bool pause)
    {
        PauseControl(pause);
    }
    #endregion Application

    #region Button
    /// <summary>
    /// First click wins: while a selection is pending, later clicks are dropped until a handler
    /// clears it.
    /// </summary>
    public void SetButtonMethod(UI_CustomButton selectedButton, string selectedMethod)
    {
        /// 마지막 버튼값을 가지고 있다면 리턴
        /// 버튼 실행 시 바로 내린다
        if (_SelectedButton != null)
        {
            return;
        }

        _SelectedButton = selectedButton;
        _SelectedMethod = selectedMethod;
    }

    public void StartMethod()
    {
        if (Tutorial_Manager._Tutorial_Manager != null)
        {
            // The tutorial manager sees the selection on every frame, including frames where
            // nothing is selected, before the handler runs.
            Tutorial_Manager._Tutorial_Manager.TutorialTypeCheck(_SelectedButton, _SelectedMethod);
        }

        if (_SelectedButton == null)
        {
            return;
        }
        
        if (_SelectedMethod != null)
        {
            // The string must match a method on this class, which MonoBehaviour.Invoke resolves by
            // name.
            Invoke(_SelectedMethod, 0.0f);
        }
    }
    #endregion Button

    #region PauseUI
    public void PauseSkip()
    {
        _PauseSkip = true;
    }

    void PauseControl(bool pause)
    {
        bool l_IsPauseEnable = false;

        if (!l_IsPauseEnable)
        {
            return;
        }

        if (pause)
        {
            if (_PauseFrame.gameObject.activeSelf == false)
            {
                NGUITools.SetActive(_PauseFrame.gameObject, true, false);
            }
        }
        else
        {
            if (_PauseSkip)
            {
                _PauseSkip = false;
                NGUITools.SetActive(_PauseFrame.gameObject, false, false);
            }
        }
    }

    /// <summary>
    /// Escape only closes an open pause frame. It never opens one.
    /// </summary>
    public void EscapeControl()
    {
        if (_PauseFrame.gameObject.activeSelf == true)
        {
            GamePauseToggle();
            return;
        }
    }

    #region GamePause
    /// <summary>
    /// Flips the pause frame's visibility. GameStopCheck reads that visibility, so the flip also
    /// stops or resumes the game on the next check.
    /// </summary>
    public void GamePauseToggle()
    {
        bool l_GamePauseEnable = _PauseFrame.gameObject.activeSelf;

        /// SetActive의 Enable을 보낸다.
        NGUITools.SetActive(_PauseFrame.gameObject, !l_GamePauseEnable, false);

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    /// <summary>
    /// Runs every frame. A tutorial stop or a visible pause frame calls GameStop, and every other
    /// case calls GamePlay.
    /// </summary>
    public void GameStopCheck()
    {
        if (Tutorial_Manager._Tutorial_Manager != null && Tutorial_Manager._Tutorial_Manager.TutorialStop())
        {
            HistoricalMode_Manager._HistoricalMode_Manager.GameStop();
        }
        else if (PauseUICheck())
        {
            HistoricalMode_Manager._HistoricalMode_Manager.GameStop();
        }
        else
        {
            HistoricalMode_Manager._HistoricalMode_Manager.GamePlay();
        }
    }

    /// <summary>
    /// Currently the result equals the pause frame's active state.
    /// </summary>
    public bool PauseUICheck()
    {
        bool l_IsUIOpenCheck = false;

        if (!l_IsUIOpenCheck)
        {
            l_IsUIOpenCheck = _PauseFrame.gameObject.activeSelf;
        }

        return l_IsUIOpenCheck;
    }
    #endregion GamePause

    #region GameDiscard
    /// <summary>
    /// Starts the fade-in overlay before discarding the mode data, then clears the pending
    /// selection.
    /// </summary>
    public void GameDiscard()
    {
        FadeInUI();

        /// 클리어하지 못했더라도 자비를 베푼다
        Load_Manager._Load_Manager._LocalGame_Data.HistoricalModeDiscard();

        _SelectedButton = null;
        _SelectedMethod = null;
    }
    #endregion GameDiscard

    #region GameExit
    public void GameExit()
    {
        Application.Quit();
    }
    #endregion GameExit
    #endregion PauseUI

    #region OpeningUI
    public int GetOpeningSequence()
    {
        return _OpeningSequence;
    }

    /// <summary>
    /// Case by case: OpeningFadeOut leads to OpeningMissionSelectPopup, then OpeningAlphaFadeOut,
    /// then OpeningAlphaFadeIn, then OpeningEndPopupExpand. OpeningEndPopupExpand stays put and
    /// refreshes the slot popup each frame.
    /// </summary>
    void OpeningUI()
    {
        switch (_OpeningSequence)
        {
            case (int)OpeningSequence.OpeningAlphaFadeIn:
                // The main frame is reactivated only from fully transparent. Otherwise the alpha
                // ramp below continues on the already visible frame.
                if (_MainFrame.alpha == 0.0f) 
                {
                    if (!_MainFrame.gameObject.activeSelf)
                    {
                        NGUITools.SetActive(_MainFrame.gameObject, true, false);
                    }
                }

                if (_MainFrame.alpha < 1.0f)
                {
                    float l_FadeInSpeed = 5.0f;
                    // Rises 5 per second of unscaled time, so pausing Time.timeScale does not
                    // stall it. At 60 fps each frame adds about 0.083, and 0 reaches 1 in about 12
                    // frames.
                    _MainFrame.alpha = Mathf.Clamp01(_MainFrame.alpha + Time.unscaledDeltaTime * l_FadeInSpeed);
                }

                StagePopup_InitFrame();
                // The stage popup is created lazily here. Its tween must finish before the slot
                // change popup is touched.
                if (!_StagePopup.TweenEndCheck())
                {
                    return;
                }


                SlotChangePopup_InitFrame();
                if (!_SlotChangePopup.TweenEndCheck())
                {
                    return;
                }

                // Both opening popups have finished their tweens, so the sequence reaches its
                // final state, where IsOpeningEnd becomes true.
                _OpeningSequence = (int)OpeningSequence.OpeningEndPopupExpand;
                break;

            case (int)OpeningSequence.OpeningAlphaFadeOut: 
                // Holds this state while the fade-out overlay tween is playing.
                if (FadeOutEventFirstEncountUI())
                {
                    break;
                }


                _OpeningSequence = (int)OpeningSequence.OpeningAlphaFadeIn;


                break;

            case (int)OpeningSequence.OpeningMissionSelectPopup:

                MissionSquardPopup_InitFrame();
                // Init runs once. The refresh runs every frame in this state and advances the
                // popup timer.
                MissionSquardPopupUI();

                // Waits for the popup timer to reach its end marker (-1), either by running out or
                // by a click that skips it.
                if (!_MissionSquardPopup.TweenEndCheck())
                {
                    break;
                }


                // The fade-in overlay must finish before moving on. Its tween also has to exist
                // before FadeOutEventFirstEncountUI runs, because that method hides the fade-in
                // object.
                if (FadeInEventFirstEncountUI())
                {
                    break;
                }


                _OpeningSequence = (int)OpeningSequence.OpeningAlphaFadeOut;


                break;

            case (int)OpeningSequence.OpeningFadeOut:
               
                // FadeOutUI returns true while its tween is active. In that frame the main frame
                // is zeroed, hidden, and the state moves on.
                if (FadeOutUI())
                {
                    _MainFrame.alpha = 0.0f;

                    if (_MainFrame.alpha == 0.0f)
                    {
                        if (_MainFrame.gameObject.activeSelf)
                        {
                            NGUITools.SetActive(_MainFrame.gameObject, false, false);
                        }
                    }
                    
                    // Mission select starts with the main frame hidden. The later AlphaFadeIn
                    // state brings it back from alpha 0.
                    _OpeningSequence = (int)OpeningSequence.OpeningMissionSelectPopup;
                }

                break;

            case (int)OpeningSequence.OpeningEndPopupExpand:
                SlotChangePopupUI();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// True only in the final opening state. BottomUI uses it to decide whether the bottom bar
    /// fades in.
    /// </summary>
    public bool IsOpeningEnd()
    {
        if (_OpeningSequence == (int)OpeningSequence.OpeningEndPopupExpand)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Requires the bottom bar to be active as well as the opening to be over, so it becomes true
    /// on the first frame BottomUI re-enables that bar.
    /// </summary>
    public bool IsTutorialStart()
    {
        if (_OpeningSequence == (int)OpeningSequence.OpeningEndPopupExpand && _Bottom_RootW.gameObject.activeSelf)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Finds and starts the FadeOut tween on the first call only. Because the field stays set,
    /// later calls never replay it. Returns true while the tween component is active and enabled,
    /// and hides the object once the tween has stopped.
    /// </summary>
    public bool FadeOutUI()
    {
        if (_FadeOutTA == null)
        {
            _FadeOutTA = _FadeFrame.transform.FindChild("FadeOut").GetComponent<TweenAlpha>();
            NGUITools.SetActive(_FadeOutTA.gameObject, true, false);
            _FadeOutTA.ResetToBeginning();
            _FadeOutTA.PlayForward();
        }

        if (_FadeOutTA.isActiveAndEnabled)
        {
            return true;
        }
        else
        {
            if (_FadeOutTA.gameObject.activeSelf)
            {
                NGUITools.SetActive(_FadeOutTA.gameObject, false, false);
            }
        }

        return false;
    }

    /// <summary>
    /// Fire-and-forget: it starts the FadeIn tween on the first call, and later calls do nothing.
    /// GameDiscard and the result handlers rely on this.
    /// </summary>
    public void FadeInUI()
    {
        if (_FadeInTA == null)
        {
            _FadeInTA = _FadeFrame.transform.FindChild("FadeIn").GetComponent<TweenAlpha>();
            NGUITools.SetActive(_FadeInTA.gameObject, true, false);
            _FadeInTA.ResetToBeginning();
            _FadeInTA.PlayForward();
        }
    }

    /// <summary>
    /// Same lazy start-once pattern as FadeOutUI. Returns true while the tween runs, then hides its
    /// object.
    /// </summary>
    public bool FadeInEventFirstEncountUI()
    {
        if (_FadeInEventFirstEncountTA == null)
        {
            _FadeInEventFirstEncountTA = _FadeFrame.transform.FindChild("FadeInEventFirstEncount").GetComponent<TweenAlpha>();
            NGUITools.SetActive(_FadeInEventFirstEncountTA.gameObject, true, false);
            _FadeInEventFirstEncountTA.ResetToBeginning();

            // Re-enables the component explicitly before playing, so the isActiveAndEnabled test
            // below starts out true.
            _FadeInEventFirstEncountTA.enabled = true;
            _FadeInEventFirstEncountTA.PlayForward();
        }

        if (_FadeInEventFirstEncountTA.isActiveAndEnabled)
        {
            return true;
        }
        else
        {
            if (_FadeInEventFirstEncountTA.gameObject.activeSelf)
            {
                NGUITools.SetActive(_FadeInEventFirstEncountTA.gameObject, false, false);
            }
        }

        return false;
    }

    /// <summary>
    /// Precondition: FadeInEventFirstEncountUI must have run already, because this method
    /// dereferences _FadeInEventFirstEncountTA.
    /// </summary>
    public bool FadeOutEventFirstEncountUI()
    {
        if (_FadeOutEventFirstEncountTA == null)
        {
            _FadeOutEventFirstEncountTA = _FadeFrame.transform.FindChild("FadeOutEventFirstEncount").GetComponent<TweenAlpha>();
            NGUITools.SetActive(_FadeOutEventFirstEncountTA.gameObject, true, false);
            _FadeOutEventFirstEncountTA.ResetToBeginning();

            _FadeOutEventFirstEncountTA.enabled = true;
            _FadeOutEventFirstEncountTA.PlayForward();
        }

        if (_FadeOutEventFirstEncountTA.isActiveAndEnabled)
        {
            // The fade-in overlay is hidden as soon as the fade-out one is playing, so the two
            // never stay visible together.
            if (_FadeInEventFirstEncountTA.gameObject.activeSelf)
            {
                NGUITools.SetActive(_FadeInEventFirstEncountTA.gameObject, false, false);
            }

            return true;
        }
        else
        {
            if (_FadeOutEventFirstEncountTA.gameObject.activeSelf)
            {
                NGUITools.SetActive(_FadeOutEventFirstEncountTA.gameObject, false, false);
            }
        }

        return false;
    }
    #endregion OpeningUI

    #region MissionStartPopup
    /// <summary>
    /// Builds the popup struct once and hides all of its children through SetUI.
    /// </summary>
    void MissionSquardPopup_InitFrame()
    {
        if (_MissionSquardPopup_InitUI)
        {
            return;
        }
        _MissionSquardPopup_InitUI = true;

        _MissionSquardPopup = new MissionSquardPopup();
        _MissionSquardPopup.SetUI(_PopupFrame.transform.FindChild("MissionSquardPopup"));
    }

    /// <summary>
    /// A left click that misses the UI layer skips the popup. Skipping before Refresh lets that
    /// Refresh turn the timer into its end marker within the same frame.
    /// </summary>
    void MissionSquardPopupUI()
    {
        if (Input.GetMouseButtonDown(0) && !UIClickCheck())
        {
            _MissionSquardPopup.SkipCheck();
        }

        _MissionSquardPopup.Refresh();
    }
   
    #endregion MissionStartPopup

    #region StagePopup
    /// <summary>
    /// Created and refreshed once on the first AlphaFadeIn frame, after which only its
    /// TweenEndCheck is polled.
    /// </summary>
    void StagePopup_InitFrame()
    {
        if (_StagePopup_InitUI)
        {
            return;
        }
        _StagePopup_InitUI = true;

        _StagePopup = new StagePopup();
        _StagePopup.SetUI(_PopupFrame.transform.FindChild("StagePopup"));

        _StagePopup.Refresh();
    }

    void StagePopupUI()
    {
    }
    #endregion StagePopup

    #region SlotChangePopup
    /// <summary>
    /// The first refresh happens during init, so any data set beforehand is used and cleared at
    /// that point.
    /// </summary>
    void SlotChangePopup_InitFrame()
    {
        if (_SlotChangePopup_InitUI)
        {
            return;
        }
        _SlotChangePopup_InitUI = true;

        _SlotChangePopup = new SlotChangePopup();
        _SlotChangePopup.SetUI(_PopupFrame.transform.FindChild("SlotChangePopup"));

        SlotChangePopupUI();
    }

    /// <summary>
    /// Runs every frame in OpeningEndPopupExpand. Data is passed only on the frame after
    /// SlotChangePopup_SetData and is null on all other frames.
    /// </summary>
    void SlotChangePopupUI()
    {
        _SlotChangePopup.Refresh(_SlotChangeData);
        _SlotChangeData = null;
    }

    /// <summary>
    /// Queued rather than applied, so the popup picks it up on its next refresh.
    /// </summary>
    public void SlotChangePopup_SetData(Slot_Data data)
    {
        _SlotChangeData = data;
    }
    #endregion SlotChangePopup

    #region HistoricalModeResultPopup
    /// <summary>
    /// Both popups are built up front from their reward frames. Which one refreshes is decided per
    /// frame from the mode container.
    /// </summary>
    void HistoricalModeResultPopup_InitFrame()
    {
        if (_HistoricalModeResultPopup_InitUI)
        {
            return;
        }
        _HistoricalModeResultPopup_InitUI = true;

        _WinResultPopup = new HistoricalModeResultPopup();
        _WinResultPopup.SetUI(_WinRewardFrame.transform);

        _LoseResultPopup = new HistoricalModeResultPopup();
        _LoseResultPopup.SetUI(_LoseRewardFrame.transform);
    }

    /// <summary>
    /// Chooses by the container's win and lose checks. The two are tested independently, not as an
    /// if/else.
    /// </summary>
    void HistoricalModeResultPopupUI()
    {
        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsWin())
        {
            _WinResultPopup.Refresh();
        }

        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsLose())
        {
            _LoseResultPopup.Refresh();
        }
    }

    /// <summary>
    /// Starts the fade-in and forwards the reward action to whichever popup matches the result.
    /// Like the other handlers, it clears the pending selection.
    /// </summary>
    public void HistoricalModeResultPopup_GetReward()
    {
        FadeInUI();

        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsWin())
        {
            _WinResultPopup.GetReward();
        }

        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsLose())
        {
            _LoseResultPopup.GetReward();
        }

        Audio_Manager._Audio_Manager.NormalButtonControl(true);
        
        _SelectedButton = null;
        _SelectedMethod = null;
    }

    /// <summary>
    /// Same routing as the reward handler, but for retry.
    /// </summary>
    public void HistoricalModeResultPopup_Retry()
    {
        FadeInUI();

        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsWin())
        {
            _WinResultPopup.Retry();
        }

        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsLose())
        {
            _LoseResultPopup.Retry();
        }

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }
    #endregion HistoricalModeResultPopup

    #region TopUI
    /// <summary>
    /// The slider field doubles as the init flag, so if no SquardronCondition child is found, the
    /// scan repeats every frame.
    /// </summary>
    void Top_InitFrame()
    {
        if (_Top_SquardronConditionSlider != null)
        {
            return;
        }

        Transform l_TopT = _MainFrame.transform.FindChild("Top");

        for (int i = 0; i < l_TopT.childCount; ++i)
        {
            switch (l_TopT.GetChild(i).name)
            {
                case "SquardronCondition":
                    // The slider and its tinted sprite both sit on the same Foreground child.
                    _Top_SquardronConditionSlider = l_TopT.GetChild(i).FindChild("Foreground").GetComponent<UISlider>();
                    _Top_SquardronConditionS = l_TopT.GetChild(i).FindChild("Foreground").GetComponent<UISprite>();
                    break;

                case "Orders":
                    _Top_OrderL = l_TopT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                    // Sets initial text. TopOrderUI and TopBudgetUI overwrite both labels from the
                    // first frame on.
                    _Top_OrderL.text = Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal();
                    break;

                case "Budget":
                    _Top_BudgetL = l_TopT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                    _Top_BudgetL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText();
                    break;
            }
        }
    }

    void TopUI()
    {
        /// 부대 컨디션
        TopConditionUI();

        /// 지시사항 상시 갱신
        TopOrderUI();

        /// 예산 상시 갱신
        TopBudgetUI();
    }

    void TopConditionUI()
    {
        /// 부대원의 수
        float l_SquardPlaneHpCount = 0;
        float l_SquardPlaneMaxHpCount = 0;
    
        // Sums current and maximum health over every entry of legion index 1. Example: health 30
        // and 50 out of 100 and 100 gives 80/200 = 0.4.
        for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; ++i)
        {
            l_SquardPlaneHpCount += HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._PlaneStatus._Health;
            l_SquardPlaneMaxHpCount += HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._PlaneStatus._MaxHealth;
        }

        if (!_ConditionEndCheck)
        {
            // Slider 값
            float l_UISliderValue = l_SquardPlaneHpCount / l_SquardPlaneMaxHpCount;
            _Top_SquardronConditionSlider.value = l_UISliderValue;

            // More than 0.6 picks the first colour, more than 0.15 the second, and anything else
            // the third. The worked 0.4 lands on the second.
            if (l_UISliderValue > 0.6f)
            {
                _Top_SquardronConditionS.color = new Color((float)136 / 255, (float)207 / 255, (float)60 / 255);
            }
            else if (l_UISliderValue > 0.15f)
            {
                _Top_SquardronConditionS.color = new Color((float)242 / 255, (float)187 / 255, (float)79 / 255);
            }
            else
            {
                _Top_SquardronConditionS.color = new Color((float)242 / 255, (float)108 / 255, (float)79 / 255);
            }
        }
        
        // Once the slider reads exactly 0, the latch stops further updates, so the bar stays empty
        // even if health later rises.
        if (_Top_SquardronConditionSlider.value == 0)
        {
            _ConditionEndCheck = true;
        }
    }

    void TopOrderUI()
    {
        _Top_OrderL.text = Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal();
    }

    /// <summary>
    /// The budget label text is taken from _HistoricalModeMD here, whereas Top_InitFrame seeded it
    /// from _BudgetMD.
    /// </summary>
    void TopBudgetUI()
    {
        _Top_BudgetL.text = Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeMD.ConvertText();
    }
    #endregion TopUI

    #region BottomUI
    /// <summary>
    /// The root widget doubles as the init flag. Children are matched by name, and the info slot
    /// supplies the wave label, camera-mode UI and squadron switch.
    /// </summary>
    void Bottom_InitFrame()
    {
        if (_Bottom_RootW != null)
        {
            return;
        }

        Transform l_BottomT = _MainFrame.transform.FindChild("Bottom");

        _Bottom_RootW = l_BottomT.GetComponent<UIWidget>();

        for (int i = 0; i < l_BottomT.childCount; ++i)
        {
            switch (l_BottomT.GetChild(i).name)
            {
                case "InfoSlot":
                    _WaveProgressCountL = l_BottomT.GetChild(i).FindChild("WaveProgress").FindChild("Count").GetComponent<UILabel>();

                    _CamModeUI = new CamModeUI();
                    _CamModeUI.SetUI(l_BottomT.GetChild(i).FindChild("CamModeSwitch"));

                    _SquardronB = l_BottomT.GetChild(i).FindChild("SquardronSwitch").GetComponent<UI_CustomButton>();
                    break;

                case "SquardronSlot":
                    _Squardron = new SquardronUI();
                    _Squardron.SetUI(l_BottomT.GetChild(i));
                    break;
            }
        }
    }

    /// <summary>
    /// The bar fades in at 5 alpha per unscaled second while the opening is over and the game has
    /// not ended, and fades out otherwise.
    /// </summary>
    void BottomUI()
    {
        float l_FadeTime = 5.0f;

        if (IsOpeningEnd() && !HistoricalMode_Manager._HistoricalMode_Manager.IsGameEnd())
        {
            if (_Bottom_RootW.alpha == 0.0f)
            {
                if (!_Bottom_RootW.gameObject.activeSelf)
                {
                    NGUITools.SetActive(_Bottom_RootW.gameObject, true, false);
                }
            }

            if (_Bottom_RootW.alpha < 1.0f)
            {
                _Bottom_RootW.alpha = Mathf.Clamp01(_Bottom_RootW.alpha + Time.unscaledDeltaTime * l_FadeTime);
            }
        }
        else
        {
            // Once fully faded out and hidden, the method returns early, so the wave text and the
            // child refreshes are skipped while hidden.
            if (_Bottom_RootW.alpha == 0.0f)
            {
                if (_Bottom_RootW.gameObject.activeSelf)
                {
                    NGUITools.SetActive(_Bottom_RootW.gameObject, false, false);
                }

                return;
            }
            else if (_Bottom_RootW.alpha > 0.0f)
            {
                _Bottom_RootW.alpha = Mathf.Clamp01(_Bottom_RootW.alpha - Time.unscaledDeltaTime * l_FadeTime);
            }
        }

        int l_WaveCount = HistoricalMode_Manager._HistoricalMode_Manager._WaveCount;
        int l_MaxLevel = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count;

        // The shown wave is clamped to between 1 and the number of level balance entries. With 10
        // entries, wave 0 shows "1/10" and wave 12 shows "10/10".
        StringBuilder l_BottomTopText = new StringBuilder(Mathf.Clamp(l_WaveCount, 1, l_MaxLevel).ToString());
        l_BottomTopText.Append("/");
        l_BottomTopText.Append(Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count);
        _WaveProgressCountL.text = l_BottomTopText.ToString();

        _CamModeUI.Refresh();
        _Squardron.Refresh();
    }

    /* Bottom_InfoSlot */
    #region CamMode
    void Bottom_ToggleCamMode()
    {
        // Toggles without looking at which button was pressed. Bottom_CamMode instead passes the
        // pressed button on.
        _CamModeUI.Toggle();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }
    
    public void Bottom_CamMode()
    {
        _CamModeUI.CheckButton(_SelectedButton);

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }
    #endregion CamMode

    /* Bottom_Squardron */
    #region Squardron
    // 스쿼드론 슬라이드 열기
    public void Bottom_OpenSquardronSlide() 
    {
        // Acts only when the slide is closed, and plays the sound only then. The selection is
        // cleared either way so the click is consumed.
        if (!_Squardron._IsOpen)
        {
            _Squardron.SlideControl();

            Audio_Manager._Audio_Manager.NormalButtonControl(true);
        }

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬라이드 닫기
    public void Bottom_CloseSquardronSlide()
    {
        // Mirror of the open handler: it acts only when the slide is open.
        if (_Squardron._IsOpen)
        {
            _Squardron.SlideControl();

            Audio_Manager._Audio_Manager.NormalButtonControl(true);
        }

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 선택
    public void Bottom_SquardronSelect() 
    {
        // Selecting a member only works with the slide open. It uses the main button sound rather
        // than the normal one.
        if (_Squardron._IsOpen)
        {
            // 부대원 정보 체크버튼
            _Squardron.SquardronCheckButton(_SelectedButton);

            Audio_Manager._Audio_Manager.MainButtonControl();
        }
        
        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 부대원 세부 정보창 폐쇄
    public void Bottom_PilotInfoSize()
    {
        _Squardron.PilotInfoSizeButton();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 부대원 세부 정보창 승급창
    public void Bottom_AcePromotion()
    {
        _Squardron.AcePromotionButton();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 부대원 세부 정보창 승급실행
    public void Bottom_AcePromotionStart()
    {
        _Squardron.Promotion();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 부대원 기록 보기
    public void Bottom_PilotLog()
    {
        _Squardron.PilotLogButton();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 부대원 기록 보기 닫기
    public void Bottom_PilotLogSize()
    {
        _Squardron.PilotLogSizeButton();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 스킬 바로가기 버튼
    public void Bottom_SkillUse()
    {
        _Squardron.SkillUseCheckButton(_SelectedButton);

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 스킬 바로가기 세부정보
    public void Bottom_SkillInfo()
    {
        // The only squadron handler here that plays no button sound.
        _Squardron.SkillInfoCheckButton(_SelectedButton);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 스킬 바로가기 세부정보 닫기
    public void Bottom_SkillInfoClose()
    {
        _Squardron.SkillInfoClose();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }

    // 스쿼드론 슬롯 스킬 배우기
    public void Bottom_SkillLearn()
    {
        _Squardron.SkillLearn();

        Audio_Manager._Audio_Manager.NormalButtonControl(true);

        _SelectedButton = null;
        _SelectedMethod = null;
    }


    #endregion Squardron
    #endregion BottomUI

    #region FollowInfo
    /// <summary>
    /// Built once against the follow-info frame and refreshed every frame afterwards, with no
    /// opening or game-end condition.
    /// </summary>
    void FollowInfo_InitFrame()
    {
        if (_FollowInfo_InitUI)
        {
            return;
        }

        _FollowInfo_InitUI = true;

        _FollowInfo = new FollowInfoUI();
        _FollowInfo.SetUI(_FollowInfoFrame.transform);
    }
   
    void FollowInfoUI()
    {
        _FollowInfo.Refresh();
    }
    #endregion FollowInfo

    #region Tutorial UI
    /// <summary>
    /// Does nothing but consume the pending selection, so a button can name it just to be let
    /// through.
    /// </summary>
    public void Tutorial_StorageCategory()
    { 
        _SelectedButton = null;
        _SelectedMethod = null;
    }
    #endregion Tutorial UI
}

/// <summary>
/// A mutable struct kept in a class field. Calls on that field change the stored copy, whereas
/// copying it to a local first would lose the timer updates.
/// </summary>
public struct MissionSquardPopup
{
    public Transform _RootT;

    private float _Timer;

    /// <summary>
    /// Hides every child of the popup root and resets the timer to 0.
    /// </summary>
    public void SetUI(Transform rootT)
    {
        // Frame 
        _RootT = rootT;

        for(int i = 0; i < _RootT.childCount; ++i)
        {
            NGUITools.SetActive(_RootT.GetChild(i).gameObject, false, false);
        }

        _Timer = 0.0f;
    }

    /// <summary>
    /// The timer counts up to 7 seconds of scaled time, clamped at exactly 7.0, then turns into -1
    /// on the next call and stops. A skip sets it to 7, so the next Refresh ends it.
    /// </summary>
    public void Refresh()
    {
        if (_Timer == 7.0f)
        {
            _Timer = -1.0f;
        }

        if (_Timer >= 0.0f)
        {
            // Clamping makes the exact 7.0 comparison above reliable. Without it, the timer could
            // step past 7 and never reach the end marker.
            _Timer = Mathf.Clamp(_Timer + Time.deltaTime, 0.0f, 7.0f);
        }
    }

    /// <summary>
    /// Jumps straight to the cap, and the following Refresh converts it to the end marker.
    /// </summary>
    public void SkipCheck()
    {
        _Timer = 7.0f;
    }

    /// <summary>
    /// True only after Refresh has seen the timer at 7, never merely because 7 seconds have passed.
    /// </summary>
    public bool TweenEndCheck()
    {
        return _Timer == -1.0f;
    }
}
