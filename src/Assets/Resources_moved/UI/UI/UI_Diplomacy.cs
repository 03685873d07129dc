/*
 * Drives a two-tab diplomacy panel built on NGUI. The battle-front tab shows the nations of one
 * front with their intimacy, plus up to two policy slots. The telegram tab shows up to three
 * telegrams with negative or positive answers, and a summary that commits them. The constructor
 * binds the nested Diplomacy and Telegram structs to children of InfoFrame by name, and InitFrame
 * or SetFrame then picks a tab and refreshes it. Button presses are routed to each struct's
 * CheckButton, which writes to the DiplomacyContainer in Load_Manager's local game data and
 * redraws from it, so the panel keeps little state of its own.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

// 2014.09.15 외교 배틀프론트 UI 완료
[System.Serializable]
public class UI_Diplomacy
{
    //  Class 변수들
    public Transform _ThisT;

    /// <summary>
    /// Parent of the tab buttons; InitFrame looks up a button here under the same name it then
    /// passes to SetFrame.
    /// </summary>
    public Transform _ButtonFrameT;

    /// <summary>
    /// Parent of the tab pages; its children named "Diplomacy" and "Telegram" are bound in the
    /// constructor, and it is handed to the tab button in InitFrame.
    /// </summary>
    public Transform _InfoFrameT;

    /// <summary>
    /// Tab currently shown; it starts as Diplomacy in the constructor and is updated only by
    /// SetFrame.
    /// </summary>
    public CategoryName _NowSelectedCartegory;

    /// <summary>
    /// Both page handlers are structs held in fields, so calls such as _Diplomacy.Refresh() act on
    /// the stored value, and what they change (front index, slot page flags) persists between
    /// clicks.
    /// </summary>
    public Diplomacy _Diplomacy;

    public Telegram _Telegram;


    //	public 함수들
    public UI_Diplomacy(Transform rootT)
    {
        _ThisT = rootT;

        // The hierarchy must have direct children named ButtonFrame and InfoFrame; FindChild gives
        // null otherwise and the loop below would throw on childCount.
        _ButtonFrameT = _ThisT.FindChild("ButtonFrame");

        _InfoFrameT = _ThisT.FindChild("InfoFrame");

        _NowSelectedCartegory = CategoryName.Diplomacy;

        // Pages are matched by exact child name in any order; a page missing from the hierarchy
        // leaves its struct at default, with null references that SetFrame and the CheckButton
        // routes would then dereference.
        for (int i = 0; i < _InfoFrameT.childCount; i++)
        {
            switch (_InfoFrameT.GetChild(i).name)
            {
                case "Diplomacy":
                    _Diplomacy = new Diplomacy();
                    _Diplomacy.SetUI(_InfoFrameT.GetChild(i));
                    break;
                case "Telegram":
                    _Telegram = new Telegram();
                    _Telegram.SetUI(_InfoFrameT.GetChild(i));
                    break;
            }
        }
    }

    //  Class 초기설정 함수들
    public void InitFrame(string name)
    {
        // Requires a direct child of ButtonFrame with exactly this name and a UI_CustomButton
        // component. The button is activated and given InfoFrame through its category methods
        // before SetFrame fills the chosen page.
        UI_CustomButton button = _ButtonFrameT.FindChild(name).GetComponent<UI_CustomButton>();
        button.Active();
        button.CategoryButtonChange();
        button.CategoryInfoChange(_InfoFrameT);

        SetFrame(name);
    }

    public void SetFrame(string name)
    {
        // Names other than "Diplomacy" and "Telegram" fall through without changing the tab or
        // refreshing anything.
        switch (name)
        {
            case "Diplomacy":
                _NowSelectedCartegory = CategoryName.Diplomacy;
                // The container calls run before Refresh, so anything they change in the container
                // is already in place when the page reads it back.
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.NewPolicyPointAlarmCheck();
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.EventEndListClear();
                // The parameterless Refresh jumps to the default front, so returning to this tab
                // does not keep the front that was last browsed.
                _Diplomacy.Refresh();
                break;
            case "Telegram":
                _NowSelectedCartegory = CategoryName.Telegram;
                Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.NewWenigmaAlarmCheck();
                // Passing true lets Telegram.Refresh clear uncommitted telegram choices whenever
                // the tab is opened.
                _Telegram.Refresh(true);
                break;
        }
    }

    public void SemiFrame(string name)
    {

    }

    //	Class 갱신 함수들
    public void BattleFrontLineChange(UI_CustomButton button)
    {
        // Diplomacy.CheckButton tests the arrows first and then the policy slots, so both this
        // method and SelectPolicy accept either kind of button.
        _Diplomacy.CheckButton(button);
    }

    // 2017.06.22 수정
    public void SelectPolicy(UI_CustomButton button)
    {
        // Same routing as BattleFrontLineChange; the struct decides by reference comparison which
        // control was pressed.
        _Diplomacy.CheckButton(button);
    }

    public void SelectWenigma(UI_CustomButton button)
    {
        // Telegram.CheckButton redraws the tab itself when a slot choice or the result button
        // matched.
        _Telegram.CheckButton(button);
    }

    /// <summary>
    /// Battle-front page: one front at a time, with a row for each nation of that front and up to
    /// two policy slots whose unlock state depends on those nations' intimacy.
    /// </summary>
    public struct Diplomacy
    {
        public Transform _RootT;

        /// <summary>
        /// Telegram shortcut on this page; SetWenigmaPush sets its label, tint and visibility on
        /// every Refresh.
        /// </summary>
        public UI_CustomButton _TelegramReadyB;

        /// <summary>
        /// Index of the front on screen, passed to the container for category data and policy
        /// results; it changes only through Refresh(int), which the arrows call with the index plus
        /// or minus one.
        /// </summary>
        private int _BattleFrontLineNum;

        public UI_CustomButton _LeftB;
        public UI_CustomButton _RightB;

        public Localization_Method _NameLM;

        /// <summary>
        /// Hidden template row; rows are cloned from it, and its localPosition.x sets the spacing
        /// used in SetBattleFrontLine.
        /// </summary>
        public Transform _OriginalT;

        /// <summary>
        /// Pool of nation rows. It grows on demand and nothing here removes entries, so rows beyond
        /// the current front's nation count stay in the list but are hidden. List indexing returns
        /// copies of these structs, which works because CountryStatus.Refresh only writes through
        /// the Transform and component references it holds.
        /// </summary>
        public List<CountryStatus> l_CountryStatus;

        public Localization_Method _DescriptionLM;

        public UILabel _PolicyPointL;
        /// <summary>
        /// Fixed at two entries in SetUI, matching the children DiplomacyCell01 and
        /// DiplomacyCell02.
        /// </summary>
        public PolicySlotUI[] a_PolicySlot;

        /// <summary>
        /// Must run before Refresh, because it creates the row list and the slot array that Refresh
        /// fills. Controls are bound by exact child name and child order does not matter; unlisted
        /// names are ignored.
        /// </summary>
        public void SetUI(Transform rootT)
        {
            _RootT = rootT;

            _BattleFrontLineNum = 0;
            l_CountryStatus = new List<CountryStatus>();
            a_PolicySlot = new PolicySlotUI[2];

            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "Telegram":
                        _TelegramReadyB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Left":
                        _LeftB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Right":
                        _RightB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Name":
                        _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "CountryStatus":
                        _OriginalT = _RootT.GetChild(i);
                        // The template itself is hidden so only the clones are displayed.
                        NGUITools.SetActive(_OriginalT.gameObject, false);
                        break;
                    case "Description":
                        _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "PolicyPoint":
                        // The points label is the first child of the PolicyPoint object, not the
                        // object itself.
                        _PolicyPointL = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "DiplomacyCell01":
                        a_PolicySlot[0] = new PolicySlotUI();
                        a_PolicySlot[0].SetUI(_RootT.GetChild(i));
                        break;
                    case "DiplomacyCell02":
                        a_PolicySlot[1] = new PolicySlotUI();
                        a_PolicySlot[1].SetUI(_RootT.GetChild(i));
                        break;
                }
            }
        }

        public void Refresh()
        {
            // The default front comes from the first entry of the battle-front category table,
            // whose _BonusCategory value is used as the front index.
            Refresh(Load_Manager._Load_Manager._SOBattleFrontCategory_Data.l_Data[0]._BonusCategory);
        }

        /// <summary>
        /// Order matters: SetBattleFrontLine returns the nations' intimacy values, which
        /// SetPolicySlot needs to evaluate the slot unlock conditions.
        /// </summary>
        public void Refresh(int categoryIndex)
        {
            SetWenigmaPush();

            _BattleFrontLineNum = categoryIndex;

            BattleFrontCategory_Data battleFrontCategory_Data = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SelectDiplomacyCategory(_BattleFrontLineNum);

            List<float> l_Result = SetBattleFrontLine(battleFrontCategory_Data);

            SetPolicyPoint();

            SetPolicySlot(battleFrontCategory_Data, l_Result);
        }

        private void SetWenigmaPush()
        {
            // The shortcut is shown only when UnlockStageCheck(16) returns true; otherwise it is
            // hidden and its label is left unchanged.
            if (Load_Manager._Load_Manager._LocalGame_Data.UnlockStageCheck(16) == true)
            {
                // Label and tint follow whether the telegram choices have been committed
                // (_IsSelectWenigma). The same color goes to all four button states, so hovering
                // or pressing does not change the tint.
                if (Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._IsSelectWenigma == true)
                {
                    _TelegramReadyB.TextChange("UI_WENIGMA_BTN_TEXT_02", string.Empty);
                    Color color = new Color32(233, 234, 236, 255);
                    _TelegramReadyB._UIButton[0].defaultColor = color;
                    _TelegramReadyB._UIButton[0].hover = color;
                    _TelegramReadyB._UIButton[0].pressed = color;
                    _TelegramReadyB._UIButton[0].disabledColor = color;
                }
                else
                {
                    _TelegramReadyB.TextChange("UI_WENIGMA_BTN_TEXT_01", string.Empty);
                    Color color = new Color32(72, 229, 235, 255);
                    _TelegramReadyB._UIButton[0].defaultColor = color;
                    _TelegramReadyB._UIButton[0].hover = color;
                    _TelegramReadyB._UIButton[0].pressed = color;
                    _TelegramReadyB._UIButton[0].disabledColor = color;
                }

                _TelegramReadyB.SetActiveGameObject(true);
            }
            else
            {
                _TelegramReadyB.SetActiveGameObject(false);
            }

        }

        /// <summary>
        /// Fills one row per nation of the front and returns their intimacy values in the same
        /// order as l_Nation, which PolicySlotUI.Refresh relies on.
        /// </summary>
        private List<float> SetBattleFrontLine(BattleFrontCategory_Data battleFrontCategory_Data)
        {
            // Each arrow is shown only when CheckDiplomacyCategory returns true for the
            // neighbouring index.
            _LeftB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.CheckDiplomacyCategory(_BattleFrontLineNum - 1));
            _RightB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.CheckDiplomacyCategory(_BattleFrontLineNum + 1));

            _NameLM.SetKey(battleFrontCategory_Data._NameIndex);

            // Rows are centred on x = 0 with a spacing of twice the template's x. The first row
            // starts at templateX·(n−1) and each next row moves by −2·templateX. With templateX
            // 100 and three nations, the rows sit at 200, 0 and −200; with two nations at 100 and
            // −100; with one at 0. The template's y and z are kept.
            Vector3 position = _OriginalT.localPosition;
            float x = position.x;
            position.x = position.x * (battleFrontCategory_Data.l_Nation.Count - 1);
            x *= -2;

            List<float> Intimacy = new List<float>();

            for (int i = 0; i < battleFrontCategory_Data.l_Nation.Count; i++)
            {
                // A new row is cloned from the template only when the pool is shorter than the
                // nation count.
                if (i >= l_CountryStatus.Count)
                {
                    Transform addT = NGUITools.AddChild(_RootT.gameObject, _OriginalT.gameObject).transform;
                    CountryStatus status;
                    status = new CountryStatus();
                    status.SetUI(addT);

                    l_CountryStatus.Add(status);
                }
                // Nation data and intimacy are looked up by the nation id from l_Nation; the
                // intimacy is shown in the row and also collected for the return list.
                BattleFrontNation_Data nationstatus_Data = Load_Manager._Load_Manager.SetBattleFrontNationData(battleFrontCategory_Data.l_Nation[i]);
                float nationIntimacy = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.GetNationIntimacy(battleFrontCategory_Data.l_Nation[i]);
                Intimacy.Add(nationIntimacy);
                l_CountryStatus[i].Refresh(nationstatus_Data, nationIntimacy);

                // 2014.09.12 인터페이스1.5 수정
                l_CountryStatus[i]._RootT.localPosition = position + (Vector3.right * x) * i;
                NGUITools.SetActive(l_CountryStatus[i]._RootT.gameObject, true);
            }

            // Rows left over from a front with more nations are hidden rather than destroyed, so
            // they can be reused later.
            for (int i = battleFrontCategory_Data.l_Nation.Count; i < l_CountryStatus.Count; i++)
            {
                NGUITools.SetActive(l_CountryStatus[i]._RootT.gameObject, false);
            }

            return Intimacy;
        }

        private void SetPolicyPoint()
        {
            // The description takes the policy-point countdown as its replacement value; the
            // points label shows the current total formatted by ConvertText.
            _DescriptionLM.SetKey("UI_BATTLEFRONT_TEXT_02", Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._NextPolicyPointCountDown.ToString());
            _PolicyPointL.text = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._PolicyPointMD.ConvertText();
        }
        // 2014.09.17 인터페이스1.682 수정
        private void SetPolicySlot(BattleFrontCategory_Data battleFrontCategory_Data, List<float> l_Intimacy)
        {
            // Slots beyond the front's bonus count are hidden. If there are more than two bonus
            // entries, only the first two are shown, because the slot array has two elements.
            for (int i = 0; i < a_PolicySlot.Length; i++)
            {
                if (i >= battleFrontCategory_Data.l_BonusIndex.Count)
                {
                    NGUITools.SetActive(a_PolicySlot[i]._RootT.gameObject, false);
                    continue;
                }

                NGUITools.SetActive(a_PolicySlot[i]._RootT.gameObject, true);

                // Slot i shows bonus l_BonusIndex[i]; the same i is sent to SetPolicyResult when
                // that slot's Use button is pressed.
                a_PolicySlot[i].Refresh(battleFrontCategory_Data.l_BonusIndex[i], battleFrontCategory_Data.l_Nation, l_Intimacy);
            }
        }

        // 2014.09.17 인터페이스1.682 신규제작
        public void CheckButton(UI_CustomButton button)
        {
            // Buttons are compared by reference. The new index from an arrow is not range-checked
            // here; SetBattleFrontLine hides an arrow when its neighbouring index fails
            // CheckDiplomacyCategory.
            if (_LeftB == button)
            {
                Refresh(_BattleFrontLineNum - 1);
                return;
            }

            if (_RightB == button)
            {
                Refresh(_BattleFrontLineNum + 1);
                return;
            }

            for (int i = 0; i < a_PolicySlot.Length; i++)
            {
                if (a_PolicySlot[i].CheckButton(button) == true)
                {
                    // A press on a slot's Use button records that slot's position for the current
                    // front, then redraws the page from the container so the slot reflects
                    // PolicyListCheck.
                    Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SetPolicyResult(_BattleFrontLineNum, i);
                    Refresh(_BattleFrontLineNum);
                    return;
                }
            }
        }

        // 2014.09.13 인터페이스1.5 수정
        public struct CountryStatus
        {
            /// <summary>
            /// One nation row: a root transform positioned by SetBattleFrontLine, a flag sprite and
            /// a status button that carries the name and intimacy text.
            /// </summary>
            public Transform _RootT;
            public UISprite _FlagS;
            public UI_CustomButton _StatusB;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Flag":
                            _FlagS = _RootT.GetChild(i).GetComponent<UISprite>();
                            break;

                        case "Status":
                            _StatusB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// The flag sprite name is taken directly from the nation data. The status button gets
            /// the nation name key, the intimacy status text and the raw intimacy number, and both
            /// of its labels get the color the container maps that intimacy to.
            /// </summary>
            public void Refresh(BattleFrontNation_Data data,float intimacy)
            {
                _FlagS.spriteName = data._NationResourceIndex;
                _StatusB.TextChange(data._NameIndex, string.Empty,Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IntimacyStatus(intimacy), intimacy.ToString());

                Color color = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IntimacyColor(intimacy);

                _StatusB._NameLM.SetColor(color);
                _StatusB._CostLM.SetColor(color);
            }
        }

        // 2014.09.15 인터페이스1.65 수정
        public struct PolicySlotUI
        {
            /// <summary>
            /// One policy card: name, description, two condition lines (icon, text, value), Use and
            /// Used buttons, and a background tinted by whether the policy is in use.
            /// </summary>
            public Transform _RootT;
            public Localization_Method _NameLM;
            public Localization_Method _DescriptionLM;

            public UISprite[] a_UnlockStatusS;
            public Localization_Method[] a_UnlockStatusLM;
            public Localization_Method[] a_UnlockStatusValueLM;

            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;

            public UISprite _BackgroundS;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                // The condition arrays have two entries, bound to Status01 and Status02. Each of
                // these needs Description and Value children, or FindChild returns null and
                // GetComponent throws.
                a_UnlockStatusS = new UISprite[2];
                a_UnlockStatusLM = new Localization_Method[2];
                a_UnlockStatusValueLM = new Localization_Method[2];

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Name":
                            _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Status01":
                            a_UnlockStatusS[0] = _RootT.GetChild(i).GetComponent<UISprite>();
                            a_UnlockStatusLM[0] = _RootT.GetChild(i).FindChild("Description").GetComponent<Localization_Method>();
                            a_UnlockStatusValueLM[0] = _RootT.GetChild(i).FindChild("Value").GetComponent<Localization_Method>();
                            break;
                        case "Status02":
                            a_UnlockStatusS[1] = _RootT.GetChild(i).GetComponent<UISprite>();
                            a_UnlockStatusLM[1] = _RootT.GetChild(i).FindChild("Description").GetComponent<Localization_Method>();
                            a_UnlockStatusValueLM[1] = _RootT.GetChild(i).FindChild("Value").GetComponent<Localization_Method>();
                            break;
                        case "Use":
                            _UseB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            _UsedB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Background":
                            _BackgroundS = _RootT.GetChild(i).GetComponent<UISprite>();
                            break;
                    }
                }
            }

            // 2014.09.17 인터페이스1.682 수정
            public void Refresh(int index, List<int> l_Nation, List<float> l_Status)
            {
                // Builds the card from bonus table entry index. l_Nation and l_Status are the
                // parallel lists from SetBattleFrontLine, and only l_Status is read here.
                BattleFrontBonus_Data dt = Load_Manager._Load_Manager.SetBattleFrontBonusData(index);
                _NameLM.SetKey(dt._StatusName);

                List<ReplaceText> l_ReplaceText = new List<ReplaceText>();

                ReplaceText rt = new ReplaceText();
                // Description placeholders SL and SV are filled with the bonus's stage limit and
                // status value.
                rt.SetData("SL", dt._StageLimit.ToString());
                l_ReplaceText.Add(rt);

                rt = new ReplaceText();
                rt.SetData("SV", dt._StatusValue.ToString());
                l_ReplaceText.Add(rt);

                _DescriptionLM.SetKey(dt._StatusDescription, l_ReplaceText);

                // isUnlock stays false when the bonus has no condition entries, so the Use button
                // is then set as not possible.
                bool isUnlock = false;
                // Entries past the second would index beyond the two-element condition arrays, so
                // the table must hold at most two conditions.
                for (int i = 0; i < dt.a_ConditionDescription.Length; i++)
                {
                    // Only condition 0 is evaluated. It passes when the count
                    // IntimacyStatusCheckCount returns for l_Status and a_Intimacy[0] is at least
                    // a_IntimacyCount[0]. For example, with a required count of 2 and a returned
                    // count of 1, the icon gets the Off sprite and Use stays not possible.
                    if (i == 0)
                    {
                        bool isCheck = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IntimacyStatusCheckCount(l_Status, dt.a_Intimacy[i]) >= dt.a_IntimacyCount[i];
                        isUnlock = isCheck;
                        a_UnlockStatusS[i].color = UI_Manager._UI_Manager.GetAttainmentColor(isCheck);

                        if (isCheck == true)
                        {
                            a_UnlockStatusS[i].spriteName = "Img_Icon_Condition_On";
                        }
                        else
                        {
                            a_UnlockStatusS[i].spriteName = "Img_Icon_Condition_Off";
                        }

                        // The replacement list is reused and cleared here, so the SL and SV
                        // entries do not leak into the condition text. The token is "IC0" plus
                        // i+1, which gives IC01 for the first condition.
                        l_ReplaceText.Clear();
                        rt = new ReplaceText();
                        rt.SetData("IC0" + (i + 1).ToString(), dt.a_IntimacyCount[i].ToString());
                        l_ReplaceText.Add(rt);

                        a_UnlockStatusLM[i].SetKey(dt.a_ConditionDescription[i], l_ReplaceText);
                        // The value column shows the required rank's text and color, not the
                        // nations' current values.
                        a_UnlockStatusValueLM[i].SetKey(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IntimacyRankStatus(dt.a_Intimacy[i]));
                        a_UnlockStatusValueLM[i].SetColor(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IntimacyRankColor(dt.a_Intimacy[i]));
                        continue;
                    }

                    // Every other condition is drawn as met and does not affect isUnlock; it only
                    // displays the force point value.
                    a_UnlockStatusS[i].color = UI_Manager._UI_Manager.GetAttainmentColor(true);
                    a_UnlockStatusS[i].spriteName = "Img_Icon_Condition_On";

                    l_ReplaceText.Clear();
                    rt = new ReplaceText();
                    // NGUI markup: the #Color placeholder includes the hash, and ToHtmlStringRGB
                    // returns six hex digits without one, so the result is a plain [RRGGBB] tag
                    // closed by [-]. A force point of 30 becomes [c][RRGGBB]30[-][/c], with the
                    // color from IntimacyRankColor(0).
                    StringBuilder text = new StringBuilder("[c][#Color]<#T>[-][/c]");
                    text.Replace("<#T>", dt._ForcePoint.ToString());
                    text.Replace("#Color", ColorUtility.ToHtmlStringRGB(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.IntimacyRankColor(0)));

                    rt.SetData("FP", text.ToString());
                    l_ReplaceText.Add(rt);

                    a_UnlockStatusLM[i].SetKey(dt.a_ConditionDescription[i], l_ReplaceText);
                }

                // The in-use state picks the visible button; exactly one of Use and Used is active
                // after this method.
                bool isUseCheck = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.PolicyListCheck(dt._EffectIndex);

                if (isUseCheck == true)
                {
                    _BackgroundS.color = new Color32(233, 234, 236, 255);
                    _UseB.SetActiveGameObject(false);
                    // The Used button shows the stage limit the container reports for this effect.
                    _UsedB.TextChange("UI_BATTLEFRONT_TEXT_08", Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.GetStageLimit(dt._EffectIndex).ToString(), string.Empty, string.Empty);
                    _UsedB.SetActiveGameObject(true);

                }
                else
                {
                    _BackgroundS.color = Color.gray;
                    // The Use button shows the policy-point cost as formatted by the container's
                    // ConvertText.
                    _UseB.TextChange("UI_BATTLEFRONT_TEXT_05", Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._PolicyPointMD.ConvertText(dt._PolicyPoint), "UI_BATTLEFRONT_TEXT_04");


                    // Use is possible only when condition 0 passed and the policy points pass
                    // PurchaseCheck for the cost; the button is still shown when it is not
                    // possible.
                    bool isPossible = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._PolicyPointMD.PurchaseCheck(dt._PolicyPoint);
                    _UseB.SetPossibleButton(isUnlock && isPossible);
                    _UseB.SetActiveGameObject(true);
                    _UsedB.SetActiveGameObject(false);
                }
            }

            // 2014.09.15 인터페이스1.65 신규제작
            public bool CheckButton(UI_CustomButton button)
            {
                // Only the Use button counts as a match for this slot.
                if (_UseB == button)
                {
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Telegram page: up to three telegram slots, each answered negative, positive or left open,
    /// plus a result slot that sums the combined intimacy effect and commits the choices.
    /// </summary>
    public struct Telegram
    {
        public Transform _RootT;

        public UI_CustomButton _BackB;

        public Localization_Method _DescriptionLM;

        public TelegramSlotUI[] a_TelegramSlot;
        public ResultSlotUI _ResultSlot;

        public void SetUI(Transform rootT)
        {
            _RootT = rootT;

            // Three slots, bound to TelegramCell01 to TelegramCell03; a missing cell leaves a
            // default slot whose null _RootT fails on the next Refresh.
            a_TelegramSlot = new TelegramSlotUI[3];

            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "Diplomacy":
                        _BackB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Description":
                        _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "TelegramCell01":
                        a_TelegramSlot[0] = new TelegramSlotUI();
                        a_TelegramSlot[0].SetUI(_RootT.GetChild(i));
                        break;
                    case "TelegramCell02":
                        a_TelegramSlot[1] = new TelegramSlotUI();
                        a_TelegramSlot[1].SetUI(_RootT.GetChild(i));
                        break;
                    case "TelegramCell03":
                        a_TelegramSlot[2] = new TelegramSlotUI();
                        a_TelegramSlot[2].SetUI(_RootT.GetChild(i));
                        break;
                    case "Result":
                        _ResultSlot = new ResultSlotUI();
                        _ResultSlot.SetUI(_RootT.GetChild(i));
                        break;
                }
            }
        }

        /// <summary>
        /// In this file isReset is true only when the tab is opened through SetFrame; clicks inside
        /// the tab refresh with false so pending choices survive.
        /// </summary>
        public void Refresh(bool isReset)
        {
            // Clearing happens only while the choices are not yet committed. It writes None into
            // the first three result entries, so l_WenigmaResult must hold at least three.
            if(isReset == true)
            {
                for (int i = 0; i < a_TelegramSlot.Length; i++)
                {
                    if(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._IsSelectWenigma == false)
                    {
                        Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaResult[i] = WenigmaChoiceType.None;
                    }
                }
            }

            List<ReplaceText> l_ReplaceText = new List<ReplaceText>();
            ReplaceText rt = new ReplaceText();
            // The placeholder <#T> takes _NextWenigmaCountDown.
            rt.SetData("<#T>", Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._NextWenigmaCountDown.ToString());
            l_ReplaceText.Add(rt);

            _DescriptionLM.SetKey("UI_WENIGMA_TEXT_02", l_ReplaceText);

            // Slots are shown for as many telegram indices as the container holds, up to three;
            // the rest are hidden.
            for (int i = 0; i < a_TelegramSlot.Length; i++)
            {
                if (i < Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaIndex.Count)
                {
                    NGUITools.SetActive(a_TelegramSlot[i]._RootT.gameObject, true);
                    a_TelegramSlot[i].Refresh(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaIndex[i]);
                }
                else
                {
                    NGUITools.SetActive(a_TelegramSlot[i]._RootT.gameObject, false);
                }
            }

            // The result slot is redrawn last, from the same container state the slots just used.
            _ResultSlot.Refresh();
        }

        /// <summary>
        /// A choice button in a slot or the result slot's select button triggers a full redraw. The
        /// switch button makes TelegramSlotUI.CheckButton return false after redrawing only its own
        /// slot, so no full redraw follows; a full redraw would reset that slot's page through
        /// Refresh(int).
        /// </summary>
        public void CheckButton(UI_CustomButton button)
        {
            for (int i = 0; i < a_TelegramSlot.Length; i++)
            {
                if (a_TelegramSlot[i].CheckButton(button) == true)
                {
                    Refresh(false);
                    return;
                }
            }
            if(_ResultSlot.CheckButton(button) == true)
            {
                Refresh(false);
                return;
            }
        }

        /// <summary>
        /// One telegram card with two pages: a choice page with paired off and on buttons for the
        /// negative and positive answers, and a result page listing the affected nations.
        /// </summary>
        public struct TelegramSlotUI
        {
            public Transform _RootT;

            public Transform _ChoiceT;
            public Transform _ResultT;

            /// <summary>
            /// Telegram id from the container's l_WenigmaIndex, used both for the data lookup and
            /// for storing the choice.
            /// </summary>
            public int _Index;
            /// <summary>
            /// Page flag; Refresh(int) sets it from _IsSelectWenigma and the switch button flips
            /// it.
            /// </summary>
            public bool _IsResultPage;

            public Localization_Method _DescriptionLM;
            public Localization_Method _WhoLM;

            public UI_CustomButton _NegativeFalseB;
            public UI_CustomButton _NegativeTrueB;
            public UI_CustomButton _PositiveFalseB;
            public UI_CustomButton _PositiveTrueB;

            public Localization_Method _ResultLM;

            public UI_CustomButton _SwitchB;

            /// <summary>
            /// Requires Choice and Result children; without them the later loops read childCount on
            /// a null transform.
            /// </summary>
            public void SetUI(Transform rootT)
            {
                _RootT = rootT;
                _Index = 0;
                _IsResultPage = false;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Choice":
                            _ChoiceT = _RootT.GetChild(i);
                            break;
                        case "Result":
                            _ResultT = _RootT.GetChild(i);
                            break;
                        case "Switch":
                            _SwitchB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }

                for (int i = 0; i < _ChoiceT.childCount; i++)
                {
                    switch (_ChoiceT.GetChild(i).name)
                    {
                        case "Description":
                            _DescriptionLM = _ChoiceT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Who":
                            _WhoLM = _ChoiceT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "NegativeFalse":
                            _NegativeFalseB = _ChoiceT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "NegativeTrue":
                            _NegativeTrueB = _ChoiceT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "PositiveFalse":
                            _PositiveFalseB = _ChoiceT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "PositiveTrue":
                            _PositiveTrueB = _ChoiceT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }

                for (int i = 0; i < _ResultT.childCount; i++)
                {
                    switch (_ResultT.GetChild(i).name)
                    {
                        case "Result":
                            _ResultLM = _ResultT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Entry point from Telegram.Refresh. It stores the id and shows the result page once
            /// the choices are committed, and the choice page otherwise.
            /// </summary>
            public void Refresh(int index)
            {
                _Index = index;
                _IsResultPage = false;
                if(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._IsSelectWenigma == true)
                {
                    _IsResultPage = true;
                }
                Refresh();
            }

            public void Refresh()
            {
                // Redraw used by Refresh(int) and by the switch button; it reads _Index and
                // _IsResultPage as they are left on the struct.
                BattleFrontWenigma_Data wenigmaData = Load_Manager._Load_Manager.SetBattleFrontWenigmaData(_Index);

                // The switch button is shown only after commitment, letting the card flip between
                // its choice page and its result page.
                _SwitchB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._IsSelectWenigma);

                //페이지 구분
                if (_IsResultPage == false)
                {
                    //choice인 경우 ChoicePage
                    NGUITools.SetActive(_ChoiceT.gameObject, true);
                    NGUITools.SetActive(_ResultT.gameObject, false);


                    //2014.09.13 단축키 수정
                    StringBuilder text = new StringBuilder();
                    // _DescriptionLM serves as a scratch localizer: each theme key is localized in
                    // turn and collected, then the label is set to the joined text. Two themes A
                    // and B give "A / B"; no separator follows the last one.
                    for (int i = 0; i < wenigmaData.l_ThemeText.Count; i++)
                    {
                        _DescriptionLM.ResetLocalizeListNum();
                        _DescriptionLM._Key = wenigmaData.l_ThemeText[i];

                        _DescriptionLM.GetLocalize();
                        _DescriptionLM.LocalizeNum();

                        text.Append(_DescriptionLM.GetList());
                        if (i < wenigmaData.l_ThemeText.Count - 1)
                            text.Append(" / ");
                    }

                    _DescriptionLM.SetKey(text.ToString());
                    _WhoLM.SetKey(wenigmaData._SenderText, "-");

                    //2014.11.19 초기 텔레그램 처리
                    if (Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._IsSelectWenigma == true)
                    {
                        // After commitment all four choice buttons are hidden, so the choice page
                        // only displays the telegram.
                        _NegativeFalseB.SetActiveGameObject(false);
                        _NegativeTrueB.SetActiveGameObject(false);
                        _PositiveFalseB.SetActiveGameObject(false);
                        _PositiveTrueB.SetActiveGameObject(false);
                    }
                    else
                    {
                        // The cost check adds this telegram's cost to SelectedWenigmaCost(). For
                        // example, with 100 already selected and a cost of 50, the positive button
                        // is possible only if the budget passes PurchaseCheck for 150.
                        WenigmaChoiceType currWenigmaResult = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.GetWenigmaResult(_Index);
                        Money_Data Cost = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.GetWenigmaCost(_Index);
                        Money_Data allCost = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SelectedWenigmaCost();
                        allCost.Plus(Cost);

                        // Each answer has an off and an on button, and the visible pair reflects
                        // the stored choice. None or any unlisted value shows both off buttons;
                        // Negative swaps in the negative on button; Positive swaps in the positive
                        // on button, which gets the cost text without a budget check.
                        switch (currWenigmaResult)
                        {
                            default:
                                _NegativeFalseB.SetActiveGameObject(true);
                                _NegativeTrueB.SetActiveGameObject(false);
                                _PositiveFalseB.TextChange("UI_WENIGMA_TEXT_07", Cost.ConvertText(), "UI_WENIGMA_TEXT_08");
                                _PositiveFalseB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(allCost));
                                _PositiveTrueB.SetActiveGameObject(false);
                                break;
                            case WenigmaChoiceType.Negative:
                                _NegativeFalseB.SetActiveGameObject(false);
                                _NegativeTrueB.SetActiveGameObject(true);
                                _PositiveFalseB.TextChange("UI_WENIGMA_TEXT_07", Cost.ConvertText(), "UI_WENIGMA_TEXT_08");
                                _PositiveFalseB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(allCost));
                                _PositiveTrueB.SetActiveGameObject(false);
                                break;
                            case WenigmaChoiceType.Positive:
                                _NegativeFalseB.SetActiveGameObject(true);
                                _NegativeTrueB.SetActiveGameObject(false);
                                _PositiveFalseB.SetActiveGameObject(false);
                                _PositiveTrueB.TextChange("UI_WENIGMA_TEXT_07", Cost.ConvertText(), "UI_WENIGMA_TEXT_08");
                                _PositiveTrueB.SetActiveGameObject(true);
                                break;
                        }
                    }
                }
                else
                {
                    //result인 경우 ResultPage
                    NGUITools.SetActive(_ChoiceT.gameObject, false);
                    NGUITools.SetActive(_ResultT.gameObject, true);

                    // In a_AnswerResult, entry 0 belongs to the negative answer and entry 1 to the
                    // positive one; a None result leaves the text empty.
                    WenigmaChoiceType currResult = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.GetWenigmaResult(_Index);

                    StringBuilder text = new StringBuilder();

                    switch (currResult)
                    {
                        case WenigmaChoiceType.Negative:
                            // Builds a comma list of the answer's positive-list nations with
                            // UI_WENIGMA_TEXT_10 after the last one, then the negative-list
                            // nations closed by UI_WENIGMA_TEXT_09. With positive nations 1 and 2
                            // and negative nation 3, this gives "N1, N2" plus text 10, a line
                            // break, then "N3" plus text 09.
                            for (int i = 0; i < wenigmaData.a_AnswerResult[0].l_PositiveNation.Count; i++)
                            {
                                _ResultLM._Key = Load_Manager._Load_Manager.SetBattleFrontNationData(wenigmaData.a_AnswerResult[0].l_PositiveNation[i])._NameIndex;
                                _ResultLM.GetLocalize();
                                _ResultLM.LocalizeNum();
                                text.Append(_ResultLM.GetList());

                                if(i == wenigmaData.a_AnswerResult[0].l_PositiveNation.Count - 1)
                                {
                                    _ResultLM._Key = "UI_WENIGMA_TEXT_10";
                                    _ResultLM.GetLocalize();
                                    _ResultLM.LocalizeNum();
                                    text.Append(_ResultLM.GetList());
                                }
                                else
                                {
                                    text.Append(", ");
                                }
                            }
                            // The line break is skipped when the positive list is empty, so the
                            // negative list then starts on the first line.
                            if (wenigmaData.a_AnswerResult[0].l_PositiveNation.Count > 0)
                            {
                                text.Append("\n");
                            }
                            for (int i = 0; i < wenigmaData.a_AnswerResult[0].l_NegativeNation.Count; i++)
                            {
                                _ResultLM._Key = Load_Manager._Load_Manager.SetBattleFrontNationData(wenigmaData.a_AnswerResult[0].l_NegativeNation[i])._NameIndex;
                                _ResultLM.GetLocalize();
                                _ResultLM.LocalizeNum();
                                text.Append(_ResultLM.GetList());

                                if (i == wenigmaData.a_AnswerResult[0].l_NegativeNation.Count - 1)
                                {
                                    _ResultLM._Key = "UI_WENIGMA_TEXT_09";
                                    _ResultLM.GetLocalize();
                                    _ResultLM.LocalizeNum();
                                    text.Append(_ResultLM.GetList());
                                }
                                else
                                {
                                    text.Append(", ");
                                }
                            }
                            break;
                        // Same layout as the Negative case, read from answer entry 1.
                        case WenigmaChoiceType.Positive:
                            for (int i = 0; i < wenigmaData.a_AnswerResult[1].l_PositiveNation.Count; i++)
                            {
                                _ResultLM._Key = Load_Manager._Load_Manager.SetBattleFrontNationData(wenigmaData.a_AnswerResult[1].l_PositiveNation[i])._NameIndex;
                                _ResultLM.GetLocalize();
                                _ResultLM.LocalizeNum();
                                text.Append(_ResultLM.GetList());

                                if (i == wenigmaData.a_AnswerResult[1].l_PositiveNation.Count - 1)
                                {
                                    _ResultLM._Key = "UI_WENIGMA_TEXT_10";
                                    _ResultLM.GetLocalize();
                                    _ResultLM.LocalizeNum();
                                    text.Append(_ResultLM.GetList());
                                }
                                else
                                {
                                    text.Append(", ");
                                }
                            }
                            if (wenigmaData.a_AnswerResult[1].l_PositiveNation.Count > 0)
                            {
                                text.Append("\n");
                            }
                            for (int i = 0; i < wenigmaData.a_AnswerResult[1].l_NegativeNation.Count; i++)
                            {
                                _ResultLM._Key = Load_Manager._Load_Manager.SetBattleFrontNationData(wenigmaData.a_AnswerResult[1].l_NegativeNation[i])._NameIndex;
                                _ResultLM.GetLocalize();
                                _ResultLM.LocalizeNum();
                                text.Append(_ResultLM.GetList());

                                if (i == wenigmaData.a_AnswerResult[1].l_NegativeNation.Count - 1)
                                {
                                    _ResultLM._Key = "UI_WENIGMA_TEXT_09";
                                    _ResultLM.GetLocalize();
                                    _ResultLM.LocalizeNum();
                                    text.Append(_ResultLM.GetList());
                                }
                                else
                                {
                                    text.Append(", ");
                                }
                            }
                            break;
                    }

                    // The assembled string is set as the key; _ResultLM was used as a scratch
                    // localizer above.
                    _ResultLM.SetKey(text.ToString());
                }
            }

            /// <summary>
            /// Off buttons set their answer and on buttons set it back to None, so pressing the
            /// shown on button undoes the choice; true tells the caller to redraw the whole tab.
            /// </summary>
            public bool CheckButton(UI_CustomButton button)
            {
                if (_NegativeFalseB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SetWenigmaResult(_Index, WenigmaChoiceType.Negative);
                    return true;
                }

                if (_NegativeTrueB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SetWenigmaResult(_Index, WenigmaChoiceType.None);
                    return true;
                }

                if (_PositiveFalseB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SetWenigmaResult(_Index, WenigmaChoiceType.Positive);
                    return true;
                }

                if (_PositiveTrueB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SetWenigmaResult(_Index, WenigmaChoiceType.None);
                    return true;
                }

                //2014.11.19 선택하기 전 처리
                if (_SwitchB == button)
                {
                    // The page flip stays local to this slot: it redraws only this slot and
                    // returns false, so Telegram.CheckButton does not run a full refresh that
                    // would reset the page.
                    _IsResultPage = !_IsResultPage;
                    Refresh();
                    return false;
                }

                return false;
            }
        }

        /// <summary>
        /// Summary card: adds up the intimacy effect of all current choices for each nation and
        /// offers the button that commits them.
        /// </summary>
        public struct ResultSlotUI
        {
            public Transform _RootT;

            public Localization_Method _DescriptionLM;

            public UI_CustomButton _SelectB;

            public void SetUI(Transform rootT)
            {
                _RootT = rootT;

                for (int i = 0; i < _RootT.childCount; i++)
                {
                    switch (_RootT.GetChild(i).name)
                    {
                        case "Description":
                            _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Select":
                            _SelectB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            public void Refresh()
            {
                // Parallel lists: l_Nation holds each nation once in first-seen order and
                // l_Intimacy holds its running total. Positive-list nations of the chosen answer
                // add _PositiveIntimacy, and negative-list nations subtract _NegativeIntimacy.
                // Example: telegram 1 Negative with nation 5 at +3 and nation 7 at −2, plus
                // telegram 2 Positive with nation 7 at +4, gives nation 5 at 3 and nation 7 at 2.
                List<int> l_Nation = new List<int>();
                List<float> l_Intimacy = new List<float>();
                for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaIndex.Count; i++)
                {
                    BattleFrontWenigma_Data wenigmaData = Load_Manager._Load_Manager.SetBattleFrontWenigmaData(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaIndex[i]);

                    // Choices are read by position, so l_WenigmaResult must be at least as long as
                    // l_WenigmaIndex; None adds nothing.
                    switch (Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaResult[i])
                    {
                        case WenigmaChoiceType.None:
                            break;
                        case WenigmaChoiceType.Negative:
                            //2014.09.13 진행도버그
                            for (int j = 0; j < wenigmaData.a_AnswerResult[0].l_PositiveNation.Count; j++)
                            {
                                // Linear search for an existing entry; a nation already found has
                                // its total updated instead of being added twice.
                                bool isOverlap = false;
                                for (int k = 0; k < l_Nation.Count; k++)
                                {
                                    if (l_Nation[k] == wenigmaData.a_AnswerResult[0].l_PositiveNation[j])
                                    {
                                        l_Intimacy[k] = l_Intimacy[k] + wenigmaData.a_AnswerResult[0]._PositiveIntimacy;
                                        isOverlap = true;
                                        break;
                                    }
                                }
                                if(isOverlap == true)
                                {
                                    continue;
                                }
                                l_Nation.Add(wenigmaData.a_AnswerResult[0].l_PositiveNation[j]);
                                l_Intimacy.Add(wenigmaData.a_AnswerResult[0]._PositiveIntimacy);
                            }

                            for (int j = 0; j < wenigmaData.a_AnswerResult[0].l_NegativeNation.Count; j++)
                            {
                                bool isOverlap = false;
                                for (int k = 0; k < l_Nation.Count; k++)
                                {
                                    if (l_Nation[k] == wenigmaData.a_AnswerResult[0].l_NegativeNation[j])
                                    {
                                        l_Intimacy[k] = l_Intimacy[k] - wenigmaData.a_AnswerResult[0]._NegativeIntimacy;
                                        isOverlap = true;
                                        break;
                                    }
                                }
                                if (isOverlap == true)
                                {
                                    continue;
                                }
                                l_Nation.Add(wenigmaData.a_AnswerResult[0].l_NegativeNation[j]);
                                l_Intimacy.Add(-wenigmaData.a_AnswerResult[0]._NegativeIntimacy);
                            }
                            break;
                        case WenigmaChoiceType.Positive:
                            for (int j = 0; j < wenigmaData.a_AnswerResult[1].l_PositiveNation.Count; j++)
                            {
                                bool isOverlap = false;
                                for (int k = 0; k < l_Nation.Count; k++)
                                {
                                    if (l_Nation[k] == wenigmaData.a_AnswerResult[1].l_PositiveNation[j])
                                    {
                                        l_Intimacy[k] = l_Intimacy[k] + wenigmaData.a_AnswerResult[1]._PositiveIntimacy;
                                        isOverlap = true;
                                        break;
                                    }
                                }
                                if (isOverlap == true)
                                {
                                    continue;
                                }
                                l_Nation.Add(wenigmaData.a_AnswerResult[1].l_PositiveNation[j]);
                                l_Intimacy.Add(wenigmaData.a_AnswerResult[1]._PositiveIntimacy);
                            }

                            for (int j = 0; j < wenigmaData.a_AnswerResult[1].l_NegativeNation.Count; j++)
                            {
                                bool isOverlap = false;
                                for (int k = 0; k < l_Nation.Count; k++)
                                {
                                    if (l_Nation[k] == wenigmaData.a_AnswerResult[1].l_NegativeNation[j])
                                    {
                                        l_Intimacy[k] = l_Intimacy[k] - wenigmaData.a_AnswerResult[1]._NegativeIntimacy;
                                        isOverlap = true;
                                        break;
                                    }
                                }
                                if (isOverlap == true)
                                {
                                    continue;
                                }
                                l_Nation.Add(wenigmaData.a_AnswerResult[1].l_NegativeNation[j]);
                                l_Intimacy.Add(-wenigmaData.a_AnswerResult[1]._NegativeIntimacy);
                            }
                            break;
                    }
                }
                StringBuilder text = new StringBuilder();

                for (int i = 0; i < l_Nation.Count; i++)
                {
                    _DescriptionLM._Key = Load_Manager._Load_Manager.SetBattleFrontNationData(l_Nation[i])._NameIndex;
                    _DescriptionLM.GetLocalize();
                    _DescriptionLM.LocalizeNum();

                    text.Append(_DescriptionLM.GetList());

                    // Each nation name is followed by its total in brackets inside an NGUI color
                    // tag. A positive total first gets a plus sign by expanding the placeholder,
                    // then the number; negative numbers carry their own minus from ToString. So 3
                    // becomes (+3), −2 becomes (-2) and 0 becomes (0).
                    StringBuilder Replace = new StringBuilder("[c][#Color](<#T>)[-][/c]");
                    if(l_Intimacy[i] > 0)
                    {
                        Replace.Replace("<#T>", "+<#T>");
                    }
                    Replace.Replace("<#T>", l_Intimacy[i].ToString());

                    // The color depends on the sign: one color below zero, another at exactly zero
                    // and a third above zero.
                    if (l_Intimacy[i] < 0)
                    {
                        Replace.Replace("#Color", ColorUtility.ToHtmlStringRGB(new Color32(255,41,41,255)));
                    }
                    else if(l_Intimacy[i] == 0)
                    {
                        Replace.Replace("#Color", ColorUtility.ToHtmlStringRGB(new Color32(148,148,148,255)));
                    }
                    else
                    {
                        Replace.Replace("#Color", ColorUtility.ToHtmlStringRGB(new Color32(41,207,255,255)));
                    }
                    text.Append(Replace.ToString());

                    if (i < l_Nation.Count - 1)
                    {
                        text.Append(", ");
                    }
                }
                _DescriptionLM.SetKey(text.ToString());

                // Once the choices are committed, the select button is hidden and the summary
                // stays on screen as a preview.
                if(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer._IsSelectWenigma == true)
                {
                    _SelectB.SetActiveGameObject(false);
                    return;
                }

                // No is the result count minus SelectedWenigmaCount(), and committing is possible
                // only at zero. With three results and a count of one, No is 2, so the button
                // shows UI_WENIGMA_TEXT_04 with 2 and is not possible.
                int No = Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_WenigmaResult.Count;
                No -= Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SelectedWenigmaCount();

                _SelectB.SetPossibleButton(No == 0);

                if (No == 0)
                {
                    _SelectB.TextChange("UI_WENIGMA_TEXT_05", string.Empty, string.Empty,string.Empty);
                }
                else
                {
                    _SelectB.TextChange("UI_WENIGMA_TEXT_04",No.ToString(), string.Empty,string.Empty);
                }
            }

            /// <summary>
            /// Commits through SelectWenigmaResult. Telegram.CheckButton then refreshes the tab,
            /// and each slot's Refresh(int) picks up the new _IsSelectWenigma state.
            /// </summary>
            public bool CheckButton(UI_CustomButton button)
            {
                if (_SelectB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.SelectWenigmaResult();
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Tabs of this panel; SetFrame sets _NowSelectedCartegory to one of them.
    /// </summary>
    public enum CategoryName
    {
        Diplomacy,
        Telegram,
    }
}
