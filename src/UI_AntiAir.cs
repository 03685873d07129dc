/*
 * Builds and drives an NGUI overlay for the anti-air play mode. The constructor scans the root's
 * direct children by name, wires a nested helper struct for each status area, and clones a hidden
 * template once per plane in Game_Manager's legion lists. UpdateUI is meant to be called every
 * frame. It hides the whole panel while time is paused; otherwise it refreshes the event result,
 * boss, encounter and per-plane views and then the aim and target markers. All of these read
 * shared state from Game_Manager, AntiAir_Manager and Load_Manager each frame and keep little
 * state of their own.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class UI_AntiAir
{
    /// <summary>
    /// Root of the overlay; its UIPanel alpha hides or shows everything at once.
    /// </summary>
    public Transform _ThisT;
    public UIPanel _ThisP;

    public Transform _FollowPlaneStatusT;
    /// <summary>
    /// One entry per plane, in legion order and then data order, filled once by the constructor.
    /// </summary>
    public List<FollowPlaneStatusUI> l_FollowPlaneStatus;

    public EventResult _EventResult;
    public BossStatus _BossStatus;
    public EncountStatus _EncountStatus;

    public UI_FollowTarget _AimFollow;
    public UISprite _AimS;

    public UI_FollowTarget _TargetF;
    public UISprite _TargetS;

    /// <summary>
    /// Children are matched only by exact name, so renaming a child in the scene leaves its field
    /// null. The clone loop runs after the scan, so the clones it adds under the root are not
    /// scanned again.
    /// </summary>
    public UI_AntiAir(Transform rootT)
    {
        if (_ThisT != null)
            return;

        _ThisT = rootT;
        _ThisP = _ThisT.GetComponent<UIPanel>();

        if (Game_Manager._Game_Manager != null)
        {
            for (int i = 0; i < _ThisT.childCount; ++i)
            {
                switch(_ThisT.GetChild(i).name)
                {
                    case "FollowPlaneStatus":
                        _FollowPlaneStatusT = _ThisT.GetChild(i);
                        // The template is hidden and only used as a source for clones; every
                        // visible plane status is a copy of it.
                        NGUITools.SetActive(_FollowPlaneStatusT.gameObject, false);
                        break;

                    case "EventResult":
                        _EventResult = new EventResult();
                        _EventResult.SetUI(_ThisT.GetChild(i));
                        break;

                    case "BossStatus":
                        _BossStatus = new BossStatus();
                        _BossStatus.SetUI(_ThisT.GetChild(i));
                        break;

                    case "AimPoint":
                        _AimFollow = _ThisT.GetChild(i).GetComponent<UI_FollowTarget>();
                        // The aim marker's follow target is fixed here, once, to the manager's aim
                        // transform; the target marker, by contrast, is re-pointed every frame in
                        // AntiAirTargetControl.
                        _AimFollow.target = AntiAir_Manager._AntiAir_Manager._AimT;
                        // The sprite is taken from the marker's first child, so child order in the
                        // scene matters here.
                        _AimS = _AimFollow.transform.GetChild(0).GetComponent<UISprite>();
                        break;

                    case "TargetPoint":
                        _TargetF = _ThisT.GetChild(i).GetComponent<UI_FollowTarget>();
                        _TargetS = _TargetF.transform.GetChild(0).GetComponent<UISprite>();
                        break;

                    case "EncountStatus":
                        _EncountStatus = new EncountStatus();
                        _EncountStatus.SetUI(_ThisT.GetChild(i));
                        break;
                }
            }

            // Each clone is bound to the plane's own transform for positioning and to its
            // Air_Method for data. A legion with three planes therefore yields three clones.
            l_FollowPlaneStatus = new List<FollowPlaneStatusUI>();
            for (int i = 0; i < Game_Manager._Game_Manager.l_LegionList.Count; ++i)
            {
                for (int j = 0; j < Game_Manager._Game_Manager.l_LegionList[i].l_Data.Count; ++j)
                {
                    GameObject object1 = NGUITools.AddChild(_ThisT.gameObject, _FollowPlaneStatusT.gameObject);
                    object1.SetActive(true);

                    FollowPlaneStatusUI followPlaneStatusUI = new FollowPlaneStatusUI();
                    followPlaneStatusUI.SetUI(object1.transform
                                             , Game_Manager._Game_Manager.l_LegionList[i].l_Data[j]._ThisT
                                             , Game_Manager._Game_Manager.l_LegionList[i].l_Data[j]);
                    l_FollowPlaneStatus.Add(followPlaneStatusUI);
                }
            }
        }
    }

    /// <summary>
    /// Called once per frame by the owner of this object.
    /// </summary>
    public void UpdateUI()
    {
        // A time scale of zero hides the panel through alpha and skips every refresh, so bars and
        // markers freeze until time resumes.
        if (Time.timeScale == 0f)
        {
            _ThisP.alpha = 0f;
            return;
        }
        else
            _ThisP.alpha = 1f;

        // The four status refreshes use fields that the constructor builds only when Game_Manager
        // existed, so they run under the same condition.
        if (Game_Manager._Game_Manager != null)
        {
            EventResultControl();

            BossStatusControl();

            EncountStatusControl();

            FollowPlaneStatusControl();
        }

        AntiAirTargetControl();
    }

    /// <summary>
    /// EventResultInfoEnd, EventResultFadeInEnd and EventResultFadeOutEnd are polling helpers;
    /// callers check them frame by frame to sequence the end-of-event flow.
    /// </summary>
    public bool EventResultInfoEnd()
    {
        return _EventResult.EventResultInfoEnd();
    }

    public bool EventResultFadeInEnd()
    {
        return _EventResult.EventResultFadeInEnd();
    }

    public bool EventResultFadeOutEnd()
    {
        return _EventResult.EventResultFadeOutEnd();
    }

    /// <summary>
    /// Only forwards the retreat to the event data; no UI is changed here.
    /// </summary>
    public void EventRetreat()
    {
        Game_Manager._Game_Manager._EventData.EventRetreat();
    }

    void EventResultControl()
    {
        _EventResult.Refresh();
    }

    void BossStatusControl()
    {
        _BossStatus.Refresh();
    }

    void EncountStatusControl()
    {
        _EncountStatus.Refresh();
    }

    /// <summary>
    /// The list indexer returns a copy of the struct, so each entry is refreshed on the copy and
    /// written back. Without the write-back, the _Timer countdown inside SetHp would be lost every
    /// frame.
    /// </summary>
    void FollowPlaneStatusControl()
    {
        for (int i = 0; i < l_FollowPlaneStatus.Count; ++i)
        {
            FollowPlaneStatusUI followPlaneStatusUI = l_FollowPlaneStatus[i];
            followPlaneStatusUI.Refresh();
            l_FollowPlaneStatus[i] = followPlaneStatusUI;
        }
    }

    /// <summary>
    /// The aim marker shows only in Manual mode. The target marker shows only in Auto mode, with a
    /// selected target whose legion number is not 5. The target marker's follow target is updated
    /// even while it is hidden, so it is already in place when shown.
    /// </summary>
    void AntiAirTargetControl()
    {
        NGUITools.SetActive(_AimFollow.gameObject, AntiAir_Manager._AntiAir_Manager._AntiAirType == AntiAirType.Manual);

        bool displayFlag = (AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod != null && AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod._LegionListNum != 5);
        NGUITools.SetActive(_TargetF.gameObject, AntiAir_Manager._AntiAir_Manager._AntiAirType == AntiAirType.Auto && displayFlag);
        _TargetF.target = AntiAir_Manager._AntiAir_Manager._SelectedTargetT;
    }

    /// <summary>
    /// Result screen shown when the event ends. It has two tweened parts, an info card and a full
    /// fade sprite, and they play in sequence.
    /// </summary>
    public struct EventResult
    {
        public Transform _RootT;
        public UIWidget _RootW;
        public float _FadeSpeed;

        public UISprite _FadeS;
        public TweenAlpha _FadeTA;

        public UIWidget _InfoW;
        public TweenAlpha _InfoTA;
        public Localization_Method _NameLM;
        public UILabel _CountL;

        public void SetUI(Transform rootT)
        {
            _RootT = rootT;
            _RootW = _RootT.GetComponent<UIWidget>();
            _FadeSpeed = 2f;
            for (int i = 0; i < _RootT.childCount; ++i)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "Fade":
                        _FadeS = _RootT.GetChild(i).GetComponent<UISprite>();
                        _FadeTA = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        // Rewinding and deactivating both tweens here means Refresh's activeSelf
                        // checks treat them as not yet played.
                        _FadeTA.ResetToBeginning();
                        NGUITools.SetActive(_FadeTA.gameObject, false);
                        break;

                    case "Info":
                        _InfoW = _RootT.GetChild(i).GetComponent<UIWidget>();
                        _InfoTA = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        _InfoTA.ResetToBeginning();
                        NGUITools.SetActive(_InfoTA.gameObject, false);

                        _NameLM = _RootT.GetChild(i).FindChild("Name").GetComponent<Localization_Method>();
                        _CountL = _RootT.GetChild(i).FindChild("Count").GetComponent<UILabel>();
                        break;
                }
            }
        }

        /// <summary>
        /// While the event has ended, Refresh first plays the info card once. It waits while the
        /// info tween is still enabled, and then, only if the event was not marked ended in local
        /// game data, starts the fade once. Once the event is no longer ended, both objects are
        /// deactivated, but only after both alphas reach zero. This lets them fade out and be
        /// replayed next time.
        /// </summary>
        public void Refresh()
        {
            if (Game_Manager._Game_Manager._EventData._End == true)
            {
                // activeSelf is the one-shot latch: the text is chosen and the tween restarted
                // only on the first frame after activation.
                if (_InfoTA.gameObject.activeSelf == false)
                {
                    if (Load_Manager._Load_Manager._LocalGame_Data._IsEventEnd == true)
                    {
                        _NameLM.SetKey("UI_BATTLE_BOSS_TEXT_02");
                        // The reward amount is formatted through the budget converter. In the
                        // other branch the count label is emptied, so no stale amount from an
                        // earlier result remains.
                        _CountL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(Load_Manager._Load_Manager._LocalGame_Data.EventRewardBudget());
                    }
                    else
                    {
                        _NameLM.SetKey("UI_BATTLE_BOSS_TEXT_03");
                        _CountL.text = string.Empty;
                    }

                    NGUITools.SetActive(_InfoTA.gameObject, true);
                    _InfoTA.ResetToBeginning();
                    _InfoTA.PlayForward();
                }

                // isActiveAndEnabled stays true while the tween component is enabled, so the steps
                // below wait for the info tween to stop.
                if (_InfoTA.isActiveAndEnabled == true)
                    return;

                if (Load_Manager._Load_Manager._LocalGame_Data._IsEventEnd == true)
                    return;

                if (_FadeTA.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(_FadeTA.gameObject, true);
                    _FadeTA.ResetToBeginning();
                    _FadeTA.PlayForward();
                }
            }
            else
            {
                if (_InfoW.alpha > 0 || _FadeS.alpha > 0)
                    return;

                NGUITools.SetActive(_InfoTA.gameObject, false);
                NGUITools.SetActive(_FadeTA.gameObject, false);
            }
        }

        /// <summary>
        /// True once the info tween is no longer enabled and the info widget is fully transparent.
        /// </summary>
        public bool EventResultInfoEnd()
        {
            return !(_InfoTA.isActiveAndEnabled == true) && _InfoW.alpha == 0f;
        }

        public bool EventResultFadeInEnd()
        {
            // Unlike the other two checks, this requires the fade tween to still be enabled while
            // its sprite alpha has reached exactly 1.
            return (_FadeTA.isActiveAndEnabled == true && _FadeS.alpha == 1f);
        }

        public bool EventResultFadeOutEnd()
        {
            return !(_FadeTA.isActiveAndEnabled == true) && _FadeS.alpha == 0f;
        }
    }

    /// <summary>
    /// Boss panel shown during the event state: name, HP bar with a percentage label, a timer bar
    /// and the weak point of the selected target.
    /// </summary>
    public struct BossStatus
    {
        public Transform _RootT;
        public UIWidget _RootW;
        public float _FadeSpeed;
        public UILabel _NameL;
        public UISlider _HpSlider;
        public UILabel _HpValueL;
        public UISlider _TimerSlider;

        public UIWidget _WeakInfoW;
        public TweenAlpha _WeakInfoTA;
        public Localization_Method _WeakNameLM;
        public Localization_Method _WeakDescriptionLM;
        public UISprite _WeakIconS;
        public UISprite _FillS;
        public ParticleSystem _WeakTouchEffP;

        public Air_Method _Air_Method;

        public void SetUI(Transform rootT)
        {
            _RootT = rootT;
            _RootW = _RootT.GetComponent<UIWidget>();
            // Starting fully transparent lets Refresh fade the panel in the first time the event
            // state is entered.
            _RootW.alpha = 0f;
            _FadeSpeed = 2f;
            for (int i = 0; i < _RootT.childCount; ++i)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "Name":
                        _NameL = _RootT.GetChild(i).GetComponent<UILabel>();
                        break;

                    case "HP":
                        _HpSlider = _RootT.GetChild(i).GetComponent<UISlider>();
                        _HpValueL = _RootT.GetChild(i).FindChild("Count").GetComponent<UILabel>();
                        break;

                    case "Timer":
                        _TimerSlider = _RootT.GetChild(i).GetComponent<UISlider>();
                        break;

                    case "WeakInfo":
                        _WeakInfoW = _RootT.GetChild(i).GetComponent<UIWidget>();
                        _WeakInfoTA = _RootT.GetChild(i).GetComponent<TweenAlpha>();

                        _WeakNameLM = _RootT.GetChild(i).FindChild("Name").GetComponent<Localization_Method>();
                        _WeakDescriptionLM = _RootT.GetChild(i).FindChild("Description").GetComponent<Localization_Method>();
                        break;

                    case "WeakIcon":
                        _WeakIconS = _RootT.GetChild(i).GetComponent<UISprite>();
                        _FillS = _RootT.GetChild(i).FindChild("Fill").GetComponent<UISprite>();

                        _WeakTouchEffP = _RootT.GetChild(i).FindChild("EF_UI_Touch").GetComponent<ParticleSystem>();
                        break;
                }
            }

            _Air_Method = null;
        }

        /// <summary>
        /// With _FadeSpeed 2 the panel fades fully in or out in about 0.5 seconds of unscaled time.
        /// Example: alpha 0.9 and a frame of 0.1 s gives 0.9 + 0.2, clamped to 1. On fade-out the
        /// object is deactivated one frame after alpha reaches 0, because of the else-if.
        /// </summary>
        public void Refresh()
        {
            if (Game_Manager._Game_Manager._GameStatus == GameStatus.S_Event)
            {
                if (_RootW.alpha < 1f)
                    _RootW.alpha = Mathf.Clamp01(_RootW.alpha + RealTime.deltaTime * _FadeSpeed);

                if (_RootT.gameObject.activeSelf == false)
                    NGUITools.SetActive(_RootT.gameObject, true);
            }
            else
            {
                if (_RootW.alpha > 0f)
                    _RootW.alpha = Mathf.Clamp01(_RootW.alpha - RealTime.deltaTime * _FadeSpeed);
                else if (_RootT.gameObject.activeSelf == true)
                    NGUITools.SetActive(_RootT.gameObject, false);
            }

            // Each setter returns early outside the event state, so during fade-out the name, HP
            // and timer keep their last values. SetWeakInfo instead hides its icon.
            SetName();

            SetHP();

            SetTimer();

            SetWeakInfo();
        }

        void SetName()
        {
            if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Event)
                return;

			// The boss name is read from the first plane of legion list index 3, so that entry
			// must exist during the event. The value is assigned straight to the label, not passed
			// through a localization key.
			_NameL.text = Game_Manager._Game_Manager.l_LegionList[3].l_Data[0]._PlaneStatus._NameIndex;
        }

        void SetHP()
        {
            if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Event)
                return;

            _HpSlider.value = Game_Manager._Game_Manager._EventData.EventHPPercent();
            // The slider value is scaled by 1000 × 0.1 = 100 and rounded. For example, 0.734
            // becomes 73.4, which is shown as "73".
            _HpValueL.text = Mathf.RoundToInt(_HpSlider.value * 1000 * 0.1f).ToString();
        }

        void SetTimer()
        {
            if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Event)
                return;

            _TimerSlider.value = Game_Manager._Game_Manager._EventData.EventTimeSyquencePercent();
        }

        /// <summary>
        /// The cached _Air_Method follows AntiAir_Manager's selected target each frame and is
        /// cleared outside the event state. The icon is shown only while a target is selected.
        /// </summary>
        void SetWeakInfo()
        {
            if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Event)
            {
                _Air_Method = null;

                if (_WeakIconS.gameObject.activeSelf == true)
                {
                    NGUITools.SetActive(_WeakIconS.gameObject, false);
                    _WeakTouchEffP.Stop();
                }

                return;
            }

            if (_Air_Method != AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod)
                _Air_Method = AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod;

            if (_Air_Method == null)
            {
                if (_WeakIconS.gameObject.activeSelf == true)
                {
                    NGUITools.SetActive(_WeakIconS.gameObject, false);
                    _WeakTouchEffP.Stop();
                }
            }
            else
            {
                _WeakNameLM.SetKey(_Air_Method._WeakPoint._BossEncounter_Data._SelectNameIndex);
                _WeakDescriptionLM.SetKey(_Air_Method._WeakPoint._BossEncounter_Data._SelectDescriptionIndex); 
                _WeakIconS.spriteName = _Air_Method._WeakPoint._BossEncounter_Data._ResourceIndex;

                // The fill is the inverse of WeakPointHP; for example, a value of 0.3 fills the
                // icon to 0.7.
                _FillS.fillAmount = 1f - _Air_Method._WeakPoint.WeakPointHP();

                if (_WeakIconS.gameObject.activeSelf == false)
                {
                    NGUITools.SetActive(_WeakIconS.gameObject, true);
                    // Clearing before Play drops particles left over from the previous time the
                    // icon was shown, so each appearance starts its effect fresh.
                    _WeakTouchEffP.Clear();
                    _WeakTouchEffP.Play();
                }
            }
        }
    }

    /// <summary>
    /// Encounter hints that replay their tweens only on changes. The "select a target" prompt plays
    /// when the AI mode switches to manual, and the target info card plays when a new non-null
    /// target is selected.
    /// </summary>
    public struct EncountStatus
    {
        public Transform _RootT;

        public TweenAlpha _NeedTargetSelectTA;

        public TweenAlpha _TargetInfoTA;
        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;

        AiMode _LastAiMode;
        
        Transform _LastTargetT;

        public void SetUI(Transform rootT)
        {
            _RootT = rootT;
            for (int i = 0; i < _RootT.childCount; ++i)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "NeedTargetSelect":
                        _NeedTargetSelectTA = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        break;

                    case "TargetInfo":
                        _TargetInfoTA = _RootT.GetChild(i).GetComponent<TweenAlpha>();
                        break;
                }
            }

            for(int i = 0; i < _TargetInfoTA.transform.childCount; ++i)
            {
                switch (_TargetInfoTA.transform.GetChild(i).name)
                {
                    case "Name":
                        _NameLM = _TargetInfoTA.transform.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "Description":
                        _DescriptionLM = _TargetInfoTA.transform.GetChild(i).GetComponent<Localization_Method>();
                        break;

                }
            }

            // Starting from manual means the prompt does not play at start if the mode is already
            // manual. It plays only on a later switch into manual.
            _LastAiMode = AiMode._AM_Manual;
            _LastTargetT = null;
        }

        public void Refresh()
        {
            if(_LastAiMode != AntiAir_Manager._AntiAir_Manager._AiMode)
            {
                _LastAiMode = AntiAir_Manager._AntiAir_Manager._AiMode;
                if(_LastAiMode == AiMode._AM_Manual)
                {
                    SetNeedTargetSelect();
                }
            }

            // A change to a null target only updates the cache and plays nothing, so reselecting
            // the same target after a deselect plays the card again.
            if(_LastTargetT != AntiAir_Manager._AntiAir_Manager._SelectedTargetT)
            {
                _LastTargetT = AntiAir_Manager._AntiAir_Manager._SelectedTargetT;
                if(_LastTargetT != null)
                {
                    SetTargetInfo();
                }
            }
        }

        void SetNeedTargetSelect()
        {
            _NeedTargetSelectTA.ResetToBeginning();
            _NeedTargetSelectTA.PlayForward();
        }

        /// <summary>
        /// Expects _SelectedTargetMethod to be set whenever Refresh sees a non-null selected
        /// transform. Legion numbers other than 4 and 5 leave the card untouched and do not replay
        /// it.
        /// </summary>
        void SetTargetInfo()
        {
            switch (AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod._LegionListNum)
            {
                case 4:
                    _TargetInfoTA.ResetToBeginning();
                    _TargetInfoTA.PlayForward();
                    SetName("UI_TARGET_ALRAM_TEXT_01");
                    // Example: an ace reward of 500 plus a default reward of 100 times a down
                    // count of 3 gives 800. That sum is formatted and passed as the description's
                    // argument.
                    int getBudget = Load_Manager._Load_Manager._LocalGame_Data._LevelBalance_Data._AceReward
                                    + Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward() * AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod._DownCount;
                    SetDescription("UI_TARGET_ALRAM_DESCRIPTION_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(getBudget), UI_Manager._UI_Manager.GetCostColor(0));
                    break;
                case 5:
                    _TargetInfoTA.ResetToBeginning();
                    _TargetInfoTA.PlayForward();
                    // A _ListNum outside 0 to 2 leaves the previous name key in place while the
                    // card still replays.
                    switch (AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod._ListNum)
                    {
                        case 0: SetName("UI_TARGET_ALRAM_TEXT_03"); break;
                        case 1: SetName("UI_TARGET_ALRAM_TEXT_04"); break;
                        case 2: SetName("UI_TARGET_ALRAM_TEXT_02"); break;
                    }
                    SetDescription(Game_Manager._Game_Manager._EnemyPlaneBuff_Data._NameIndex, string.Empty, new Color(0.9137255f, 0.9176471f, 0.9254902f));
                    break;
            }
        }

        void SetName(string name)
        {
            _NameLM.SetKey(name);
        }

        /// <summary>
        /// The key is set with one substitution argument before the color is applied.
        /// </summary>
        void SetDescription(string description, string convert, Color color)
        {
            _DescriptionLM.SetKey(description, convert);
            _DescriptionLM.SetColor(color);
        }
    }

    /// <summary>
    /// Per-plane overlay that follows one plane. It shows marker icons placed from the plane's mesh
    /// bounds and an HP bar. After each HP change the bar stays visible for a while and then fades.
    /// </summary>
    public struct FollowPlaneStatusUI
    {
        public Transform _RootT;
        public UIPanel _RootP;
        public UI_FollowTarget _FollowTarget;

        public Air_Method _Air_Method;

        public UISprite _TargetSymbolS;
        public UISprite _TargetBuffS;
        public UISprite _TargetPointS;

        public UISprite _HpS;

        /// <summary>
        /// _Timer counts down from _Interval after each HP change and drives the HP bar's
        /// visibility in SetHp.
        /// </summary>
        public float _Timer;
        public float _Interval;

        public void SetUI(Transform rootT, Transform target, Air_Method air_Method)
        {
            _RootT = rootT;
            _RootP = _RootT.GetComponent<UIPanel>();
            _FollowTarget = _RootT.GetComponent<UI_FollowTarget>();
            _FollowTarget.target = target;

            _Air_Method = air_Method;

            _Timer = 0f;
            _Interval = 2f;
            for (int i = 0; i < _RootT.childCount; ++i)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "TargetSymbol":
                        _TargetSymbolS = _RootT.GetChild(i).GetComponent<UISprite>();
                        break;

                    case "TargetBuff":
                        _TargetBuffS = _RootT.GetChild(i).GetComponent<UISprite>();
                        break;

                    case "TargetPoint":
                        _TargetPointS = _RootT.GetChild(i).GetComponent<UISprite>();
                        break;

                    case "HP":
                        _HpS = _RootT.GetChild(i).GetComponent<UISprite>();
                        // The fill starts at the current health ratio, so the first SetHp does not
                        // count the starting health as a change and flash the bar.
                        _HpS.fillAmount = (float)_Air_Method._PlaneStatus._Health / (float)_Air_Method._PlaneStatus._MaxHealth;
                        break;
                }
            }
        }

        /// <summary>
        /// SetData runs first, so sprite enable states are current even when the panel is then
        /// hidden. A plane whose body check fails has its panel alpha set to 0, and its HP is not
        /// updated.
        /// </summary>
        public void Refresh()
        {
            SetData();
            if (_Air_Method.CheckBody() == false)
            {
                _RootP.alpha = 0f;
                return;
            }
            else
            {
                // At zero health the panel fades out by deltaTime per frame, about one second from
                // full. For legion number 5 this happens only when _ListNum is above 0, so the
                // entry with _ListNum 0 stays visible. Any living plane snaps the panel back to
                // full alpha.
                if (_Air_Method._PlaneStatus.CheckHealth() == 0f)
                {
                    if (_Air_Method._LegionListNum < 5)
                    {
                        if (_RootP.alpha > 0f)
                            _RootP.alpha -= RealTime.deltaTime;
                    }
                    else
                    {
                        if (_Air_Method._ListNum > 0)
                        {
                            if (_RootP.alpha > 0f)
                                _RootP.alpha -= RealTime.deltaTime;
                        }
                    }
                }
                else
                {
                    if (_RootP.alpha < 1f)
                        _RootP.alpha = 1f;
                }

                SetHp();
            }
        }

        /// <summary>
        /// Outside the war area all four sprites are disabled. Otherwise the legion number selects
        /// which icons show, their colors, and offsets derived from _MeshBound. Legion numbers
        /// without a case change nothing.
        /// </summary>
        void SetData()
        {
            if (!_Air_Method.WarAreaCheck(true, true, true))
            {
                _TargetSymbolS.enabled = false;
                _TargetBuffS.enabled = false;
                _TargetPointS.enabled = false;
                _HpS.enabled = false;
                return;
            }

            // The sprite's current alpha is carried into each new color, so reassigning the color
            // every frame keeps the fade that SetHp manages.
            float lastAlpha = _HpS.alpha;
            Color hpColor = new Color(0.6705883f, 0.9254902f, 0.2901961f, lastAlpha);
            Vector3 changeV3 = Vector3.zero;

            switch (_Air_Method._LegionListNum)
            {
                case 0:
                     {
                         _TargetSymbolS.enabled = false;
                         _TargetBuffS.enabled = false;
                         _TargetPointS.enabled = false;
                        _HpS.enabled = true;

                         // The HP bar is placed right by the bound's x and down by twice its z.
                         // For example, x 2 and z 1 give (2, -2, 0). Positions are written only
                         // when they differ.
                         changeV3 = Vector3.right * _Air_Method._MeshBound.x * 1.0f + Vector3.down * _Air_Method._MeshBound.z * 2.0f;
                        if (_HpS.transform.localPosition != changeV3)
                            _HpS.transform.localPosition = changeV3;

                        _HpS.color = hpColor;
                     }
                     break;

                case 1:
                     {
                        _TargetSymbolS.enabled = false;
                        _TargetBuffS.enabled = false;
                        _TargetPointS.enabled = false;
                        _HpS.enabled = true;

                        changeV3 = Vector3.right * _Air_Method._MeshBound.x * 2.0f + Vector3.down * _Air_Method._MeshBound.z * 3.0f;
                        if (_HpS.transform.localPosition != changeV3)
                            _HpS.transform.localPosition = changeV3;

                        _HpS.color = hpColor;
                    }
                    break;

                case 2:
                     {
                         _TargetSymbolS.enabled = false;
                         // The buff icon is enabled and placed four times the bound's z above the
                         // plane only while the encounter buff flag is set.
                         _TargetBuffS.enabled = Game_Manager._Game_Manager._IsEncounterBuff;
                        if (Game_Manager._Game_Manager._IsEncounterBuff == true)
                        {
                            _TargetBuffS.spriteName = "Icon_Encounter_Zeppelin";
                            changeV3 = Vector3.up * _Air_Method._MeshBound.z * 4.0f;
                            if (_TargetBuffS.transform.localPosition != changeV3)
                                _TargetBuffS.transform.localPosition = changeV3;
                        }

                        _TargetPointS.enabled = false;
                        _HpS.enabled = true;

                        changeV3 = Vector3.right * _Air_Method._MeshBound.x * 2.0f + Vector3.down * _Air_Method._MeshBound.z * 3.0f;
                        if (_HpS.transform.localPosition != changeV3)
                            _HpS.transform.localPosition = changeV3;

                        hpColor = new Color(0.8980392f, 0.2980392f, 0.2470588f, lastAlpha);
                         _HpS.color = hpColor;
                    }
                     break;

                case 3:
                     {
                         _TargetSymbolS.enabled = false;
                         _TargetBuffS.enabled = false;
                         _TargetPointS.enabled = false;
                        _HpS.enabled = true;

                        changeV3 = Vector3.right * _Air_Method._MeshBound.x * 1.0f + Vector3.down * _Air_Method._MeshBound.z * 2.0f;
                        if (_HpS.transform.localPosition != changeV3)
                            _HpS.transform.localPosition = changeV3;

                        hpColor = new Color(0.8980392f, 0.2980392f, 0.2470588f, lastAlpha);
                         _HpS.color = hpColor;
                    }
                     break;

                case 4: // 에이스
                      {
                        _TargetSymbolS.enabled = true;
                          _TargetSymbolS.spriteName = "Icon_Encounter_Ace";
                          changeV3 = Vector3.up * _Air_Method._MeshBound.z * 4.0f;
                         if (_TargetSymbolS.transform.localPosition != changeV3)
                             _TargetSymbolS.transform.localPosition = changeV3;

                        _TargetBuffS.enabled = false;
                          _TargetPointS.enabled = false;
                         _HpS.enabled = true;

                         changeV3 = Vector3.right * _Air_Method._MeshBound.x * 2.0f + Vector3.down * _Air_Method._MeshBound.z * 3.0f;
                         if (_HpS.transform.localPosition != changeV3)
                             _HpS.transform.localPosition = changeV3;

                         hpColor = new Color(0.8980392f, 0.2980392f, 0.2470588f, lastAlpha);
                          _HpS.color = hpColor;
                     }
                     break;

                case 5:
                     {
                         // Only the entry with _ListNum 0 gets the symbol icon, placed 1.2 times
                         // the bound's z above the plane.
                         if (_Air_Method._ListNum == 0)
                         {
                            _TargetSymbolS.enabled = true;
                            _TargetSymbolS.spriteName = "Icon_Encounter_Zeppelin";
                                changeV3 = Vector3.up * _Air_Method._MeshBound.z * 1.2f;
                            if (_TargetSymbolS.transform.localPosition != changeV3)
                                 _TargetSymbolS.transform.localPosition = changeV3;
                         }
                         else
                             _TargetSymbolS.enabled = false;

                         // The target point shows while the plane has health, and is highlighted
                         // yellow when this plane is the currently selected target.
                         if (_Air_Method._PlaneStatus.CheckHealth() > 0)
                         {
                            _TargetPointS.enabled = true;

                             if (AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod != null && AntiAir_Manager._AntiAir_Manager._SelectedTargetMethod == _Air_Method)
                             _TargetPointS.color = Color.yellow;
                            else
                            _TargetPointS.color = new Color(0.9137255f, 0.9176471f, 0.9254902f);
                         }
                         else
                            _TargetPointS.enabled = false;

                         _HpS.enabled = true;

                         changeV3 = Vector3.right * _Air_Method._MeshBound.x * 2.0f;
                         if (_HpS.transform.localPosition != changeV3)
                             _HpS.transform.localPosition = changeV3;

                         hpColor = new Color(0.8980392f, 0.2980392f, 0.2470588f, lastAlpha);
                          _HpS.color = hpColor;
                     }
                     break;

                // Legion numbers 6 and 7 hide the symbol, point and HP sprites but leave the buff
                // icon's enabled state as it was.
                case 6:
                     {
                         _TargetSymbolS.enabled = false;
                         _TargetPointS.enabled = false;
                         _HpS.enabled = false;
                     }
                     break;

                case 7:
                     {
                         _TargetSymbolS.enabled = false;
                         _TargetPointS.enabled = false;
                         _HpS.enabled = false;
                     }
                     break;
            }
        }

        /// <summary>
        /// Any change in health ratio, for example from 60/120 to 30/120 (0.5 to 0.25), restarts
        /// the 2-second timer. The bar stays fully opaque while the timer is at or above a quarter
        /// of the interval, about 1.5 s. After that it fades by deltaTime × 2, about 0.5 s, while
        /// the timer reaches 0.
        /// </summary>
        void SetHp()
        {
            float percent = (float)_Air_Method._PlaneStatus._Health / (float)_Air_Method._PlaneStatus._MaxHealth;
            if (_HpS.fillAmount != percent)
            {
                _HpS.fillAmount = percent;
                _Timer = _Interval;
            }

            // Once the timer is spent and the bar is invisible there is nothing left to animate,
            // so the frame is skipped.
            if (_Timer == 0 && _HpS.alpha == 0)
                return;

            percent = _Timer / _Interval;
            if (percent < 0.25f)
                _HpS.alpha = Mathf.Clamp01(_HpS.alpha - RealTime.deltaTime * _Interval);
            else
                _HpS.alpha = 1f;

            _Timer = Mathf.Clamp(_Timer - RealTime.deltaTime, 0f, _Interval);
        }
    }
}
