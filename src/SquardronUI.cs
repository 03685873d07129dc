/*
 * Builds and drives a sliding squadron panel in Unity with NGUI widgets. SetUI walks the children
 * of a root transform by name and binds each nested panel struct: pilot info, ace promotion, pilot
 * log, skill info, six skill slots and six squadron slots. The button handlers only change shared
 * selection state in _SelectedPlaneNum, _SelectedSkillNum, _MainOpenRootT and _PopupOpenRootT.
 * Refresh then reads that state and the HistoricalMode_Manager singleton's plane data and pushes
 * both to every nested panel. Each panel activates itself only when its own root equals the root
 * it is handed. SetUI must run before any other call, and -1 in a selection field means nothing is
 * selected.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Being a struct, every copy carries its own selection state, so handlers and Refresh must all be
/// called on the same stored instance for a button press to show up on screen.
/// </summary>
public struct SquardronUI{
    public Transform _RootT;
    public TweenPosition _SquardronTP;
    /// <summary>
    /// True while the panel is slid out; Refresh updates the squadron slots only in that state.
    /// </summary>
    public bool _IsOpen;

    /// <summary>
    /// Root of whichever of PilotInfo, AcePromotion or PilotLog should be visible; null shows none
    /// of them.
    /// </summary>
    public Transform _MainOpenRootT;
    /// <summary>
    /// When not null this overrides _MainOpenRootT in Refresh; the skill handlers set it to the
    /// SkillInfo root.
    /// </summary>
    public Transform _PopupOpenRootT;

    public PilotInfoUI _PilotInfo;
    public AcePromotionUI _AcePromotion;
    public PilotLogUI _PilotLog;

    public SkillInfoUI _SkillInfo;
    /// <summary>
    /// Index into a_SkillSlot and the selected plane's skill lists, or -1 for no skill.
    /// </summary>
    public int _SelectedSkillNum;
    public SkillSlotUI[] a_SkillSlot;

    /// <summary>
    /// Index shared by a_SquardronSlot, l_PlaneSlot and l_LegionList[1].l_Data, or -1 for no plane.
    /// </summary>
    public int _SelectedPlaneNum;
    public SquardronSlotUI[] a_SquardronSlot;

    /// <summary>
    /// Binds panels by exact child name. Children with other names are ignored, and a panel whose
    /// child is missing keeps its default value.
    /// </summary>
    public void SetUI(Transform rootT){
        _RootT = rootT;

        _SquardronTP = rootT.GetComponent<TweenPosition>();
        // Starts the slide tween toward its start pose, which matches the closed state set on the
        // next line.
        _SquardronTP.PlayReverse();

        _IsOpen = false;

        // Created before the loop so _SkillInfo holds a value even without a "SkillInfo" child; it
        // is replaced if one is found.
        _SkillInfo = new SkillInfoUI();
        _MainOpenRootT = null;

        for(int i = 0 ; i < rootT.childCount ; i++){
            switch(rootT.GetChild(i).name){
                case "PilotInfo" :  _PilotInfo = new PilotInfoUI();
                                    _PilotInfo.SetUI(rootT.GetChild(i)); break;

                case "AcePromotion":_AcePromotion = new AcePromotionUI();
                                    _AcePromotion.SetUI(rootT.GetChild(i)); break;

                case "PilotLog":    _PilotLog = new PilotLogUI();
                                    _PilotLog.SetUI(rootT.GetChild(i)); break;

                case "SkillInfo":   _SkillInfo = new SkillInfoUI();
                                    _SkillInfo.SetUI(rootT.GetChild(i)); break;

                // Because SkillSlotUI is a struct, the new array already holds six default
                // elements, and calling SetUI on an array element changes that element in place.
                // FindChild looks for a direct child named "Skill00" through "Skill05".
                case "SkillSlot":   _SelectedSkillNum = -1;
                                    a_SkillSlot = new SkillSlotUI[6];
                                    a_SkillSlot[0].SetUI(rootT.GetChild(i).FindChild("Skill00"));
                                    a_SkillSlot[1].SetUI(rootT.GetChild(i).FindChild("Skill01"));
                                    a_SkillSlot[2].SetUI(rootT.GetChild(i).FindChild("Skill02"));
                                    a_SkillSlot[3].SetUI(rootT.GetChild(i).FindChild("Skill03"));
                                    a_SkillSlot[4].SetUI(rootT.GetChild(i).FindChild("Skill04"));
                                    a_SkillSlot[5].SetUI(rootT.GetChild(i).FindChild("Skill05")); break;
                
                // Slot i here is the button for plane index i, which SquardronCheckButton and
                // Refresh rely on.
                case "SquardronSlot" :  _SelectedPlaneNum = -1;
                                        a_SquardronSlot = new SquardronSlotUI[6];
                                        a_SquardronSlot[0].SetUI(rootT.GetChild(i).FindChild("Slot00"));
                                        a_SquardronSlot[1].SetUI(rootT.GetChild(i).FindChild("Slot01"));
                                        a_SquardronSlot[2].SetUI(rootT.GetChild(i).FindChild("Slot02"));
                                        a_SquardronSlot[3].SetUI(rootT.GetChild(i).FindChild("Slot03"));
                                        a_SquardronSlot[4].SetUI(rootT.GetChild(i).FindChild("Slot04"));
                                        a_SquardronSlot[5].SetUI(rootT.GetChild(i).FindChild("Slot05")); break;
            }
        }
    }

    /// <summary>
    /// Turns the selection fields into visible state. The handlers only set fields, so nothing they
    /// change appears until this runs.
    /// </summary>
    public void Refresh(){
        #region Retire Plane Control
        // If the selected plane has retired, its slot is deselected and the camera moves to a
        // neighbouring plane; the check on -1 comes first so the list is never indexed with -1.
        if(_SelectedPlaneNum != -1 && HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_SelectedPlaneNum].IsRetire()){
            a_SquardronSlot[_SelectedPlaneNum]._StatusB.Deactive();
            // Next index, wrapping to 0 past the end: with six slots, selected 2 gives 3, and
            // selected 5 gives 0.
            int tempTargetID = _SelectedPlaneNum + 1 < a_SkillSlot.Length ? _SelectedPlaneNum + 1 : ((0));
            // l_LegionList[1].l_Data is indexed with the same plane index as l_PlaneSlot, and
            // _ThisT is the transform handed to the camera.
            Camera_Manager._Camera_Manager.CamModeControl(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[((1))].l_Data[tempTargetID]._ThisT);
            #region Clear Variable
            // Clearing both roots means Refresh below deactivates every info panel in this same
            // call.
            _SelectedPlaneNum = -1;
            _SelectedSkillNum = -1;

            _MainOpenRootT = null;
            _PopupOpenRootT = null;
            #endregion
        }
        #endregion
        #region Squirdron UI Control
        // The popup wins over the main panel. For example, with main set to the PilotInfo root and
        // popup set to the SkillInfo root, only SkillInfo is shown, because PilotInfo's root no
        // longer matches.
        Transform tempRootT = _MainOpenRootT;
        if(_PopupOpenRootT != null){
            tempRootT = _PopupOpenRootT;
        }

        // Every panel gets the same target root and switches itself on or off by comparing it with
        // its own _RootT.
        _PilotInfo.Refresh(_SelectedPlaneNum, tempRootT); 
        _AcePromotion.Refresh(_SelectedPlaneNum, tempRootT); 
        _PilotLog.Refresh(_SelectedPlaneNum, tempRootT); 
        _SkillInfo.Refresh(_SelectedPlaneNum, _SelectedSkillNum, tempRootT);
        #endregion
        #region Skill Control
        // The skill slots' shared container is the parent of the first slot's root, and it is
        // hidden while no plane is selected.
        if(_SelectedPlaneNum < 0){
            NGUITools.SetActive(a_SkillSlot[((0))]._RootT.parent.gameObject, ((false)));
        }else{
            NGUITools.SetActive(a_SkillSlot[((0))]._RootT.parent.gameObject, ((true)));
            // Slot i is given skill index i, so the six slots show the selected plane's skills 0
            // to 5 in order.
            for(int i = 0 ; i < a_SkillSlot.Length ; i++){
                a_SkillSlot[i].Refresh(_SelectedPlaneNum, i);
            }
        }
        #endregion
        #region Squardron Control
        // While closed, the squadron slots keep whatever they last showed.
        if(_IsOpen == (true)){
            for(int i = 0 ; i < a_SquardronSlot.Length ; i++){
                a_SquardronSlot[i].Refresh(i);
            }
        }
        #endregion
    }

    #region Slide Control
    /// <summary>
    /// Toggles the slide. Opening clears every slot highlight; closing also drops all selection.
    /// </summary>
    public void SlideControl(){
        _IsOpen = !_IsOpen;

        if(_IsOpen){
            _SquardronTP.PlayForward();

            // Every status button is deactivated on open, so no slot looks selected while
            // _SelectedPlaneNum is -1.
            for(int i = 0 ; i < a_SquardronSlot.Length ; i++){
                #region Status Button Deactive
                a_SquardronSlot[i]._StatusB.Deactive();
                #endregion
            }
        }else{
            // The highlight must be cleared before the index is reset, because after that the slot
            // can no longer be found.
            if(_SelectedPlaneNum != -1){
                a_SquardronSlot[_SelectedPlaneNum]._StatusB.Deactive();
            }

            #region Clear Variable
            _SelectedPlaneNum = -1;
            _SelectedSkillNum = -1;

            _MainOpenRootT = null;
            _PopupOpenRootT = null;
            #endregion

            // Slides any minimised info panels back to their full position so they open
            // unminimised next time.
            _PilotInfo.ResetMinimalize();
            _PilotLog.ResetMinimalize();

            _SquardronTP.PlayReverse();
        }
    }
    #endregion
    #region Squardron Control
    /// <summary>
    /// Pressing the already selected slot deselects it. Otherwise the first slot that matches the
    /// button and is not retired becomes the selection.
    /// </summary>
    public void SquardronCheckButton(UI_CustomButton button){
        // The && short-circuit keeps a_SquardronSlot from being indexed with -1 when nothing is
        // selected.
        if(_SelectedPlaneNum != -1 && a_SquardronSlot[_SelectedPlaneNum].CheckButton(button)){
            #region Clear Variable
            a_SquardronSlot[_SelectedPlaneNum]._StatusB.Deactive();
            _SelectedPlaneNum = -1;
            _SelectedSkillNum = -1;

            _MainOpenRootT = null;
            _PopupOpenRootT = null;
            #endregion

            _PilotInfo.ResetMinimalize();
            _PilotLog.ResetMinimalize();
            #region Return
            return;
            #endregion
        }else{
            for(int i = 0 ; i < a_SquardronSlot.Length ; i++){
                if(a_SquardronSlot[i].CheckButton(button)){
                    // A retired plane's slot cannot be selected; the loop moves on and the
                    // selection stays as it was.
                    if(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i].IsRetire()){
                        continue;
                    }

                    // LevelCheck runs on the plane before it becomes selected, and so before the
                    // next Refresh reads its level.
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i].LevelCheck();

                    _SelectedPlaneNum = i;
                    // A new plane always starts with skill 0 selected.
                    _SelectedSkillNum = 0;
                    Camera_Manager._Camera_Manager.CamModeControl(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_SelectedPlaneNum]._ThisT);

                    // Switching planes keeps PilotInfo or PilotLog open if one of them already is;
                    // from null or from AcePromotion it falls back to PilotInfo.
                    if(_MainOpenRootT == _PilotInfo._RootT || _MainOpenRootT == _PilotLog._RootT){

                    }else{
                        _MainOpenRootT = _PilotInfo._RootT;
                    }

                    // Any skill popup belonging to the previous plane is closed.
                    _PopupOpenRootT = null;
                    break;
                }else{
                    continue;
                }
            }
        }
    }
    #endregion
    #region Pilot Info Control
    /// <summary>
    /// Toggles PilotInfo between full and minimised position.
    /// </summary>
    public void PilotInfoSizeButton(){
        _PilotInfo.Minimalize();
    }
    #endregion
    #region Ace Promotion Control
    /// <summary>
    /// Toggles by the panel's current active state, which the last Refresh set. If AcePromotion is
    /// showing, PilotInfo comes back; otherwise AcePromotion opens.
    /// </summary>
    public void AcePromotionButton(){
        if(_AcePromotion._RootT.gameObject.activeSelf == (true)){
            _MainOpenRootT = _PilotInfo._RootT;
        }else{
            _MainOpenRootT = _AcePromotion._RootT;
        }
    }

    /// <summary>
    /// Needs a selected plane (_SelectedPlaneNum &gt;= 0). After promoting, the view returns to
    /// PilotInfo.
    /// </summary>
    public void Promotion(){
        HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_SelectedPlaneNum].AcePromotion();
        _MainOpenRootT = _PilotInfo._RootT;
    }
    #endregion
    #region Pilot Log Control
    /// <summary>
    /// Same toggle as the ace promotion button, switching between PilotLog and PilotInfo.
    /// </summary>
    public void PilotLogButton(){
        if(_PilotLog._RootT.gameObject.activeSelf == (true)){
            _MainOpenRootT = _PilotInfo._RootT;
        }else{
            _MainOpenRootT = _PilotLog._RootT;
        }
    }
    #region Pilot Log Size Button
    public void PilotLogSizeButton(){
        _PilotLog.Minimalize();
    }
    #endregion
    #endregion
    #region Skill Control
    /// <summary>
    /// The first skill slot whose button matches becomes the selected skill, and the SkillInfo
    /// popup opens for it; if none matches, nothing changes.
    /// </summary>
    public void SkillInfoCheckButton(UI_CustomButton button){
        for(int i = 0 ; i < a_SkillSlot.Length ; i++){
            if(a_SkillSlot[i].CheckButton(button)){
                _SelectedSkillNum = i;
                _PopupOpenRootT = _SkillInfo._RootT;
                return;
            }else{
                continue;
            }
        }
    }

    /// <summary>
    /// Needs a selected plane. A learned skill is used straight away; an unlearned one opens its
    /// info popup instead.
    /// </summary>
    public void SkillUseCheckButton(UI_CustomButton button){
        for(int i = 0 ; i < a_SkillSlot.Length ; i++){
            if(a_SkillSlot[i].CheckButton(button)){
                if(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_SelectedPlaneNum].l_SkillGet[i] == (true)){
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_SelectedPlaneNum].SkillUse(i);
                }else{
                    _SelectedSkillNum = i;
                    _PopupOpenRootT = _SkillInfo._RootT;
                }

                return;
            }else{
                continue;
            }
        }
    }

    /// <summary>
    /// Clearing the popup lets Refresh fall back to _MainOpenRootT, and -1 makes SkillInfo hide
    /// itself.
    /// </summary>
    public void SkillInfoClose(){
        _SelectedSkillNum = -1;
        _PopupOpenRootT = null;
    }

    /// <summary>
    /// Uses both selection indices, so a plane and a skill must both be selected.
    /// </summary>
    public void SkillLearn(){
        HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_SelectedPlaneNum].SkillLearn(_SelectedSkillNum);
    }
    #endregion

    /// <summary>
    /// Full pilot card for the selected plane. Static parts are loaded only when the plane changes;
    /// level, exp and stats are refreshed on every call.
    /// </summary>
    public struct PilotInfoUI{
        public Transform _RootT;
        /// <summary>
        /// Plane whose flag, icon and name are currently shown; -1 forces a reload on the next
        /// valid plane.
        /// </summary>
        public int _PlaneNum;

        public UISprite _FlagS;
        public UILabel _KillCountL;
        public UISprite _IconS;
        public UISprite _HighlightS;
        public UILabel _LevelL;
        public UISlider _ExpSlider;
        public UILabel _NameL;
        public UILabel _NeedKillCountL;
        public UILabel _DpsL;
        public UILabel _TurnL;
        public UILabel _SpeedL;
        public UI_CustomButton _AcePromotionB;

        /// <summary>
        /// True while the card is slid to its minimised position; only Minimalize flips it.
        /// </summary>
        public bool _IsMinimalize;
        public MinimalUI _Minimal;

        public void SetUI(Transform rootT){
            _RootT = rootT;
            _PlaneNum = -1;

            for(int i = 0 ; i < rootT.childCount ; i++){
                switch(rootT.GetChild(i).name){
                    case "Flag":
                        _FlagS = rootT.GetChild(i).GetComponent<UISprite>();
                        break;

                    case "KillCount":
                        _KillCountL = rootT.GetChild(i).GetComponent<UILabel>();
                        break;

                    case "Icon":
                        _IconS = rootT.GetChild(i).GetComponent<UISprite>();
                        // The level-coloured highlight is the first child of the Icon node.
                        _HighlightS = rootT.GetChild(i).GetChild(0).GetComponent<UISprite>();
                        break;

                    case "Level":
                        _LevelL = rootT.GetChild(i).GetComponent<UILabel>();
                        break;

                    case "Exp":
                        // The slider component sits on the "Foreground" child, not on the Exp node
                        // itself.
                        _ExpSlider = rootT.GetChild(i).FindChild("Foreground").GetComponent<UISlider>();
                        break;

                    case "Name":
                        _NameL = rootT.GetChild(i).GetComponent<UILabel>();
                        break;

                    case "NeedKillCount":
                        // These stat nodes hold their value label in their first child.
                        _NeedKillCountL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;

                    case "Dps":
                        _DpsL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;

                    case "Turn":
                        _TurnL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;

                    case "Speed":
                        _SpeedL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;

                    case "AcePromotion":
                        _AcePromotionB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;

                    case "Minimal":
                        _Minimal = new MinimalUI();
                        _Minimal.SetUI(rootT.GetChild(i));
                        break;
                }
            }

            // Every card starts unminimised after binding.
            _IsMinimalize = false;
        }

        public void Refresh(int planeNum, Transform refreshT){
            #region Activing Control
            // Calls SetActive only when the wanted state differs from the current one, so it is
            // not called again on every refresh.
            bool tempActive = _RootT == refreshT;
            if(tempActive != _RootT.gameObject.activeSelf){
                NGUITools.SetActive(_RootT.gameObject, tempActive);
            }
            #endregion
            #region No Management Plane
            // Storing the negative value means the next valid plane counts as changed and reloads
            // its static info.
            if(planeNum < 0){
                _PlaneNum = planeNum;
                #region Return
                return;
                #endregion
            }
            #endregion
            #region First Plane Infomation
            // Flag, icon and name are fixed for a plane, so they are set only when the selected
            // plane changes.
            if(planeNum != _PlaneNum){
                _PlaneNum = planeNum;

                _FlagS.spriteName = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._PilotNation;

                // _PilotIconNum indexes the icon atlas's sprite list, and that sprite's name is
                // applied.
                _IconS.spriteName = _IconS.atlas.spriteList[HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._PilotIconNum].name;
                _IconS.MakePixelPerfect();
                // MakePixelPerfect first gives the native size, then the scale makes the shown
                // height 212 units; a 106-unit-tall sprite gets a scale of 2.
                _IconS.transform.localScale = 212f / _IconS.localSize.y * Vector3.one;

                _NameL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._PilotName;
            }
            #endregion
            #region Refresh
            // Highlight colour is chosen by _Level from 0 to 4; any other level keeps the previous
            // colour.
            switch(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._Level){
                case 0 :    _HighlightS.color = new Color(233f/255, 234f/255, 236f/255);
                            break;

                case 1 :    _HighlightS.color = new Color(209f/255, 63f/255, 74f/255);
                            break;

                case 2 :    _HighlightS.color = new Color(227f/255, 167f/255, 17f/255);
                            break;

                case 3 :    _HighlightS.color = new Color(13f/255, 205f/255, 192f/255);
                            break;

                case 4 :    _HighlightS.color = new Color(34f/255, 159f/255, 231f/255);
                            break;
            }

            // Adding "" turns the integer kill count into label text.
            _KillCountL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._KillCount + "";
            
            _LevelL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].Level();
            _ExpSlider.value = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].Exp();
            _NeedKillCountL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].NeedKillCount();
            _DpsL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].Dps();
            _TurnL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].Turn();
            _SpeedL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].Speed();

            // The ace promotion button is shown only when IsActiveAcePromotion for this plane is
            // not true.
            _AcePromotionB.SetActiveGameObject(HistoricalMode_Manager._HistoricalMode_Manager.IsActiveAcePromotion(_PlaneNum) != (true));

            // The minimised strip copies the level, name and exp values that were just written to
            // the full card.
            _Minimal.Refresh(_LevelL.text, _NameL.text, _ExpSlider.value);
            #endregion
        }

        /// <summary>
        /// Only undoes a minimised state; a full-size card is left alone.
        /// </summary>
        public void ResetMinimalize(){
            if(_IsMinimalize != (true)){
                return;
            }

            Minimalize();
        }

        /// <summary>
        /// Minimising moves the root left by the Minimal child's local x, so the strip ends up
        /// where the root's origin was. With Minimal at x = 300, the root moves to -300. Restoring
        /// sets x to 0 rather than to any earlier value.
        /// </summary>
        public void Minimalize(){
            _IsMinimalize = !_IsMinimalize;

            Vector3 minimalizeV = _RootT.localPosition;

            if(_IsMinimalize == (true)){
                minimalizeV.x = -_Minimal._RootT.localPosition.x;
            }else{
                minimalizeV.x = 0;
            }

            _RootT.localPosition = minimalizeV;
        }

        /// <summary>
        /// Compact strip shown while the pilot card is minimised, with level, name and exp only.
        /// </summary>
        public struct MinimalUI{
            public Transform _RootT;

            public UILabel _LevelL;
            public UILabel _NameL;
            public UISlider _ExpSlider;

            public void SetUI(Transform rootT){
                _RootT = rootT;

                for(int i = 0 ; i < rootT.childCount ; i++){
                    switch(rootT.GetChild(i).name){
                        case "Level":       _LevelL = rootT.GetChild(i).GetComponent<UILabel>();
                                            break;

                        case "Name":        _NameL = rootT.GetChild(i).GetComponent<UILabel>();
                                            break;

                        case "Exp":         _ExpSlider = rootT.GetChild(i).FindChild("Foreground").GetComponent<UISlider>();
                                            break;
                    }
                }
            }

            public void Refresh(string level, string name, float value){
                _LevelL.text = level;
                _NameL.text = name;

                Vector3 levelV = _LevelL.transform.localPosition;
                // Centres the level and name pair by putting the level label's x at minus half
                // their combined width; widths of 40 and 120 give x = -80.
                levelV.x = (_LevelL.width + _NameL.width) * -0.5f;
                _LevelL.transform.localPosition = levelV;

                _ExpSlider.value = value;
            }
        }
    }

    /// <summary>
    /// Promotion panel for the selected plane: pilot name, a condition label, and a promote button
    /// that is enabled only at level 3 or above.
    /// </summary>
    public struct AcePromotionUI{
        public Transform _RootT;
        public int _PlaneNum;

        public UILabel _NameL;
        public UILabel _ConditionL;
        public UI_CustomButton _PromotionB;

        public void SetUI(Transform rootT){
            _RootT = rootT;
            _PlaneNum = -1;

            for(int i = 0 ; i < rootT.childCount ; i++){
                switch(rootT.GetChild(i).name){
                    case "Name":        _NameL = rootT.GetChild(i).GetComponent<UILabel>();
                                        break;

                    case "Condition":   _ConditionL = rootT.GetChild(i).GetComponent<UILabel>();
                                        break;

                    case "Promotion":   _PromotionB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                                        break;
                }
            }
        }

        public void Refresh(int planeNum, Transform refreshT){
            #region Activing Control
            bool tempActive = _RootT == refreshT;
            if(tempActive != _RootT.gameObject.activeSelf){
                NGUITools.SetActive(_RootT.gameObject, tempActive);
            }
            #endregion
            #region No Management Plane
            if(planeNum < 0){
                _PlaneNum = planeNum;
                #region Return
                return;
                #endregion
            }
            #endregion
            #region First Plane Infomation
            // The name is reloaded only when the plane changes; the level check below runs every
            // time.
            if(planeNum != _PlaneNum){
                _PlaneNum = planeNum;
                _NameL.text = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._PilotName;
            }
            #endregion
            #region Refresh
            int tempLevel = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._Level;

            // Below level 3 the condition is greyed and the button cannot be used; from level 3 up
            // it is enabled.
            if(tempLevel < ((3))){
                _ConditionL.color = new Color(142f/255, 142f/255, 142f/255);
                _PromotionB.SetPossibleButton(false);
            }else{
                _ConditionL.color = new Color(233f/255, 234f/255, 236f/255);
                _PromotionB.SetPossibleButton(true);
            }
            #endregion
        }
    }

    /// <summary>
    /// Shows up to four log rows for the selected plane and plays a pulse tween when new entries
    /// arrive.
    /// </summary>
    public struct PilotLogUI{
        public Transform _RootT;
        public int _PlaneNum;
        /// <summary>
        /// Last seen add and remove counters from the plane; -1 means not yet seen, so the next
        /// compare counts as a change.
        /// </summary>
        public int _LastLogAddCount;
        public int _LastLogRemoveCount;

        public TweenScale _NewTS;
        public UISprite[] a_TypeS;
        public Localization_Method[] a_StatusLM;
        public Localization_Method[] a_Skill01LM;
        public Localization_Method[] a_Skill02LM;

        public bool _IsMinimalize;
        public MinimalUI _Minimal;

        public void SetUI(Transform rootT){
            _RootT = rootT;
            _PlaneNum = -1;
            _LastLogAddCount = -1;
            _LastLogRemoveCount = -1;

            // Four rows, fixed by these array sizes and the four SkillType children below.
            a_TypeS = new UISprite[((4))];

            a_StatusLM = new Localization_Method[((4))];
            a_Skill01LM = new Localization_Method[((4))];
            a_Skill02LM = new Localization_Method[((4))];

            for(int i = 0 ; i < rootT.childCount ; i++){
                switch(rootT.GetChild(i).name){
                    // Only the first row owns _NewTS, the pulse played when the log grows.
                    case "SkillType01":
                        _NewTS = rootT.GetChild(i).GetComponent<TweenScale>();

                        a_TypeS[((0))] = rootT.GetChild(i).GetComponent<UISprite>();

                        // The status text is on the row's first child, and the two skill texts are
                        // the Skill01 and Skill02 children beneath it.
                        a_StatusLM[((0))] = rootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                        a_Skill01LM[((0))] = rootT.GetChild(i).GetChild(0).FindChild("Skill01").GetComponent<Localization_Method>();
                        a_Skill02LM[((0))] = rootT.GetChild(i).GetChild(0).FindChild("Skill02").GetComponent<Localization_Method>();

                        break;

                    case "SkillType02":
                        a_TypeS[((1))] = rootT.GetChild(i).GetComponent<UISprite>();

                        a_StatusLM[((1))] = rootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                        a_Skill01LM[((1))] = rootT.GetChild(i).GetChild(0).FindChild("Skill01").GetComponent<Localization_Method>();
                        a_Skill02LM[((1))] = rootT.GetChild(i).GetChild(0).FindChild("Skill02").GetComponent<Localization_Method>();

                        break;

                    case "SkillType03":
                        a_TypeS[((2))] = rootT.GetChild(i).GetComponent<UISprite>();

                        a_StatusLM[((2))] = rootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                        a_Skill01LM[((2))] = rootT.GetChild(i).GetChild(0).FindChild("Skill01").GetComponent<Localization_Method>();
                        a_Skill02LM[((2))] = rootT.GetChild(i).GetChild(0).FindChild("Skill02").GetComponent<Localization_Method>();

                        break;

                    case "SkillType04":
                        a_TypeS[((3))] = rootT.GetChild(i).GetComponent<UISprite>();

                        a_StatusLM[((3))] = rootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                        a_Skill01LM[((3))] = rootT.GetChild(i).GetChild(0).FindChild("Skill01").GetComponent<Localization_Method>();
                        a_Skill02LM[((3))] = rootT.GetChild(i).GetChild(0).FindChild("Skill02").GetComponent<Localization_Method>();

                        break;

                    case "Minimal":
                        _Minimal = new MinimalUI();
                        _Minimal.SetUI(rootT.GetChild(i));
                        break;
                }
            }

            _IsMinimalize = false;
        }

        public void Refresh(int planeNum, Transform refreshT){
            #region Activing Control
            bool tempActive = _RootT == refreshT;
            if(tempActive != _RootT.gameObject.activeSelf){
                NGUITools.SetActive(_RootT.gameObject, tempActive);
            }
            #endregion
            #region No Management Plane
            // Resetting the counters makes the first refresh after a new selection count as new
            // entries.
            if(planeNum < 0){
                _PlaneNum = planeNum;
                _LastLogAddCount = -1;
                _LastLogRemoveCount = -1;
                #region Return
                return;
                #endregion
            }
            #endregion
            #region First Plane Infomation
            // A different plane resets the counters as well, so its log is treated as new.
            if(planeNum != _PlaneNum){
                _PlaneNum = planeNum;
                _LastLogAddCount = -1;
                _LastLogRemoveCount = -1;
            }
            #endregion
            int tempCount = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._LogAddCount;

            bool minimalNew = false;
            // A change in _LogAddCount restarts the pulse and tells the minimised strip to pulse
            // too. Right after a reset this fires unless the plane's count is itself -1.
            if(_LastLogAddCount != tempCount){
                _LastLogAddCount = tempCount;

                minimalNew = (true);

                _NewTS.ResetToBeginning();
                _NewTS.PlayForward();
            }

            // The remove counter is only recorded here; nothing on screen depends on it.
            tempCount = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._LogRemoveCount;
            if(_LastLogRemoveCount != tempCount){
                _LastLogRemoveCount = tempCount;

            }

            // Grey is the colour for skills not yet learned, reused below.
            Color tempC = new Color(142f/255, 142f/255, 142f/255);

            // Row i is shown only if i is less than the log count, so a log with two entries shows
            // rows 0 and 1 and hides rows 2 and 3.
            for(int i = 0 ; i < a_TypeS.Length ; i++){
                if(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData.Count == 0){
                    NGUITools.SetActive(a_TypeS[i].gameObject, ((false)));
                }else if(i >= HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData.Count){
                    NGUITools.SetActive(a_TypeS[i].gameObject, ((false)));
                }else{
                    NGUITools.SetActive(a_TypeS[i].gameObject, ((true)));
                    // The row's two skill indices come from the parallel lists l_LogSkillNum01 and
                    // l_LogSkillNum02 at the same position i.
                    List<int> skillNum = new List<int>();
                    skillNum.Add(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogSkillNum01[i]);
                    skillNum.Add(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogSkillNum02[i]);

                    // The row icon's sprite name is the prefix plus the _Type of the first skill;
                    // a type of 2 gives "Icon_Event_Skill_Type02".
                    string tempS = "Icon_Event_Skill_Type0";
                    tempS += HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillData[skillNum[0]]._Type;
                    a_TypeS[i].spriteName = tempS;
                    a_StatusLM[i].SetKey(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData[i]._SituationTextIndex);
                    a_Skill01LM[i].SetKey(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData[i],((0)));

                    // Learned skills are drawn orange, unlearned ones grey.
                    tempC = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillGet[skillNum[0]] ? new Color(255f/255, 156f/255, 0/255) : new Color(142f/255, 142f/255, 142f/255);
                    a_Skill01LM[i].SetColor(tempC);

                    // A second skill index of -1 or below means the entry has no second skill, so
                    // that line is hidden.
                    if(skillNum[1] > -1){
                        NGUITools.SetActive(a_Skill02LM[i].gameObject, ((true)));
                        a_Skill02LM[i].SetKey(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData[i],((1)));

                        tempC = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillGet[skillNum[1]] ? new Color(255f/255, 156f/255, 0/255) : new Color(142f/255, 142f/255, 142f/255);
                        a_Skill02LM[i].SetColor(tempC);
                    }else{
                        NGUITools.SetActive(a_Skill02LM[i].gameObject, ((false)));
                    }
                }
            }

            // An empty log passes null data, which makes the minimised strip hide its row.
            bool tempB = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData.Count == 0;
            // Row 0's sprite name and colours feed the strip; when the data is null the strip
            // returns before using them.
            _Minimal.Refresh(minimalNew, 
                                a_TypeS[((0))].spriteName, 
                                tempB ? null : HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_LogData[((0))], 
                                a_Skill01LM[((0))]._TextColor, a_Skill02LM[((0))]._TextColor);
        }

        /// <summary>
        /// Undoes minimising only; same rule as the pilot card's version.
        /// </summary>
        public void ResetMinimalize(){
            if(_IsMinimalize != (true)){

                return;
            }

            Minimalize();
        }

        /// <summary>
        /// Same slide as the pilot card: minimised moves x to minus Minimal's local x, and restored
        /// sets x back to 0.
        /// </summary>
        public void Minimalize(){
            _IsMinimalize = !_IsMinimalize;

            Vector3 minimalizeV = _RootT.localPosition;

            if(_IsMinimalize == (true)){
                minimalizeV.x = -_Minimal._RootT.localPosition.x;
            }else{
                minimalizeV.x = 0;
            }

            _RootT.localPosition = minimalizeV;
        }

        /// <summary>
        /// Single-row strip shown while the log is minimised, mirroring the log's first row.
        /// </summary>
        public struct MinimalUI{
            public Transform _RootT;
            public TweenScale _NewTS;

            public UISprite _TypeS;
            public Localization_Method _StatusLM;
            public Localization_Method _Skill01LM;
            public Localization_Method _Skill02LM;

            public void SetUI(Transform rootT){
                _RootT = rootT;

                // rootT is reassigned to the "SkillType" child; _RootT keeps the Minimal root,
                // which Minimalize reads for its offset.
                rootT = rootT.FindChild("SkillType");

                _NewTS = rootT.GetComponent<TweenScale>();

                _TypeS = rootT.GetComponent<UISprite>();

                _StatusLM = rootT.GetChild(0).GetComponent<Localization_Method>();
                _Skill01LM = rootT.GetChild(0).FindChild("Skill01").GetComponent<Localization_Method>();
                _Skill02LM = rootT.GetChild(0).FindChild("Skill02").GetComponent<Localization_Method>();
            }

            /// <summary>
            /// With null data, hides the row and returns before using any other argument. Otherwise
            /// it copies the first row's text and colours and pulses when isNew is true.
            /// </summary>
            public void Refresh(bool isNew, string type, HistoricalModeSituation_Data data, Color skillColor01, Color skillColor02){
                if(data == null){
                    NGUITools.SetActive(_TypeS.gameObject, ((false)));
                    #region Return
                    return;
                    #endregion
                }else{
                    NGUITools.SetActive(_TypeS.gameObject, ((true)));
                }

                if(isNew == (true)){
                    _NewTS.ResetToBeginning();
                    _NewTS.PlayForward();
                }
                
                _TypeS.spriteName = type;
                _StatusLM.SetKey(data._SituationTextIndex);
                _Skill01LM.SetKey(data, ((0)));
                _Skill01LM.SetColor(skillColor01);

                // The second skill line appears only when the entry has more than one situation
                // skill text index.
                if(data.l_SituationSkillTextIndex.Count > 1){
                    NGUITools.SetActive(_Skill02LM.gameObject, ((true)));

                    _Skill02LM.SetKey(data, ((1)));
                    _Skill02LM.SetColor(skillColor02);
                }else{
                    NGUITools.SetActive(_Skill02LM.gameObject, ((false)));
                }
            }
        }
    }

    /// <summary>
    /// Popup with details of one skill of the selected plane, including a learn-price button when
    /// the skill is not yet learned.
    /// </summary>
    public struct SkillInfoUI{
        public Transform _RootT;
        public int _PlaneNum;

        public UISprite _IconS;
        public UISprite _TypeS;
        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;
        public UILabel _CoolTimeL;

        public UILabel _LastSkillPointL;
        public UI_CustomButton _PriceB;

        public void SetUI(Transform rootT){
            _RootT = rootT;
            _PlaneNum = -1;

            for(int i = 0 ; i < rootT.childCount ; i++){
                switch(rootT.GetChild(i).name){
                    case "Icon":        _IconS = rootT.GetChild(i).GetComponent<UISprite>();
                                        break;

                    case "Type":        _TypeS = rootT.GetChild(i).GetComponent<UISprite>();
                                        break;

                    case "Name":        _NameLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                                        break;

                    case "Description": _DescriptionLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                                        break;

                    case "CoolTime":    _CoolTimeL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                                        break;

                    case "LastSkillPoint":  _LastSkillPointL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                                            break;

                    case "LearnPrice":  _PriceB = rootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                                        break;
                }
            }
        }

        public void Refresh(int planeNum, int skillNum, Transform refreshT){
            #region Activing Control
            bool tempActive = _RootT == refreshT;
            if(tempActive != _RootT.gameObject.activeSelf){
                NGUITools.SetActive(_RootT.gameObject, tempActive);
            }
            #endregion
            // With no plane or no skill selected the popup is forced off whatever the root check
            // above decided, and _PlaneNum is updated so a later plane counts as a change.
            if(planeNum < 0 || skillNum < 0){
                _PlaneNum = planeNum;
                NGUITools.SetActive(_RootT.gameObject, ((false)));
                #region Return
                return;
                #endregion
            }

            // On a plane change the popup is hidden for this call even if it is the open root. The
            // next Refresh with the same plane turns it back on through the activation check.
            if(_PlaneNum != planeNum){
                _PlaneNum = planeNum;
                NGUITools.SetActive(_RootT.gameObject, ((false)));
            }

            // Skill fields are read straight from planeNum and skillNum, so both must be valid
            // indices at this point.
            _IconS.spriteName = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillData[skillNum]._IconResourceIndex;
            _TypeS.spriteName = "Icon_Event_Skill_Type0" + HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillData[skillNum]._Type;

            _NameLM.SetKey(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillData[skillNum]._NameIndex);
            _DescriptionLM.SetKey(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillData[skillNum]);

            // The cooldown seconds are formatted by SetTimerText from the loaded game data.
            _CoolTimeL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillData[skillNum]._SkillCoolTime);

            // A learned skill hides the whole price row, which is the parent of the price button.
            if(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillGet[skillNum] == (true)){
                NGUITools.SetActive(_PriceB.transform.parent.gameObject, ((false)));
            }else{
                NGUITools.SetActive(_PriceB.transform.parent.gameObject, ((true)));

                // Remaining skill points are shown whenever the skill is still unlearned.
                int lastSkillPoint = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].SkillPointCheck();
                _LastSkillPointL.text = lastSkillPoint + "";

                int tempCost = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[planeNum].l_SkillData[skillNum]._SkillCost;
                // The learn button can be used only with at least one skill point left and when
                // PurchaseCheck accepts the skill's cost.
                _PriceB.SetPossibleButton(lastSkillPoint > 0 && Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeMD.PurchaseCheck(tempCost));
                _PriceB.TextChange("Energy", Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeMD.ConvertText(tempCost));
            }
        }
    }

    /// <summary>
    /// One of six skill buttons under the squadron panel, showing icon, type, a level-up mark, and
    /// cooldown or active-time fills.
    /// </summary>
    public struct SkillSlotUI{
        public Transform _RootT;
        public int _PlaneNum;

        public UISprite _IsLevelUpS;
        public UI_CustomButton _StatusB;
        public UISprite _IconS;
        public UISprite _CoolTimeInnerS;
        public UISprite _CoolTimeOuterS;
        public UISprite _TypeS;

        public void SetUI(Transform rootT){
            _RootT = rootT;
            _PlaneNum = -1;

            for(int i = 0 ; i < rootT.childCount ; i++){
                switch(rootT.GetChild(i).name){
                    case "IsLevelUp":   _IsLevelUpS = rootT.GetChild(i).GetComponent<UISprite>();
                                        break;

                    // The "Icon" child carries the button, the icon sprite, and both cooldown
                    // sprites as named children.
                    case "Icon":    _StatusB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                                    _IconS = rootT.GetChild(i).GetComponent<UISprite>();
                                    _CoolTimeInnerS = rootT.GetChild(i).FindChild("CoolTimeInner").GetComponent<UISprite>();
                                    _CoolTimeOuterS = rootT.GetChild(i).FindChild("CoolTimeOuter").GetComponent<UISprite>();
                                    break;

                    case "Type":        _TypeS = rootT.GetChild(i).GetComponent<UISprite>();
                                        break;
                }
            }
        }

        public void Refresh(int planeNum, int skillNum){
            #region No Management Plane
            // With no plane selected the slot is left unchanged; its container is hidden by the
            // outer Refresh.
            if(planeNum < 0){
                _PlaneNum = planeNum;
                #region Return
                return;
                #endregion
            }
            #endregion
            #region First Plane Infomation
            // Only the index is tracked here; unlike the other panels, nothing is cached, and the
            // icon is reloaded every call.
            if(planeNum != _PlaneNum){
                _PlaneNum = planeNum;
            }
            #endregion
            _IconS.spriteName = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillData[skillNum]._IconResourceIndex;
            _TypeS.spriteName = "Icon_Event_Skill_Type0" + HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillData[skillNum]._Type;

            bool tempB = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillGet[skillNum];
            // For a learned skill the level-up mark is hidden, and an active duration takes
            // priority over cooldown.
            if(tempB == (true)){
                NGUITools.SetActive(_IsLevelUpS.gameObject, ((false)));
                
                float durationRate = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].SkillDurationTime(skillNum);
                // While the skill is running, the inner fill is empty and the outer fill shows the
                // duration rate, for example 0.4.
                if(durationRate > 0){
                    _CoolTimeInnerS.fillAmount = 0;
                    _CoolTimeOuterS.fillAmount = durationRate;
                }else{
                    // Otherwise a positive cooldown rate fills both sprites equally; a rate of 0
                    // or less clears both.
                    float coolTimeRate = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].SkillCoolTime(skillNum);
                    if(coolTimeRate > 0){
                        _CoolTimeInnerS.fillAmount = coolTimeRate;
                        _CoolTimeOuterS.fillAmount = coolTimeRate;
                    }else{
                        _CoolTimeInnerS.fillAmount = 0;
                        _CoolTimeOuterS.fillAmount = 0;
                    }
                }
            }else{
                // For an unlearned skill the level-up mark shows while skill points remain. The
                // inner fill is full and the outer is empty.
                int tempSkillPoint = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].SkillPointCheck();
                NGUITools.SetActive(_IsLevelUpS.gameObject, tempSkillPoint > 0);
                _CoolTimeInnerS.fillAmount = 1;
                _CoolTimeOuterS.fillAmount = 0;
            }

            // Cooldown sprites are scaled against a 90-unit icon width; an icon 45 units wide
            // gives a scale of 0.5, and the outer sprite copies the inner scale.
            _CoolTimeInnerS.transform.localScale = _IconS.localSize.x / 90f * Vector3.one;
            _CoolTimeOuterS.transform.localScale = _CoolTimeInnerS.transform.localScale;

            // The outer sprite is switched off whenever its fill is exactly 0.
            if(_CoolTimeOuterS.fillAmount == 0){
                NGUITools.SetActive(_CoolTimeOuterS.gameObject, ((false)));
            }else{
                NGUITools.SetActive(_CoolTimeOuterS.gameObject, ((true)));
            }
        }

        /// <summary>
        /// Compares object references, so only this slot's own button instance matches.
        /// </summary>
        public bool CheckButton(UI_CustomButton button){
            #region Status Button
            if(button == _StatusB){
                #region Return
                return (true);
                #endregion
            }
            #endregion
            #region Return
            return (false);
            #endregion
        }
    }

    /// <summary>
    /// One of six squadron buttons showing a plane's HP, icon, fire effect, retire timer, ace mark
    /// and level-up mark.
    /// </summary>
    public struct SquardronSlotUI{
        public Transform _RootT;
        public int _PlaneNum;

        public UI_CustomButton _StatusB;
        public UISprite _HPS;
        public UISprite _IconS;
        public TweenColor _FireTC;
        public GameObject _ConditionG;
        public UILabel _ConditionL;
        public GameObject _IsAceG;
        public GameObject _IsLevelUpG;
        public GameObject _LockG;

        public void SetUI(Transform rootT){
            _RootT = rootT;
            _PlaneNum = -1;

            _StatusB = rootT.GetComponent<UI_CustomButton>();

            for(int i = 0 ; i < rootT.childCount ; i++){
                switch(rootT.GetChild(i).name){
                    case "HP":          _HPS = rootT.GetChild(i).GetComponent<UISprite>();
                                        break;

                    case "Icon":        _IconS = rootT.GetChild(i).GetComponent<UISprite>();
                                        break;

                    case "Fire":        _FireTC = rootT.GetChild(i).GetComponent<TweenColor>();
                                        break;

                    case "Condition":   _ConditionG = rootT.GetChild(i).gameObject;
                                        _ConditionL = rootT.GetChild(i).GetComponent<UILabel>();
                                        break;

                    case "IsAce":       _IsAceG = rootT.GetChild(i).gameObject;
                                        break;

                    case "IsLevelUp":   _IsLevelUpG = rootT.GetChild(i).gameObject;
                                        break;

                    case "Lock":        _LockG = rootT.GetChild(i).gameObject;
                                        break;
                }
            }
        }

        /// <summary>
        /// Reads the plane's live status from l_LegionList[1] and its progress from l_PlaneSlot,
        /// both at the same index.
        /// </summary>
        public void Refresh(int planeNum){
            _PlaneNum = planeNum;

            PlaneStatus tempPlaneStatus = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[((1))].l_Data[_PlaneNum]._PlaneStatus;

            // CheckHealth's result is used directly as the HP sprite's fill amount.
            SetHP(tempPlaneStatus.CheckHealth());
            SetIcon();

            SetFire(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[((1))].l_Data[_PlaneNum].FireCheck());
            SetCondition(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._RetireTime);
            SetIsAce(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._IsAce);
            SetIsLevelUp(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._IsLevelUp);
        }

        public void SetHP(float value){
            _HPS.fillAmount = value;
        }

        #region Icon Setting
        /// <summary>
        /// Ace planes use the shared ace icon; other planes take the icon at their own index from
        /// the first level-balance entry.
        /// </summary>
        public void SetIcon(){
            if(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum]._IsAce){
                _IconS.spriteName = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[((0))]._AceIconResource;
            }else{
                _IconS.spriteName = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[((0))].l_PlaneIconResource[_PlaneNum];
            }
        }
        #endregion
        #region Fire Setting
        /// <summary>
        /// The previous active state is read before it changes, so the fire tween restarts only
        /// when fire goes from off to on.
        /// </summary>
        public void SetFire(bool isFire){
            bool isActive = _FireTC.gameObject.activeSelf;

            NGUITools.SetActive(_FireTC.gameObject, (isFire));
            if(isFire == (true) && isActive == (false)){
                _FireTC.ResetToBeginning();
                _FireTC.PlayForward();
            }
        }
        #endregion
        #region Condition Setting
        /// <summary>
        /// The condition label and the lock overlay both show only while the retire timer is above
        /// 0. The label text is updated even while hidden.
        /// </summary>
        public void SetCondition(float retireTimer){
            NGUITools.SetActive(_ConditionG, (retireTimer > 0));
            _ConditionL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(retireTimer);

            NGUITools.SetActive(_LockG, (retireTimer > 0));
        }
        #endregion
        #region Is Ace Mark Setting
        public void SetIsAce(bool isAce){
            NGUITools.SetActive(_IsAceG, (isAce));
        }
        #endregion
        #region Is Level Up Mark Setting
        public void SetIsLevelUp(bool isLevelUp){
            NGUITools.SetActive(_IsLevelUpG, (isLevelUp));
        }
        #endregion

        #region Button Check
        /// <summary>
        /// Compares object references with this slot's root button.
        /// </summary>
        public bool CheckButton(UI_CustomButton button){
            #region Slot Button
            if(button == _StatusB){
                #region Return
                return (true);
                #endregion
            }
            #endregion
            #region Return
            return (false);
            #endregion
        }
        #endregion
    }
}
