/*
 * Drives a settings screen built from a named-child hierarchy: the constructor finds the frames,
 * and the nested SetUI methods fill each struct's fields by matching child object names. Button
 * presses arrive through SettingButton and run down a chain of if/else reference comparisons in
 * Setting.CheckButton. That chain opens a slide-in info panel (cloud save, how-to-play, credit,
 * coupon or language) or calls Option_Manager and Platform_Manager. The per-frame Update polls the
 * volume sliders, cloud-save progress and the coupon input. Every nested type is a struct, so
 * state is kept only because each is held as a field and mutated in place through its owner.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class UI_Setting
{
    /// <summary>
    /// Root transform passed to the constructor; ButtonFrame and InfoFrame are looked up directly
    /// under it.
    /// </summary>
    public Transform _ThisT;

    // Category Frame
    public Transform _ButtonFrameT;

    // Info Frame
    public Transform _InfoFrameT;

    public enum CategoryName
    {
        Setting
    }

    /// <summary>
    /// Nothing assigns this before SetFrame, but an enum field starts at its zero value, which is
    /// Setting. Update therefore polls the Setting panel from construction onward.
    /// </summary>
    public CategoryName _NowSelectedCartegory;

    /// <summary>
    /// Holds references to every control on the Setting page plus one struct per info sub-panel.
    /// SetUI must run before any other member, because the rest dereference the fields it fills.
    /// </summary>
    public struct Setting
    {
        // Main
        public Transform _RootT;

        public UI_CustomButton _LeaderBoardB;
        public UI_CustomButton _NaverCafeB;
        public UI_CustomButton _AchievementB;
        public UI_CustomButton _CloudSaveB;
        /// <summary>
        /// The *Info struct fields are not bound in the first loop of SetUI. They are built in its
        /// second loop from same-named children of the InfoFrame child.
        /// </summary>
        public UI_Setting.Setting.CloudSaveInfo _CloudSaveInfo;
        public UI_CustomButton _QuestionB;
        public UI_CustomButton _CreditB;
        public UI_Setting.Setting.CreditInfo _CreditInfo;
        public UI_CustomButton _FaceBookB;
        public UI_CustomButton _HowToPlayPopupB;
        public UI_CustomButton _HowToPlayB;
        public UI_Setting.Setting.HowToPlayInfo _HowToPlayInfo;
        public UI_CustomButton _PowerSaveModeB;
        public UI_CustomButton _PowerSaveUIB;
        public UI_CustomButton _AutoReadyAirRaidB;
        public UI_CustomButton _AutoReadyEventB;
        public UI_CustomButton _OpeningSkipOptionB;
        public UISlider _BGMSlider;
        public UISlider _SESlider;
        public UI_CustomButton _BuffPushVibrationB;
        public UI_CustomButton _AirRaidPushVibrationB;
        public UI_CustomButton _CouponB;
        public UI_Setting.Setting.CouponInfo _CouponInfo;
        public UI_CustomButton _LanguageB;
        public UI_Setting.Setting.LanguageInfo _LanguageInfo;

        // Info
        public Transform _InfoT;

        /// <summary>
        /// Binds controls by scanning the direct children of rootT by name, then builds the info
        /// sub-panels from the InfoFrame child. Children whose names match no case are ignored, and
        /// a repeated name keeps the last match.
        /// </summary>
        public void SetUI(Transform rootT)
        {
            _RootT = rootT;

            // Each case binds its field from the current child and may disable or hide it
            // depending on the store option, so the platform state must be set up before this
            // runs.
            for (int i = 0; i < this._RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "LeaderBoard":
                        _LeaderBoardB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        // The leaderboard, achievement, cloud save, QnA and Facebook buttons are
                        // made unpressable when IsStoreOptionCheck returns false; the widgets
                        // themselves stay bound.
                        if(Platform_Manager._Platform_Manager.IsStoreOptionCheck() == false)
                            _LeaderBoardB.SetPossibleButton (false);
                        break;
                    case "NaverCafe":
                        _NaverCafeB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        // This button has two separate rules: it is made unpressable under the
                        // Debug store option and its object is hidden under AppStore.
                        if (Platform_Manager._Platform_Manager._StoreOption == Platform_Manager.StoreOption.Debug)
                            _NaverCafeB.SetPossibleButton (false);
                        if (Platform_Manager._Platform_Manager._StoreOption == Platform_Manager.StoreOption.AppStore)
                            _NaverCafeB.SetActiveGameObject (false);
                        break;
                    case "Achievement":
                        _AchievementB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        if(Platform_Manager._Platform_Manager.IsStoreOptionCheck() == false)
                            _AchievementB.SetPossibleButton (false);
                        break;
                    case"CloudSave":
                        _CloudSaveB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        if(Platform_Manager._Platform_Manager.IsStoreOptionCheck() == false)
                            _CloudSaveB.SetPossibleButton (false);
                        break;
                    case "QnA":
                        _QuestionB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        if(Platform_Manager._Platform_Manager.IsStoreOptionCheck() == false)
                            _QuestionB.SetPossibleButton (false);
                        break;
                    case"Credit":
                        _CreditB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "FaceBook":
                        _FaceBookB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        if(Platform_Manager._Platform_Manager.IsStoreOptionCheck() == false)
                            _FaceBookB.SetPossibleButton (false);
                        break;
                    case"HowToPlayPopup":
                        _HowToPlayPopupB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "HowToPlay":
                        _HowToPlayB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "PowerSaveMode":
                        _PowerSaveModeB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "PowerSaveUI":
                        _PowerSaveUIB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "AutoReadyAirRaid":
                        _AutoReadyAirRaidB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "AutoReadyEvent":
                        _AutoReadyEventB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "OpeningSkipOption":
                        _OpeningSkipOptionB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "BGM":
                        _BGMSlider = _RootT.GetChild (i).GetComponent<UISlider> ();
                        // The slider starts at the stored volume, so the first BGMVolume poll sees
                        // equal values and does not write the option back.
                        _BGMSlider.value = Option_Manager._Option_Manager._Option_Data._BGMVolume;
                        break;
                    case "SE":
                        _SESlider = _RootT.GetChild (i).GetComponent<UISlider> ();
                        _SESlider.value = Option_Manager._Option_Manager._Option_Data._SEVolume;
                        break;
                    case "BuffPushVibration":
                        _BuffPushVibrationB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "AirRaidPushVibration":
                        _AirRaidPushVibrationB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case"Coupon":
                        _CouponB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    case "Language":
                        _LanguageB = _RootT.GetChild (i).GetComponent<UI_CustomButton> ();
                        break;
                    // _InfoT is the slide-in container that holds the panels for the info buttons;
                    // OpenInfo and CloseInfo move the root relative to it.
                    case "InfoFrame":
                        _InfoT = _RootT.GetChild(i);
                        break;
                }
            }
            // A child named InfoFrame is required: without it _InfoT stays null and this loop
            // throws. Each info child is matched by the same name as its opening button, which
            // SetInfo relies on.
            for (int i = 0; i < _InfoT.childCount; i++)
            {
                switch (_InfoT.GetChild(i).name)
                {
                    case "CloudSave":
                        _CloudSaveInfo = new CloudSaveInfo ();
                        _CloudSaveInfo.SetUI (_InfoT.GetChild (i));
                        break;
                    case "HowToPlay":
                        _HowToPlayInfo = new HowToPlayInfo ();
                        _HowToPlayInfo.SetUI (_InfoT.GetChild (i));
                        break;
                    case "Credit":
                        _CreditInfo = new CreditInfo ();
                        _CreditInfo.SetUI (_InfoT.GetChild (i));
                        break;
                    case "Coupon":
                        _CouponInfo = new CouponInfo ();
                        _CouponInfo.SetUI (_InfoT.GetChild (i));
                        break;
                    case "Language":
                        _LanguageInfo = new LanguageInfo ();
                        _LanguageInfo.SetUI (_InfoT.GetChild (i));
                        break;
                }
            }
        }
        /// <summary>
        /// Syncs every toggle button with Option_Data. Each flag goes to InitButton and selects one
        /// of two localization keys for the label text, so the visual state and the text always
        /// come from the same bool. It also sets whether the language button can be pressed.
        /// </summary>
        public void Refresh()
        {
            // The same pattern repeats for each flag below: false gives InitButton(false) with the
            // _21 key, and true gives InitButton(true) with the _20 key.
            if(Option_Manager._Option_Manager._Option_Data._IsHowToPlayPopup == false)
            {
                _HowToPlayPopupB.InitButton (false);
                _HowToPlayPopupB.TextChange (_HowToPlayPopupB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _HowToPlayPopupB.InitButton (true);
                _HowToPlayPopupB.TextChange (_HowToPlayPopupB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsPowerSaveMode == false)
            {
                _PowerSaveModeB.InitButton (false);
                _PowerSaveModeB.TextChange (_PowerSaveModeB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _PowerSaveModeB.InitButton (true);
                _PowerSaveModeB.TextChange (_PowerSaveModeB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsPowerSaveUI == false)
            {
                _PowerSaveUIB.InitButton (false);
                _PowerSaveUIB.TextChange (_PowerSaveUIB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _PowerSaveUIB.InitButton (true);
                _PowerSaveUIB.TextChange (_PowerSaveUIB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsAutoReadyAirRaid == false)
            {
                _AutoReadyAirRaidB.InitButton (false);
                _AutoReadyAirRaidB.TextChange (_AutoReadyAirRaidB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _AutoReadyAirRaidB.InitButton (true);
                _AutoReadyAirRaidB.TextChange (_AutoReadyAirRaidB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsAutoReadyEvent == false)
            {
                _AutoReadyEventB.InitButton (false);
                _AutoReadyEventB.TextChange (_AutoReadyEventB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _AutoReadyEventB.InitButton (true);
                _AutoReadyEventB.TextChange (_AutoReadyEventB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsOpeningSkip == false)
            {
                _OpeningSkipOptionB.InitButton (false);
                _OpeningSkipOptionB.TextChange (_OpeningSkipOptionB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _OpeningSkipOptionB.InitButton (true);
                _OpeningSkipOptionB.TextChange (_OpeningSkipOptionB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsBuffPushVibration == false)
            {
                _BuffPushVibrationB.InitButton (false);
                _BuffPushVibrationB.TextChange (_BuffPushVibrationB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _BuffPushVibrationB.InitButton (true);
                _BuffPushVibrationB.TextChange (_BuffPushVibrationB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }
            if(Option_Manager._Option_Manager._Option_Data._IsAirRaidPushVibration == false)
            {
                _AirRaidPushVibrationB.InitButton (false);
                _AirRaidPushVibrationB.TextChange (_AirRaidPushVibrationB._NameLM._Key, "UI_SETUP_BTN_TEXT_21");
            }
            else
            {
                _AirRaidPushVibrationB.InitButton (true);
                _AirRaidPushVibrationB.TextChange (_AirRaidPushVibrationB._NameLM._Key, "UI_SETUP_BTN_TEXT_20");
            }

            // The language button is unpressable only under the OneStore option and is re-enabled
            // on every other store option at each refresh.
            if (Platform_Manager._Platform_Manager._StoreOption == Platform_Manager.StoreOption.OneStore)
            {
                _LanguageB.SetPossibleButton (false);
            }
            else
            {
                _LanguageB.SetPossibleButton (true);
            }
        }
        /// <summary>
        /// Slides the root so the info frame lands where the root's origin was. For example, with
        /// _InfoT at local x 800 the root moves to x -800, and the info child then sits at 800 -
        /// 800 = 0 within the parent, assuming unit scale.
        /// </summary>
        public void OpenInfo()
        {
            Vector3 tempRootV3 = _RootT.localPosition;
            tempRootV3.x = -_InfoT.localPosition.x;
            _RootT.localPosition = tempRootV3;

            NGUITools.SetActive(_InfoT.gameObject, true);
        }
        /// <summary>
        /// Reverses OpenInfo by returning the root to x 0 and hiding the info frame; y and z are
        /// left unchanged.
        /// </summary>
        public void CloseInfo()
        {
            Vector3 tempRootV3 = _RootT.localPosition;
            tempRootV3.x = 0f;
            _RootT.localPosition = tempRootV3;

            NGUITools.SetActive(_InfoT.gameObject, false);
        }
        /// <summary>
        /// Shows only the info child whose name equals the pressed button's name and hides the
        /// rest, so button and panel names must match exactly. Only the matching panel is then
        /// reset.
        /// </summary>
        public void SetInfo(UI_CustomButton button)
        {
            for(int i = 0; i < _InfoT.childCount; i++)
            {
                bool isThis = _InfoT.GetChild(i).name.Equals(button.name);
                NGUITools.SetActive(_InfoT.GetChild(i).gameObject, isThis);

                if(isThis == false)
                    continue;

                switch (button.name)
                {
                    case "CloudSave":
                        _CloudSaveInfo.Refresh ();
                        // Refresh fills the panel, and the inner CloseInfo then hides any open
                        // save/load sub-panel, so the cloud save panel always opens at its button
                        // list.
                        _CloudSaveInfo.CloseInfo ();
                        break;
                    case "HowToPlay":
                        _HowToPlayInfo.Refresh ();
                        _HowToPlayInfo.CloseInfo ();
                        break;
                    case "Credit":
                        break;
                    case "Coupon":
                        // Passing null clears the previous result text and the typed code, so the
                        // coupon panel opens empty.
                        _CouponInfo.Refresh (null);
                        break;
                    case "Language":
                        _LanguageInfo.Refresh ();
                        break;
                }
            }
        }
        /// <summary>
        /// Called every frame from UI_Setting.Update. The early return on an exact float match
        /// means Option_Manager is called only when the slider actually moved.
        /// </summary>
        public void BGMVolume()
        {
            if(Option_Manager._Option_Manager._Option_Data._BGMVolume == _BGMSlider.value)
                return;

            Option_Manager._Option_Manager.BGMVolume(_BGMSlider.value);

            this.Refresh();
        }
        public void SEVolume()
        {
            if(Option_Manager._Option_Manager._Option_Data._SEVolume == _SESlider.value)
                return;

            Option_Manager._Option_Manager.SEVolume(_SESlider.value);

            this.Refresh();
        }

        /// <summary>
        /// Routes a pressed button by reference comparison in a fixed order and stops at the first
        /// match. The sub-panel CheckButton calls in the chain run for every button that has not
        /// matched earlier, so their side effects happen in that order. Refresh at the end runs
        /// whatever matched, including when nothing did.
        /// </summary>
        public void CheckButton(UI_CustomButton button)
        {
            if (button == _LeaderBoardB)
            {
                Platform_Manager._Platform_Manager.Platform_ShowLeaderBoard();
                UI_Manager._UI_Manager.PauseSkip ();
            }
            else if (button == _NaverCafeB)
            {
                GLink.sharedInstance().setWidgetStartPosition(false, 15);
                GLink.sharedInstance().startWidget();
                GLink.sharedInstance().executeHome();
                UI_Manager._UI_Manager.PauseSkip ();
            }
            else if (button == _AchievementB)
            {
                Platform_Manager._Platform_Manager.Platform_OpenAchievement ();
                UI_Manager._UI_Manager.PauseSkip ();
            }
            else if (button == _CloudSaveB)
            {
                // The login runs only when the connection state is unconnected. Fetch is then
                // requested, and the panel is opened right away without waiting for either call.
                if(GooglePlayConnection.State == GPConnectionState.STATE_UNCONNECTED)
                    Platform_Manager._Platform_Manager.GP_Login();

                Platform_Manager._Platform_Manager.Platform_Fetch();
                this.SetInfo (button);
                this.OpenInfo ();
            }
            else if(_CloudSaveInfo.CheckButton (button) == true)
            {
                this.CloseInfo ();
            }
            else if (button == _QuestionB)
            {
                Option_Manager._Option_Manager.OpenQnA ();
                UI_Manager._UI_Manager.PauseSkip ();
            }
            else if (button == _CreditB)
            {
                this.SetInfo (button);
                this.OpenInfo ();
                // The credit panel also starts a coroutine hosted on the achievement manager's
                // MonoBehaviour. Pressing the credit button again starts it again.
                Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.ContactCredit());
            }
            else if(_CreditInfo.CheckButton (button) == true)
            {
                this.CloseInfo ();
            }
            else if (button == _FaceBookB)
            {
                Option_Manager._Option_Manager.OpenFaceBook ();
                UI_Manager._UI_Manager.PauseSkip ();
            }
            else if (button == _HowToPlayB)
            {
                this.SetInfo (button);
                this.OpenInfo ();
            }
            else if(_HowToPlayInfo.CheckButton (button) == true)
            {
                this.CloseInfo ();
            }
            else if (button == _HowToPlayPopupB)
            {
                Option_Manager._Option_Manager.HowToPlayPopup ();
            }
            else if (button == _PowerSaveModeB)
            {
                Option_Manager._Option_Manager.PowerSaveMode ();
            }
            else if (button == _PowerSaveUIB)
            {
                Option_Manager._Option_Manager.PowerSaveUI ();
            }
            else if (button == _AutoReadyAirRaidB)
            {
                Option_Manager._Option_Manager.AutoReadyAirRaid ();
            }
            else if (button == _AutoReadyEventB)
            {
                Option_Manager._Option_Manager.AutoReadyEvent ();
            }
            else if (button == _OpeningSkipOptionB)
            {
                Option_Manager._Option_Manager.OpeningSkip ();
            }
            else if (button == _BuffPushVibrationB)
            {
                Option_Manager._Option_Manager.BuffPushVibration ();
            }
            else if (button == _AirRaidPushVibrationB)
            {
                Option_Manager._Option_Manager.AirRaidPushVibration ();
            }
            else if (button == _CouponB)
            {
                this.SetInfo (button);
                this.OpenInfo ();
            }
            else if(_CouponInfo.CheckButton (button) == true)
            {
                this.CloseInfo ();
            }
            else if (button == _LanguageB)
            {
                this.SetInfo (button);
                this.OpenInfo ();
            }
            else if(_LanguageInfo.CheckButton (button) == true)
            {
                this.CloseInfo ();
            }

            // Runs even for buttons handled by sub-panels, so toggle labels reflect any option
            // that the branches above just changed.
            this.Refresh ();
        }

        /// <summary>
        /// Cloud save panel: the top level shows the last save date and Save/Load buttons. Save and
        /// Load each open a CategoryInfo sub-panel that steps through the Ready, Processing and
        /// Clear states.
        /// </summary>
        public struct CloudSaveInfo
        {
            // Frame
            public Transform _RootT;
            public UI_CustomButton _CloseB;
            public UILabel _DateL;
            public UI_CustomButton _SaveB;
            public UI_CustomButton _LoadB;

            public Transform _InfoT;
            /// <summary>
            /// One save or load confirmation panel. Its behaviour branches on its own object name,
            /// so the child must be named exactly Save or Load.
            /// </summary>
            public struct CategoryInfo
            {
                public Transform _RootT;
                public UILabel _Description01L;
                public UILabel _Description02L;
                public UILabel _Process01L;
                public UILabel _Process02L;
                public UILabel _ResultL;
                public UI_CustomButton _ConfirmB;
                public UI_CustomButton _CancelB;
                public UI_CustomButton _BackB;

                /// <summary>
                /// Binds labels and buttons by child name; missing children leave their fields
                /// null, which Refresh would then dereference.
                /// </summary>
                public void SetUI(Transform rootT)
                {
                    _RootT = rootT;

                    for (int i = 0; i < _RootT.childCount; i++)
                    {
                        switch (_RootT.GetChild(i).name)
                        {
                            case "Description01":
                                _Description01L = _RootT.GetChild(i).GetComponent<UILabel>();
                                break;
                            case "Description02":
                                _Description02L = _RootT.GetChild(i).GetComponent<UILabel>();
                                break;
                            case "Process01":
                                _Process01L = _RootT.GetChild(i).GetComponent<UILabel>();
                                break;
                            case "Process02":
                                _Process02L = _RootT.GetChild(i).GetComponent<UILabel>();
                                break;
                            case "Result":
                                _ResultL = _RootT.GetChild(i).GetComponent<UILabel>();
                                break;
                            case "Confirm":
                                _ConfirmB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                                break;
                            case "Cancel":
                                _CancelB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                                break;
                            case "Back":
                                _BackB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                                break;
                        }
                    }
                }

                /// <summary>
                /// Switches which labels and buttons are visible for each stage: Ready shows the
                /// descriptions with Confirm and Cancel, Processing shows progress labels only, and
                /// Clear shows the result.
                /// </summary>
                public void Refresh(CategorySequence sequence)
                {
                    switch (sequence)
                    {
                        case CategorySequence.Ready:

                            _Description01L.enabled = true;
                            _Description02L.enabled = true;
                            _Process01L.enabled = false;
                            _Process02L.enabled = false;
                            _ResultL.enabled = false;
                            _ConfirmB.SetActiveGameObject(true);
                            _CancelB.SetActiveGameObject(true);
                            _BackB.SetActiveGameObject(false);
                            break;
                        case CategorySequence.Processing:

                            // Processing also activates the UI manager's lock frame. On the save
                            // path it is switched off again when CloudSaveInfo.Refresh sees the
                            // upload end; the load path calls FadeInUI instead.
                            NGUITools.SetActive(UI_Manager._UI_Manager._LockFrame.gameObject, true);

                            _Description01L.enabled = false;
                            _Description02L.enabled = false;
                            _Process01L.enabled = true;
                            _Process02L.enabled = true;
                            _ResultL.enabled = false;
                            _ConfirmB.SetActiveGameObject(false);
                            _CancelB.SetActiveGameObject(false);
                            _BackB.SetActiveGameObject(false);
                            break;
                        case CategorySequence.Clear:

                            _Description01L.enabled = false;
                            _Description02L.enabled = false;
                            _Process01L.enabled = false;
                            _Process02L.enabled = false;
                            _ResultL.enabled = true;
                            _ConfirmB.SetActiveGameObject(false);
                            _CancelB.SetActiveGameObject(false);

                            // After a finished save the Back button is shown so the user can
                            // leave. After a load it stays hidden.
                            if(_RootT.name.Equals("Save") == true)
                                _BackB.SetActiveGameObject(true);
                            else
                                _BackB.SetActiveGameObject(false);
                            break;
                    }
                }

                /// <summary>
                /// Confirm starts the platform save or load according to this panel's name and
                /// returns false. Cancel and Back return true, so the caller closes the sub-panels.
                /// </summary>
                public bool CheckButton(UI_CustomButton button)
                {
                    if (button == _ConfirmB)
                    {
                        if (_RootT.name.Equals ("Save"))
                            Platform_Manager._Platform_Manager.Platform_Save ();
                        else
                            Platform_Manager._Platform_Manager.Platform_Load ();
                        this.Refresh (CategorySequence.Processing);
                    }
                    else if (button == _CancelB)
                    {
                        return true;
                    }
                    else if (button == _BackB)
                    {
                        return true;
                    }

                    return false;
                }
            }

            /// <summary>
            /// Built in SetUI from the Save and Load children of the inner InfoFrame.
            /// CloudSaveInfo.Refresh reads their _RootT, so both children must exist.
            /// </summary>
            public UI_Setting.Setting.CloudSaveInfo.CategoryInfo _SaveInfo;
            public UI_Setting.Setting.CloudSaveInfo.CategoryInfo _LoadInfo;

            /// <summary>
            /// Display stages of a CategoryInfo. Ready is set by the Save/Load buttons, Processing
            /// by Confirm, and Clear by the per-frame Refresh polling.
            /// </summary>
            public enum CategorySequence
            {
                Ready,
                Processing,
                Clear
            }

            /// <summary>
            /// Binds the top-level controls, then builds the Save and Load sub-panels from the
            /// InfoFrame child, which must exist or the second loop throws.
            /// </summary>
            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Back":
                            _CloseB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Date":
                            // The date label is the first child of the Date object, not the object
                            // itself.
                            _DateL = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                            break;
                        case "Save":
                            _SaveB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Load":
                            _LoadB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "InfoFrame":
                            _InfoT = _RootT.GetChild(i).GetComponent<Transform>();
                            break;
                        case "Description03":
                            // The Description03 object is shown only on Android and hidden on
                            // every other runtime platform.
                            rootT.GetChild(i).gameObject.SetActive(Application.platform == RuntimePlatform.Android);
                            break;
                    }
                }
                for (int i = 0; i < _InfoT.childCount; i++)
                {
                    switch (_InfoT.GetChild(i).name)
                    {
                        case "Save":
                            _SaveInfo = new CategoryInfo ();
                            _SaveInfo.SetUI (_InfoT.GetChild (i));
                            break;
                        case "Load":
                            _LoadInfo = new CategoryInfo ();
                            _LoadInfo.SetUI (_InfoT.GetChild (i));
                            break;
                    }
                }
            }
            /// <summary>
            /// Polled every frame through UI_Setting.Update, and returns at once while the panel
            /// object is inactive. It updates the date and the Load availability, and promotes an
            /// open sub-panel to Clear once the platform reports its transfer done.
            /// </summary>
            public void Refresh()
            {
                if(_RootT.gameObject.activeSelf == false)
                    return;

                _DateL.text = Platform_Manager._Platform_Manager.Platform_LastGameSaveDate ();
                _SaveB.SetPossibleButton (true);
                _LoadB.SetPossibleButton (Platform_Manager._Platform_Manager.Platform_IsLoadReady ());

                // Each sub-panel is checked only while its object is active, so the completion
                // check runs only after the matching Save or Load button opened it.
                if(_SaveInfo._RootT.gameObject.activeSelf == true)
                {
                    if(Platform_Manager._Platform_Manager.Platform_IsSaveUploadEnd () == true)
                    {
                        _SaveInfo.Refresh (CategorySequence.Clear);
                        NGUITools.SetActive(UI_Manager._UI_Manager._LockFrame.gameObject, false);
                    }
                }

                // Load completion triggers FadeInUI. This poll repeats on every frame while the
                // panel stays open and the download reports done.
                if(_LoadInfo._RootT.gameObject.activeSelf == true)
                {
                    if(Platform_Manager._Platform_Manager.Platform_IsSaveDownloadEnd () == true)
                    {
                        _LoadInfo.Refresh (CategorySequence.Clear);
                        UI_Manager._UI_Manager.FadeInUI ();
                    }
                }
            }

            /// <summary>
            /// Activates only the inner child named like the pressed button (Save or Load) and
            /// hides the other.
            /// </summary>
            public void OpenInfo(UI_CustomButton button)
            {
                for (int i = 0; i < _InfoT.childCount; i++)
                {
                    NGUITools.SetActive(_InfoT.GetChild(i).gameObject, _InfoT.GetChild(i).name.Equals (button.name));
                }
            }
            public void CloseInfo()
            {
                for (int i = 0; i < _InfoT.childCount; i++)
                {
                    NGUITools.SetActive(_InfoT.GetChild(i).gameObject, false);
                }
            }

            /// <summary>
            /// Returns true only for the close button. Save and Load prepare the platform, open
            /// their sub-panel and reset it to Ready; a sub-panel's Cancel or Back closes the
            /// sub-panels and returns false.
            /// </summary>
            public bool CheckButton(UI_CustomButton button)
            {
                if (button == _CloseB)
                {
                    return true;
                }
                else if (button == _SaveB)
                {
                    Platform_Manager._Platform_Manager.Platform_SaveReady ();
                    this.OpenInfo(button);
                    _SaveInfo.Refresh (CategorySequence.Ready);
                }
                else if (button == _LoadB)
                {
                    Platform_Manager._Platform_Manager.Platform_LoadReady ();
                    this.OpenInfo(button);
                    _LoadInfo.Refresh (CategorySequence.Ready);
                }
                else if(_SaveInfo.CheckButton (button) == true)
                {
                    this.CloseInfo ();
                }
                else if(_LoadInfo.CheckButton (button) == true)
                {
                    this.CloseInfo ();
                }

                return false;
            }
        }

        /// <summary>
        /// Credit panel with only a close button; it reports that press to the caller.
        /// </summary>
        public struct CreditInfo
        {
            public Transform _RootT;
            public UI_CustomButton _CloseB;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Back":
                            _CloseB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            public void Refresh()
            {
            }

            public bool CheckButton(UI_CustomButton button)
            {
                if (button == _CloseB)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// How-to-play panel with a list of category buttons cloned from a hidden template.
        /// Selecting one fills the inner info frame with a variable number of name/description
        /// label pairs, and both lists grow as needed and are never shrunk.
        /// </summary>
        public struct HowToPlayInfo
        {
            // Frame
            public Transform _RootT;
            public UI_CustomButton _CloseB;
            /// <summary>
            /// Clones of the Category template in data order; index i matches entry i of the
            /// how-to-play data.
            /// </summary>
            public List<UI_CustomButton> l_CategoryB;
            /// <summary>
            /// Index into the how-to-play data, or -1 for none. Refresh fills the detail labels
            /// only when it is 0 or more.
            /// </summary>
            public int _SelectCategoryNum;
            public Transform _OriginalT;

            public Transform _InfoT;
            public UI_CustomButton _CloseInfoB;
            /// <summary>
            /// l_NameLM and l_DescriptionLM are parallel: entry i of each comes from the same Name
            /// object and its first child.
            /// </summary>
            public List<Localization_Method> l_NameLM;
            public List<Localization_Method> l_DescriptionLM;

            /// <summary>
            /// Resets the selection to -1, keeps the Category child as a hidden template, then
            /// seeds the label lists from the Name children of the inner InfoFrame. At least one
            /// Name child is needed, because Refresh clones l_NameLM[0].
            /// </summary>
            public void SetUI(Transform rootT)
            {
                _RootT = rootT;
                _SelectCategoryNum = -1;
                l_CategoryB = new List<UI_CustomButton> ();

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Back":
                            _CloseB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Category":
                            _OriginalT = _RootT.GetChild(i);
                            // The template is hidden so that only its active clones appear as
                            // buttons.
                            NGUITools.SetActive (_OriginalT.gameObject, false);
                            break;
                        case "InfoFrame":
                            _InfoT = _RootT.GetChild(i).GetComponent<Transform>();
                            break;
                    }
                }

                l_NameLM = new List<Localization_Method> ();
                l_DescriptionLM = new List<Localization_Method> ();

                for(int i = 0; i < _InfoT.childCount; i++)
                {
                    switch(_InfoT.GetChild(i).name)
                    {
                        case "Back":
                            _CloseInfoB = _InfoT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Name":
                            // The description label is taken from the first child of each Name
                            // object, matching how Refresh reads clones.
                            l_NameLM.Add (_InfoT.GetChild (i).GetComponent<Localization_Method> ());
                            l_DescriptionLM.Add (_InfoT.GetChild (i).GetChild (0).GetComponent<Localization_Method> ());
                            break;
                    }
                }
            }

            /// <summary>
            /// Builds the category buttons when their count differs from the data count, then fills
            /// the detail labels for the selected category when one is selected.
            /// </summary>
            public void Refresh()
            {
                // This comparison lets repeated calls skip rebuilding once the button count
                // matches the data.
                if (l_CategoryB.Count != Load_Manager._Load_Manager._SOHowToPlay_Data.l_Data.Count)
                {
                    for (int i = 0; i < Load_Manager._Load_Manager._SOHowToPlay_Data.l_Data.Count; i++)
                    {
                        // A clone is added only when the list is exactly i long, so existing
                        // buttons are reused and relabelled. For example, with 3 data entries and
                        // 0 buttons, clones are added at i = 0, 1 and 2.
                        if (l_CategoryB.Count == i)
                        {
                            GameObject tempClone = NGUITools.AddChild (_RootT.gameObject, _OriginalT.gameObject);
                            tempClone.transform.localPosition = _OriginalT.localPosition;

                            NGUITools.SetActive (tempClone, true);
                            l_CategoryB.Add (tempClone.GetComponent<UI_CustomButton> ());
                        }

                        l_CategoryB [i].TextChange(Load_Manager._Load_Manager._SOHowToPlay_Data.l_Data[i].l_SortByData[0]._CategoryName, string.Empty);
                        l_CategoryB [i].SetPossibleButton (true);

                        // Each button after the first sits 100 units below the previous one. With
                        // the template at y 0, the three buttons land at 0, -100 and -200.
                        if(i > 0)
                            l_CategoryB[i]._ThisT.localPosition = l_CategoryB [i - 1]._ThisT.localPosition + Vector3.down * 100f;
                    }
                }

                // With no selection nothing more is filled; SetUI leaves it at -1.
                if(_SelectCategoryNum < 0)
                    return;

                // The loop bound is read again on every pass, and the list grows inside the loop.
                // With one seeded pair and tempCount 3, i = 0 adds a pair (count 2) and i = 1 adds
                // another (count 3). At i = 2 no pair is added and the loop ends with three pairs.
                int tempCount = Load_Manager._Load_Manager._SOHowToPlay_Data.l_Data[_SelectCategoryNum].l_SortByData.Count;
                for(int i = 0; i < l_NameLM.Count; i++)
                {
                    // Create Object
                    if (l_NameLM.Count < tempCount)
                    {
                        GameObject tempNameClone = NGUITools.AddChild(this._InfoT.gameObject, l_NameLM[0].gameObject);

                        l_NameLM.Add (tempNameClone.transform.GetComponent<Localization_Method> ());
                        l_DescriptionLM.Add (tempNameClone.transform.GetChild (0).GetComponent<Localization_Method> ());

                        UILabel tempNameLabel = l_NameLM [l_NameLM.Count - 1].GetComponent<UILabel> ();
                        // After the Add, Count - 2 is the previous pair, so each new name label is
                        // anchored to the previous description's left edge and 73 units below its
                        // top. The pairs stack down the page.
                        tempNameLabel.leftAnchor.target = l_DescriptionLM [l_DescriptionLM.Count - 2].transform;
                        tempNameLabel.leftAnchor.absolute = 0;
                        tempNameLabel.leftAnchor.relative = 0f;
                        tempNameLabel.topAnchor.target = l_DescriptionLM [l_DescriptionLM.Count - 2].transform;
                        tempNameLabel.topAnchor.absolute = -73;
                        tempNameLabel.topAnchor.relative = 0f;
                    }

                    // Pairs left over from a larger earlier category are hidden rather than
                    // destroyed, so switching to a smaller category reuses them later.
                    bool isOutBoundary = i >= tempCount;
                    NGUITools.SetActive (l_NameLM [i].gameObject, !isOutBoundary);

                    if(isOutBoundary == true)
                        continue;

                    l_NameLM [i].SetKey(Load_Manager._Load_Manager._SOHowToPlay_Data.l_Data[_SelectCategoryNum].l_SortByData[i]._NameIndex);
                    // The description key string goes through a StringBuilder and back unchanged,
                    // so SetKey receives the same index string stored in the data.
                    StringBuilder tempKey = new StringBuilder (Load_Manager._Load_Manager._SOHowToPlay_Data.l_Data [_SelectCategoryNum].l_SortByData [i]._DescriptionIndex);
                    l_DescriptionLM [i].SetKey (tempKey.ToString ());
                }
            }
            /// <summary>
            /// Uses the same slide as Setting.OpenInfo: the panel root moves left by the info
            /// frame's x so the detail view takes its place.
            /// </summary>
            public void OpenInfo()
            {
                Vector3 tempRootV3 = _RootT.localPosition;
                tempRootV3.x = -_InfoT.localPosition.x;
                _RootT.localPosition = tempRootV3;

                NGUITools.SetActive(_InfoT.gameObject, true);
            }
            public void CloseInfo()
            {
                Vector3 tempRootV3 = _RootT.localPosition;
                tempRootV3.x = 0f;
                _RootT.localPosition = tempRootV3;

                NGUITools.SetActive(_InfoT.gameObject, false);
                // Closing sets the selection to 0, not -1, so a Refresh after this fills the
                // labels for the first category.
                _SelectCategoryNum = 0;
            }

            /// <summary>
            /// Returns true only for the outer close button. The detail close button and the
            /// category buttons are handled here and return false, so the parent keeps the panel
            /// open.
            /// </summary>
            public bool CheckButton(UI_CustomButton button)
            {
                if (button == _CloseB)
                {
                    return true;
                }
                else if(button == _CloseInfoB)
                {
                    this.CloseInfo ();
                    this.Refresh ();
                    return false;
                }
                else
                {
                    // A linear search maps the pressed button to its category index, which then
                    // drives OpenInfo and Refresh.
                    for (int i = 0; i < l_CategoryB.Count; i++)
                    {
                        if (button == l_CategoryB [i])
                        {
                            this._SelectCategoryNum = i;
                            this.OpenInfo();
                            this.Refresh ();
                            return false;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Coupon entry panel: a text input, a placeholder object shown while the input is empty, a
        /// check button and a localized result line.
        /// </summary>
        public struct CouponInfo
        {
            public Transform _RootT;
            public UI_CustomButton _CloseB;
            public Localization_Method _ResultLM;
            public GameObject _EventInputNullG;
            public UIInput _CouponI;
            public UI_CustomButton _CheckB;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Back":
                            _CloseB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Result":
                            _ResultLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "EventInputNull":
                            _EventInputNullG = _RootT.GetChild(i).gameObject;
                            break;
                        case "EventInput":
                            _CouponI = _RootT.GetChild(i).GetComponent<UIInput>();
                            break;
                        case "Check":
                            _CheckB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }
            /// <summary>
            /// Null resets the panel. Otherwise the result line is shown and the switch picks its
            /// color and text key from the result code name.
            /// </summary>
            public void Refresh(GameCode_Data gameCode_Data)
            {
                if(gameCode_Data == null)
                {
                    NGUITools.SetActive (_ResultLM.gameObject, false);
                    _ResultLM.SetKey (string.Empty);
                    _CouponI.value = string.Empty;
                    return;
                }

                NGUITools.SetActive (_ResultLM.gameObject, true);

                // Only the four listed code names give the failure color and their own keys. Any
                // other name takes the default branch.
                switch (gameCode_Data._CodeName)
                {
                    default:
                        _ResultLM.SetColor (new Color (67f / 255f, 241f / 255f, 252f / 255));
                        // The success key takes the reward orders string as an argument, so the
                        // shown text includes the granted rewards.
                        _ResultLM.SetKey ("UI_SETUP_COUPON_TEXT_04", gameCode_Data._RewardOrders.ToString());
                        break;
                    case "NoneConnect":
                        _ResultLM.SetColor (new Color (253f / 255f, 84f / 255, 84f / 255));
                        _ResultLM.SetKey ("UI_SETUP_COUPON_TEXT_05");
                        break;
                    case "Wrong":
                        _ResultLM.SetColor (new Color (253f / 255f, 84f / 255, 84f / 255));
                        _ResultLM.SetKey ("UI_SETUP_COUPON_TEXT_06");
                        break;
                    case "TimeOver":
                        _ResultLM.SetColor (new Color (253f / 255f, 84f / 255, 84f / 255));
                        _ResultLM.SetKey ("UI_SETUP_COUPON_TEXT_07");
                        break;
                    case "Used":
                        _ResultLM.SetColor (new Color (253f / 255f, 84f / 255, 84f / 255));
                        _ResultLM.SetKey ("UI_SETUP_COUPON_TEXT_08");
                        break;
                }

            }
            /// <summary>
            /// Polled every frame. It compares before setting, so SetActive is called only when the
            /// input switches between empty and non-empty.
            /// </summary>
            public void UpdateUI()
            {
                bool _isNullInput = _CouponI.value.Equals (string.Empty);

                if (_EventInputNullG.activeSelf != _isNullInput)
                {
                    _EventInputNullG.SetActive (_isNullInput);
                }
            }
            /// <summary>
            /// Close reports true to the caller. The check button validates the typed code and
            /// shows the result in place, returning false so the panel stays open.
            /// </summary>
            public bool CheckButton(UI_CustomButton button)
            {
                if (button == _CloseB)
                {
                    return true;
                }
                else if (button == _CheckB)
                {
                    // The current input value goes unchanged to CheckCoupon, and the returned
                    // data, possibly null, drives Refresh.
                    Refresh (Load_Manager._Load_Manager._LocalGame_Data._GameCodeContainer.CheckCoupon (this._CouponI.value));
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Language picker with a fixed set of four language buttons and a close button.
        /// </summary>
        public struct LanguageInfo
        {
            public Transform _RootT;
            public UI_CustomButton _CloseB;
            public UI_CustomButton _KoreanB;
            public UI_CustomButton _EnglishB;
            public UI_CustomButton _RussianB;
            public UI_CustomButton _GermanB;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Back":
                            _CloseB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Korean":
                            _KoreanB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "English":
                            _EnglishB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Russian":
                            _RussianB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "German":
                            _GermanB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Marks the button whose language equals the stored option as selected and the other
            /// three as not, so at most one appears selected.
            /// </summary>
            public void Refresh()
            {
                _KoreanB.InitButton (Option_Manager._Option_Manager._Option_Data._Language == SystemLanguage.Korean);
                _EnglishB.InitButton (Option_Manager._Option_Manager._Option_Data._Language == SystemLanguage.English);
                _RussianB.InitButton (Option_Manager._Option_Manager._Option_Data._Language == SystemLanguage.Russian);
                _GermanB.InitButton (Option_Manager._Option_Manager._Option_Data._Language == SystemLanguage.German);
            }

            /// <summary>
            /// A language button stores that language through Option_Manager and then re-marks the
            /// buttons. Only the close button returns true.
            /// </summary>
            public bool CheckButton(UI_CustomButton button)
            {
                // Check Button
                if (button == _CloseB)
                {
                    return true;
                }
                else if (button == _KoreanB)
                {
                    Option_Manager._Option_Manager.Language (SystemLanguage.Korean);
                    this.Refresh ();
                }
                else if (button == _EnglishB)
                {
                    Option_Manager._Option_Manager.Language (SystemLanguage.English);
                    this.Refresh ();
                }
                else if (button == _RussianB)
                {
                    Option_Manager._Option_Manager.Language (SystemLanguage.Russian);
                    this.Refresh ();
                }
                else if (button == _GermanB)
                {
                    Option_Manager._Option_Manager.Language (SystemLanguage.German);
                    this.Refresh ();
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Held by value as a field, so calls such as _Setting.CheckButton mutate this stored copy,
    /// including its nested info structs.
    /// </summary>
    public UI_Setting.Setting _Setting;

    /// <summary>
    /// Requires children named ButtonFrame and InfoFrame under rootT. The Setting struct is built
    /// only if InfoFrame has a child named Setting.
    /// </summary>
    public UI_Setting (Transform rootT)
    {
        this._ThisT = rootT;

        _ButtonFrameT = _ThisT.FindChild ("ButtonFrame");
        _InfoFrameT = _ThisT.FindChild ("InfoFrame");

        // Matches category pages by name; Setting is the only page handled.
        for(int i = 0; i < _InfoFrameT.childCount; i++)
        {
            switch(_InfoFrameT.GetChild(i).name)
            {
                case "Setting":
                    _Setting = new UI_Setting.Setting ();
                    _Setting.SetUI (_InfoFrameT.GetChild (i));
                    break;
            }
        }

    }

    /// <summary>
    /// The name must match a child of ButtonFrame, because the lookup result is used without a null
    /// check. The button is then activated and switched to that category before SetFrame.
    /// </summary>
    public void InitFrame(string name)
    {
        UI_CustomButton tempButton = _ButtonFrameT.FindChild (name).GetComponent<UI_CustomButton> ();
        tempButton.Active ();
        tempButton.CategoryButtonChange ();
        tempButton.CategoryInfoChange (_InfoFrameT);
        SetFrame (name);
    }
    /// <summary>
    /// Setting selects its category, slides any open info panel back, and resyncs the toggles.
    /// Other names change nothing.
    /// </summary>
    public void SetFrame(string name)
    {
        switch(name)
        {
            case "Setting":
                _NowSelectedCartegory = CategoryName.Setting;
                _Setting.CloseInfo ();
                _Setting.Refresh ();
                break;
        }
    }

    /// <summary>
    /// Per-frame poll for the Setting page: it pushes slider changes, watches cloud-save progress
    /// and updates the coupon placeholder.
    /// </summary>
    public void Update()
    {
        if(_NowSelectedCartegory == CategoryName.Setting)
        {
            _Setting.BGMVolume ();
            _Setting.SEVolume ();
            _Setting._CloudSaveInfo.Refresh ();
            _Setting._CouponInfo.UpdateUI ();
        }
    }
    /// <summary>
    /// Single entry point for button presses on this screen; all routing happens in
    /// Setting.CheckButton.
    /// </summary>
    public void SettingButton(UI_CustomButton button)
    {
        _Setting.CheckButton (button);
    }
}
