/*
 * Value-type helpers that each drive one NGUI popup or quick-slot panel. Each struct is bound once
 * with SetUI, which finds its child widgets by name under a root transform. Refresh then fills
 * localized labels from the shared Load_Manager game data and, for the popups, restarts a
 * TweenAlpha fade from the beginning. TweenEndCheck reports the popup as finished once its
 * TweenAlpha behaviour is no longer active and enabled. Because these are structs with mutable
 * fields, callers must call SetUI and Refresh on the same stored variable or field; calling them
 * on a copy leaves the stored timers and flags unchanged.
 */
using System.Collections;
using System.Text;
using UnityEngine;

/// <summary>
/// Pilot-name popup shown on sortie, with a built-in seven-second lifetime driven by repeated
/// Refresh calls.
/// </summary>
public struct FirstEncountPopup {
    public Transform _RootT;
    public TweenAlpha _TA;
    public Localization_Method _NameLM;

    /// <summary>
    /// State of the popup: 0 means not yet shown, values between 0 and 7 mean counting while
    /// visible, 7 means close now, and -1 means closed.
    /// </summary>
    private float _Timer;

    /// <summary>
    /// Only a child named "Name" is used; other children are ignored, and if none matches, _NameLM
    /// keeps its default value.
    /// </summary>
    public void SetUI(Transform rootT) {
        _RootT = rootT;
        _TA = _RootT.GetComponent<TweenAlpha>();
        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "Name":
                _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            }
        }

        // Starting at 0 makes the first Refresh take the show branch.
        _Timer = 0f;
    }

    /// <summary>
    /// Meant to be called every frame. For example, the first call at 0 shows the popup and adds
    /// deltaTime, say 0.016. Later calls keep adding until the clamp holds the value at exactly 7,
    /// and the call after that fades the popup out. If deltaTime is 0, _Timer stays 0 and each call
    /// restarts the fade-in.
    /// </summary>
    public void Refresh() {
        if (_Timer == 0f) {
            // 출격 시 조종사 이름 셋팅하고 애니메이션 재생.
            _NameLM.SetKey(Game_Manager._Game_Manager.l_LegionList[3].l_Data[0]._PlaneStatus._NameIndex);
            _TA.ResetToBeginning();
            _TA.PlayForward();
        }
        else if (_Timer == 7f) {
            // _Timer 초기화시키고 7초가 되면 강제로 Tween 종료.
            _Timer = -1f;
            // The current alpha becomes the tween's end value, so the reverse fades from wherever
            // the fade-in had reached instead of jumping to full alpha.
            _TA.SetEndToCurrentValue();
            _TA.PlayReverse();
        }

        // The clamp keeps the value from passing 7, so the exact equality test above is reached.
        // For example, 6.99 plus 0.016 becomes 7.
        if (_Timer >= 0f) { _Timer = Mathf.Clamp(_Timer + Time.deltaTime, 0f, 7f); }
    }

    /// <summary>
    /// Jumps straight to the close state, so the next Refresh starts the fade-out. If it is called
    /// before the first Refresh, the show branch is skipped and the name is never set.
    /// </summary>
    public void SkipCheck() { _Timer = 7f; }

    /// <summary>
    /// Checking the timer as well keeps the untouched state, with the tween inactive and the timer
    /// at 0, from counting as finished.
    /// </summary>
    public bool TweenEndCheck() { return (!_TA.isActiveAndEnabled && _Timer == -1f); }
}

/// <summary>
/// Stage-title popup that shows the stage name and the special-stage description.
/// </summary>
public struct StagePopup {
    public Transform _RootT;
    public TweenAlpha _TA;
    public Localization_Method _NameLM; // 스테이지
    public Localization_Method _DescriptionLM; // 특수스테이지 설명

    /// <summary>
    /// Binds the "Name" and "Description" children; any other child is ignored.
    /// </summary>
    public void SetUI(Transform rootT) {
        _RootT = rootT;
        _TA = _RootT.GetComponent<TweenAlpha>();
        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "Name":
                _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            case "Description":
                _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            }
        }
    }

    /// <summary>
    /// The fade restarts before the text is set. The two manager checks are independent, so when
    /// both managers exist the historical-mode text overwrites the normal stage text.
    /// </summary>
    public void Refresh() {
        _TA.ResetToBeginning();
        _TA.PlayForward();

        if (Game_Manager._Game_Manager != null) {
            // Keeps the key already on the label and only supplies the stage number as its
            // argument.
            _NameLM.SetKey(_NameLM._Key, Load_Manager._Load_Manager._LocalGame_Data._StageNum.ToString());
            _DescriptionLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._LevelData._StageNameIndex);
        }

        if (HistoricalMode_Manager._HistoricalMode_Manager != null) {
            _NameLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeInfo_Data._EventNameIndex);
            _DescriptionLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeInfo_Data._EventDescriptionIndex);
        }
    }

    /// <summary>
    /// Tracks only the tween, so it also reports true before the first Refresh if the tween is not
    /// yet active.
    /// </summary>
    public bool TweenEndCheck() { return (!_TA.isActiveAndEnabled); }
}

/// <summary>
/// Alert shown when a slot's plane changes, telling whether it is an ally or enemy plane and
/// whether it is a special one.
/// </summary>
public struct SlotChangePopup {
    public Transform _RootT;
    public TweenAlpha _TA;
    public Localization_Method _DescriptionLM; // 설명
    public Localization_Method _NameLM; // 기체 이름, 아군, 적군

    public void SetUI(Transform rootT) {
        _RootT = rootT;
        _TA = _RootT.GetComponent<TweenAlpha>();
        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "Description":
                _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            case "Name":
                _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            }
        }
    }

    /// <summary>
    /// A null slot returns before the fade is started, so nothing is shown.
    /// </summary>
    public void Refresh(Slot_Data data) {
        if (data == null) { return; }

        _TA.ResetToBeginning();
        _TA.PlayForward();

        // Legion list 0 takes the ally keys and every other legion takes the enemy keys. Only tier
        // 1 counts as a normal plane, so any other tier, including 0, picks the special key. For
        // example, legion 2 at tier 3 gives UI_ALRAM_TEXT_02.
        if (data._Air_Method._LegionListNum == 0) {
            if (data._CurrentTier_Data._Tier == 1) {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_05"); // 아군 기체
            }
            else {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_04"); // 아군 특수 기체
            }
        }
        else {
            if (data._CurrentTier_Data._Tier == 1) {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_03"); // 적군 기체
            }
            else {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_02"); // 적군 특수 기체
            }
        }

        // The plane's name index is passed as the argument of a fixed format key.
        _NameLM.SetKey("UI_ALRAM_TEXT_06", data._Plane_Data._NameIndex);
    }

    public bool TweenEndCheck() { return (!_TA.isActiveAndEnabled); }
}

/// <summary>
/// Popup that plays, one after another, the names of diplomacy effects that have ended.
/// </summary>
public struct DiplomacyEndPopup {
    public Transform _RootT;
    public TweenAlpha _TA;
    public Localization_Method _NameLM;

    public void SetUI(Transform rootT) {
        _RootT = rootT;
        _TA = _RootT.GetComponent<TweenAlpha>();
        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "Name":
                _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            }
        }

        // Unlike the other popups, this one activates its root already during setup.
        NGUITools.SetActive(_RootT.gameObject, true, false);
    }

    /// <summary>
    /// Left empty; the popup is driven through DiplomacyEndListPlay instead.
    /// </summary>
    public void Refresh() { }

    public bool TweenEndCheck() { return (!_TA.isActiveAndEnabled); }

    /// <summary>
    /// Coroutine that shows each ended entry for three seconds with a half-second gap between
    /// entries, then hides the root.
    /// </summary>
    public IEnumerator DiplomacyEndListPlay() {
        Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ViewEventEndList();
        NGUITools.SetActive(_RootT.gameObject, true, false);

        bool start = false;
        while (true) {
            // The loop always reads entry 0 and removes nothing from l_EffectEndIndex itself, so
            // it ends only when that count reaches 0.
            if (Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.l_EffectEndIndex.Count == 0) { break; }

            // The flag skips the gap before the first entry. With two entries, the first shows at
            // 0s, the second at 3.5s, and the count is checked again at 6.5s.
            if (start) { yield return new WaitForSeconds(0.5f); }
            start = true;

            _TA.ResetToBeginning();
            _TA.PlayForward();
            // The head of the end list is mapped to battle-front bonus data, and that data's
            // status name becomes the label key.
            _NameLM.SetKey(Load_Manager._Load_Manager.SetBattleFrontBonusData(Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.GetEventEndListIndex(0))._StatusName);
            yield return new WaitForSeconds(3f);
        }

        // Reached only after the list is empty, so the popup stays visible for as long as entries
        // remain.
        NGUITools.SetActive(_RootT.gameObject, false, false);
    }
}

/// <summary>
/// Popup that announces an active buff along with its remaining amount.
/// </summary>
public struct BuffPopup {
    public Transform _RootT;
    public TweenAlpha _TA;
    public Localization_Method _CountLM;

    public float _Tiemr;

    public void SetUI(Transform rootT) {
        _RootT = rootT;
        _TA = _RootT.GetComponent<TweenAlpha>();
        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "Count":
                _CountLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            }
        }

        _Tiemr = 0f;
    }

    public void Refresh() {
        _TA.ResetToBeginning();
        _TA.PlayForward();
        // Buff timer 1 is divided by 60 before formatting. For example, 1800 gives "30" and 90
        // gives "1.5", since the float is printed as is.
        _CountLM.SetKey("UI_ALRAM_TEXT_09", (Load_Manager._Load_Manager._LocalGame_Data._AdsContainer.GetBuffTimer(1) / 60f).ToString());
    }

    public bool TweenEndCheck() { return (!_TA.isActiveAndEnabled); }
}

/// <summary>
/// Popup shown when an active skill starts or ends, with its level, name, state text and a coloured
/// duration or cooldown.
/// </summary>
public struct ActiveSkillPopup {
    public Transform _RootT;
    public TweenAlpha _TA;
    public Localization_Method _LevelLM; // 스킬 레벨
    public Localization_Method _NameLM; // 스킬 이름
    public Localization_Method _DescriptionLM;
    public Localization_Method _CountLM; // 액티브 스킬 쿨타임
    public UILabel _CountL;

    private float _Tiemr;

    /// <summary>
    /// _LeftWidth and _RightWidth cache the last label widths seen by Sort, so it repositions only
    /// when a width changes.
    /// </summary>
    private int _HalfNameWidth;
    private int _LeftWidth;
    private int _RightWidth;

    /// <summary>
    /// The "Count" child supplies both a localization component and its raw UILabel.
    /// </summary>
    public void SetUI(Transform rootT) {
        _RootT = rootT;
        _TA = _RootT.GetComponent<TweenAlpha>();
        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "Level":
                _LevelLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            case "Name":
                _NameLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            case "Description":
                _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
            case "Count":
                _CountLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                _CountL = _RootT.GetChild(i).GetComponent<UILabel>();
                break;
            }
        }

        _Tiemr = 0f;

        // Zeroed caches make the first Sort after setup run whenever either label has any width.
        _HalfNameWidth = 0;
        _LeftWidth = 0;
        _RightWidth = 0;
    }

    /// <summary>
    /// The skill index is resolved in two steps: ActiveSkillGetCheck gives the container slot, and
    /// l_SkillNum maps that slot to the ability entry that holds the level and name.
    /// </summary>
    public void Refresh(int index, bool isStart) {
        _TA.ResetToBeginning();
        _TA.PlayForward();

        int num = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillGetCheck(index);
        int num2 = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.l_SkillNum[num];

        // The level text carries a trailing space before it is passed as the key argument.
        StringBuilder level = new StringBuilder(Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[num2]._SkillLevel.ToString());
        level.Append(" ");
        // Index 404 always uses UI_ALRAM_TEXT_11. Every other index picks UI_ALRAM_TEXT_10 when
        // the slot's reinforcement flag is set, and UI_ALRAM_TEXT_11 when it is not.
        if (index != 404) {
            if (Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.l_Reinforcement[num]) {
                _LevelLM.SetKey("UI_ALRAM_TEXT_10", level.ToString());
            }
            else {
                _LevelLM.SetKey("UI_ALRAM_TEXT_11", level.ToString());
            }
        }
        else {
            _LevelLM.SetKey("UI_ALRAM_TEXT_11", level.ToString());
        }

        _NameLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[num2]._SkillData._NameIndex);

        // A positive active time means the skill is running. The count is then shown in blue,
        // computed as (45, 193, 255)/255.
        float time = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillActiveTime(index);
        if (time > 0f) {
            if (isStart) {
                // A start always shows UI_ALRAM_TEXT_12. When the popup is not for a start, the
                // running branch shows UI_ALRAM_TEXT_13 and the other branch shows
                // UI_ALRAM_TEXT_14.
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_12", " ");
            }
            else {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_13", " ");
            }
            NGUITools.SetActive(_CountLM.gameObject, true, false);
            // Index 403 shows the raw time as the argument of UI_ALRAM_TEXT_15; all other skills
            // get text formatted by SetTimerText.
            if (index == 403) {
                _CountLM.SetKey("UI_ALRAM_TEXT_15", time.ToString());
            }
            else {
                _CountLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(time));
            }
            _CountLM.SetColor(new Color(45f / 255f, 193f / 255f, 1f));
        }
        else {
            if (isStart) {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_12", " ");
            }
            else {
                _DescriptionLM.SetKey("UI_ALRAM_TEXT_14", " ");
            }
            // With no active time, index 404 hides and clears the count. Every other skill shows
            // its cooldown in red, computed as (255, 47, 47)/255.
            if (index == 404) {
                NGUITools.SetActive(_CountLM.gameObject, false, false);
                _CountLM.SetKey(string.Empty);
            }
            else {
                NGUITools.SetActive(_CountLM.gameObject, true, false);
                time = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillCoolTime(index);
                _CountLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(time));
                _CountLM.SetColor(new Color(1f, 47f / 255f, 47f / 255f));
            }
        }
    }

    /// <summary>
    /// Centres the level and description labels as a pair. It returns early when the fade has ended
    /// or when neither width changed, so it is cheap to call every frame.
    /// </summary>
    public void Sort() {
        if (TweenEndCheck()) { return; }

        int Left = _LevelLM._TextL.width;
        int Right = _DescriptionLM._TextL.width;

        bool isSort = false;
        if (_LeftWidth != Left) {
            isSort = true;
            _LeftWidth = Left;
        }

        if (_RightWidth != Right) {
            isSort = true;
            _RightWidth = Right;
        }

        if (!isSort) { return; }

        // Integer division truncates toward zero. For example, a left width of 120 and a right
        // width of 80 give an x of 20, while 81 and 80 give 0.
        int identifier = (Left - Right) / 2;

        Vector3 pos = _LevelLM.transform.localPosition;
        pos.x = identifier;
        _LevelLM.transform.localPosition = pos;
        // The description label receives the level label's whole local position, including y and
        // z, not just x.
        _DescriptionLM.transform.localPosition = pos;
    }

    public bool TweenEndCheck() { return (!_TA.isActiveAndEnabled); }
}

/// <summary>
/// Pair of quick-slot buttons, one for bombers and one for fighters. Each button shows a selection
/// circle and a badge counting the upgrades that can be afforded.
/// </summary>
public struct QuickSlotButtonUI {
    public Transform _RootT;

    public bool _IsQuickSlot;

    public Slot_Data[] a_BomberSlot;
    public Slot_Data[] a_FighterSlot;

    public UI_CustomButton _BomberB;
    public UI_CustomButton _FighterB;

    public UISprite _SelectedBomberS;
    public UISprite _SelectedFighterS;
    public UISprite _BomberStackS;
    public UISprite _FighterStackS;
    public UILabel _BomberStackL;
    public UILabel _FighterStackL;

    public void SetUI(Transform rootT) {
        _RootT = rootT;

        _IsQuickSlot = false;

        // The slot arrays are reference types, so these fields point at the same arrays held in
        // the local game data, and Refresh sees their current contents.
        a_BomberSlot = Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot;
        a_FighterSlot = Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot;

        for (int i = 0; i < _RootT.childCount; i++) {
            switch (_RootT.GetChild(i).name) {
            case "QuickSlotBomber":
                _BomberB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                // Each button must have "CircleIcon" and "Stack" children, and the badge label is
                // the first child of "Stack".
                _SelectedBomberS = _BomberB.transform.FindChild("CircleIcon").GetComponent<UISprite>();
                _BomberStackS = _BomberB.transform.FindChild("Stack").GetComponent<UISprite>();
                _BomberStackL = _BomberStackS.transform.GetChild(0).GetComponent<UILabel>();
                break;
            case "QuickSlotFighter":
                _FighterB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                _SelectedFighterS = _FighterB.transform.FindChild("CircleIcon").GetComponent<UISprite>();
                _FighterStackS = _FighterB.transform.FindChild("Stack").GetComponent<UISprite>();
                _FighterStackL = _FighterStackS.transform.GetChild(0).GetComponent<UILabel>();
                break;
            }
        }
    }

    /// <summary>
    /// A slot counts toward the badge only if its icon is not "None", it has a next tier, and the
    /// budget can pay its tier cost. For example, with three slots where one is "None", one is at
    /// its top tier and one is affordable, the badge shows 1. A count of 0 hides the badge.
    /// </summary>
    public void Refresh() {
        NGUITools.SetActive(_SelectedBomberS.gameObject, _BomberB.ActiveCheck(), false);
        NGUITools.SetActive(_SelectedFighterS.gameObject, _FighterB.ActiveCheck(), false);

        int num = 0;
        for (int i = 0; i < a_BomberSlot.Length; i++) {
            if (a_BomberSlot[i]._CurrentTier_Data._IconResource.Equals("None")) { continue; }
            if (a_BomberSlot[i]._NextTier_Data.Count == 0) { continue; }
            if (!Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(a_BomberSlot[i].TierCost())) { continue; }
            num++;
        }
        if (num > 0) {
            NGUITools.SetActive(_BomberStackS.gameObject, true, false);
            _BomberStackL.text = num.ToString();
        }
        else {
            NGUITools.SetActive(_BomberStackS.gameObject, false, false);
        }

        num = 0;
        for (int i = 0; i < a_FighterSlot.Length; i++) {
            if (a_FighterSlot[i]._CurrentTier_Data._IconResource.Equals("None")) { continue; }
            if (a_FighterSlot[i]._NextTier_Data.Count == 0) { continue; }
            if (!Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(a_FighterSlot[i].TierCost())) { continue; }
            num++;
        }
        if (num > 0) {
            NGUITools.SetActive(_FighterStackS.gameObject, true, false);
            _FighterStackL.text = num.ToString();
        }
        else {
            NGUITools.SetActive(_FighterStackS.gameObject, false, false);
        }
    }

    /// <summary>
    /// Turning quick-slot mode off deactivates both buttons. Turning it on deactivates only the
    /// button other than the one passed, and a button that matches neither leaves both as they are.
    /// </summary>
    public void SetQuickSlotStatus(bool isQuickSlot, UI_CustomButton button) {
        _IsQuickSlot = isQuickSlot;

        if (!_IsQuickSlot) {
            _BomberB.Deactive();
            _FighterB.Deactive();
        }
        else {
            if (_BomberB == button) { _FighterB.Deactive(); }
            if (_FighterB == button) { _BomberB.Deactive(); }
        }
    }

    public bool QuickSlotStatusCheck() { return _IsQuickSlot; }
}

/// <summary>
/// Quick-slot panel that shows either a status-and-upgrade panel for an existing plane or a
/// production panel for a new one.
/// </summary>
public struct QuickSlotUI {
    /// <summary>
    /// Down means the plane has no health, Tier means an upgrade is available and affordable, and
    /// NewPlane means the slot has no plane body yet.
    /// </summary>
    public enum Status { None, Down, Tier, NewPlane }

    public Status _Status;

    public UI_CustomButton _PlaneStatusB; // QuickSlot에서 기체 상태 Panel UI
    public PlaneStatusUI _PlaneStatus;

    public UI_CustomButton _NewPlaneB; // QuickSlot에서 기체 생산 Panel UI

    public void SetUI(Transform rootT) {
        for (int i = 0; i < rootT.childCount; i++) {
            switch (rootT.GetChild(i).name) {
            case "QuickPlaneStatus":
                _PlaneStatusB = rootT.GetChild(i).GetComponent<UI_CustomButton>();

                // The nested status struct is bound to the same child as the status button, so it
                // finds HP, Icon and Condition under that child.
                _PlaneStatus = new PlaneStatusUI();
                _PlaneStatus.SetUI(rootT.GetChild(i));

                break;
            case "NewPlane":
                _NewPlaneB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                break;
            }
        }
    }

    public void Refresh(Slot_Data slot_Data) {
        // Zero health is checked first, so a downed plane shows Down even when an upgrade would be
        // affordable.
        if (slot_Data._Air_Method.CheckBody()) {
            if (slot_Data._Air_Method._PlaneStatus._Health == 0) { _Status = Status.Down; }
            else if (slot_Data._NextTier_Data.Count > 0) {
                int cost = slot_Data.TierCost();
                if (Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(cost)) {
                    _Status = Status.Tier;
                }
                else {
                    _Status = Status.None;
                }
            }
            else { _Status = Status.None; }

            _PlaneStatusB.SetActiveGameObject(true);

            // The loop body runs once and breaks, so it only scopes the text builders.
            while (true) {
                StringBuilder name = new StringBuilder(string.Empty);
                StringBuilder level = new StringBuilder(string.Empty);
                StringBuilder cost = new StringBuilder(string.Empty);
                StringBuilder retire = new StringBuilder(string.Empty);
                // The retire time is rounded up, so 4.2 seconds is shown as "5". It is passed even
                // when no retire text is set.
                StringBuilder time = new StringBuilder(Mathf.CeilToInt(slot_Data._RetireTimer).ToString());

                bool check = (slot_Data._NextTier_Data.Count > 0);
                // At the top tier, only the no-more-tiers key is set and the level and cost
                // arguments stay empty.
                if (!check) {
                    name.Append("UI_UTILL_QUICK_TEXT_01"); // 더 이상 올릴 티어가 없습니다.
                }
                else {
                    name.Append("UI_UTILL_QUICK_TEXT_02"); // 티어 업그레이드
                    level.Append(slot_Data._CurrentTier_Data._Tier.ToString());
                    cost.Append(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(slot_Data.TierCost()));
                }

                if (slot_Data._RetireTimer > 0f) {
                    retire.Append("UI_UTILL_QUICK_TEXT_03"); // {ARG1}초에 급속 은퇴됩니다.
                }

                // The argument order is name key, level, cost, an empty slot, retire key, then
                // time.
                _PlaneStatusB.TextChange(name.ToString(), level.ToString(), cost.ToString(), string.Empty, retire.ToString(), time.ToString());
                break;
            }

            _PlaneStatus.Refresh(slot_Data);
            _NewPlaneB.SetActiveGameObject(false);
        } else {
            // 만약 신규기체일 경우
            _Status = Status.NewPlane;
            _PlaneStatusB.SetActiveGameObject(false);

            int cost = 0;
            // New-plane cost depends on the list number: 1 gives 15, 2 gives 30, 3 gives 10, 4
            // gives 20, and any other value leaves 0.
            switch (slot_Data._Air_Method._ListNum) {
            case 1:
                cost = 15;
                break;
            case 2:
                cost = 30;
                break;
            case 3:
                cost = 10;
                break;
            case 4:
                cost = 20;
                break;
            }

            _NewPlaneB.SetActiveGameObject(true);
            _NewPlaneB.TextChange(string.Empty, string.Empty, string.Empty, string.Empty, "UI_UTILL_QUICK_TEXT_04", cost.ToString());
        }
    }

    /// <summary>
    /// Lets callers tell whether a clicked button belongs to this panel.
    /// </summary>
    public bool CheckButton(UI_CustomButton button) {
        if (button == _PlaneStatusB) { return true; }
        if (button == _NewPlaneB) { return true; }

        return false;
    }

    /// <summary>
    /// HP bar, plane icon and retire-warning marker inside the quick-slot status panel.
    /// </summary>
    public struct PlaneStatusUI {
        public UISprite _HPS;
        public UISprite _IconS;
        public GameObject _ConditionG;

        public void SetUI(Transform rootT) {
            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                case "HP":
                    _HPS = rootT.GetChild(i).GetComponent<UISprite>();
                    break;
                case "Icon":
                    _IconS = rootT.GetChild(i).GetComponent<UISprite>();
                    break;
                case "Condition":
                    _ConditionG = rootT.GetChild(i).gameObject;
                    break;
                }
            }
        }

        public void Refresh(Slot_Data slot_Data) {
            bool tierCheck = (slot_Data._NextTier_Data.Count > 0);
            bool resourceCheck = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(slot_Data.TierCost());

            // 기체의 상태를 체크하여 자원이 충분한지 체크
            // HP, 아이콘 셋팅
            SetHP(slot_Data._Air_Method._PlaneStatus.CheckHealth());
            // The icon is shown as active only when both a next tier exists and its cost is
            // affordable.
            SetIcon(slot_Data._Plane_Data._PlanIconResource, (tierCheck && resourceCheck));
            // The condition marker appears while a retire countdown is running.
            SetCondition((slot_Data._RetireTimer > 0f));
        }

        public void SetHP(float value) {
            _HPS.fillAmount = value;
        }

        public void SetIcon(string resourceName, bool isAcitve) {
            _IconS.spriteName = resourceName;
            Color color = Color.black;
            if (!isAcitve) {
                // Multiplying a Unity Color by a float scales all four channels, so the inactive
                // icon is grey and its alpha is also 83/255.
                color = (Color.white * (83f / 255f));
            }
            _IconS.color = color;
        }

        public void SetCondition(bool isCondition) {
            NGUITools.SetActive(_ConditionG.gameObject, isCondition, false);
        }
    }
}

/// <summary>
/// Panel for the time-limited historical mode that shows the event, its rewards and a start button.
/// Once the mode has been started, the panel is frozen.
/// </summary>
public struct HistoricalModePopup {
    public Transform _RootT;
    public Localization_Method _NameLM;
    public Localization_Method _LastWaitTimeLM; // 오픈, 종료
    public UILabel _LastWaitTimerL; // 기간
    public UITexture _ImageT;
    public Localization_Method _DescriptionLM;
    public Localization_Method _RewardList01LM;
    public Localization_Method _IsGetDecalLM;
    public Localization_Method _RewardList02LM;
    public UI_CustomButton _StartB;

    private bool _IsStart;

    /// <summary>
    /// Every child is found by an exact name, so each of these children must exist under the root.
    /// </summary>
    public void SetUI(Transform rootT) {
        _RootT = rootT;

        _NameLM = _RootT.FindChild("Name").GetComponent<Localization_Method>();
        _LastWaitTimeLM = _RootT.FindChild("LastWaitTime").GetComponent<Localization_Method>();
        _LastWaitTimerL = _RootT.FindChild("LastWaitTimer").GetComponent<UILabel>();
        _ImageT = _RootT.FindChild("Image").GetComponent<UITexture>();
        _DescriptionLM = _RootT.FindChild("Description").GetComponent<Localization_Method>();
        _RewardList01LM = _RootT.FindChild("RewardList01").GetComponent<Localization_Method>();
        // The decal-owned label is the first child of the first reward label.
        _IsGetDecalLM = _RewardList01LM.transform.GetChild(0).GetComponent<Localization_Method>();
        _RewardList02LM = _RootT.FindChild("RewardList02").GetComponent<Localization_Method>();
        _StartB = _RootT.FindChild("Start").GetComponent<UI_CustomButton>();

        _IsStart = false;
    }

    /// <summary>
    /// Does nothing while the panel is hidden or once LoadMode has run. The flag from IsActive
    /// picks both the open/close wording and whether the start button can be pressed.
    /// </summary>
    public void Refresh() {
        if (!_RootT.gameObject.activeSelf) { return; }
        if (_IsStart) { return; }

        bool check = Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsActive();

        _NameLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeInfo_Data._EventNameIndex);
        _LastWaitTimeLM.SetKey(check ? "UI_HISTORICAL_OPENNING_TEXT_02" : "UI_HISTORICAL_OPENNING_TEXT_03");
        _LastWaitTimerL.text = Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.LastRefreshTime();

        _ImageT.mainTexture = Load_Manager._Load_Manager.SelectHistoricalModeImage(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeInfo_Data._EventResourceIndex);
        _DescriptionLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeInfo_Data._EventDescriptionIndex);

        // Both reward lines use entry 1 of the half-reward and full-reward lists, passed with
        // their matching result values.
        _RewardList01LM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[1], Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]);
        // The extra decal label is shown only when the reward type is "도색" and the decal at the
        // result index is already owned. It then shows that decal's default order count, converted
        // through the order data.
        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfReward[1]._RewardStatusIndex.Equals("도색")) {
            if (Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]]._IsGet) {
                int order = Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_HarfRewardResult[1]]._PlaneDecal_Data._DefaultOrders;
                _IsGetDecalLM.SetKey("UI_HISTORICAL_REWARD_TEXT_07", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertText(order));
                NGUITools.SetActive(_IsGetDecalLM.gameObject, true, false);
            }
            else {
                NGUITools.SetActive(_IsGetDecalLM.gameObject, false, false);
            }
        }
        else {
            NGUITools.SetActive(_IsGetDecalLM.gameObject, false, false);
        }

        Vector3 pos = _RewardList01LM.transform.localPosition;
        // When the extra label is visible, the reward line is shifted left by half that label's
        // width; for example, a width of 140 gives an x of -70. Otherwise the line is centred at
        // 0.
        if (_IsGetDecalLM.gameObject.activeSelf) { pos.x = _IsGetDecalLM._TextL.width * -0.5f; }
        else { pos.x = 0f; }
        _RewardList01LM.transform.localPosition = pos;

        _RewardList02LM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullReward[1], Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.l_FullRewardResult[1]);

        _StartB.SetPossibleButton(check);

        // The button shows UI_HISTORICAL_BTN_NAME_08 when the mode is active and
        // UI_HISTORICAL_BTN_NAME_01 when it is not.
        if (!check) { _StartB.TextChange("UI_HISTORICAL_BTN_NAME_01", string.Empty); }
        else { _StartB.TextChange("UI_HISTORICAL_BTN_NAME_08", string.Empty); }
    }

    /// <summary>
    /// Flips the panel's own active flag; the Refresh guard then skips updates while the panel is
    /// hidden.
    /// </summary>
    public void Toggle() { NGUITools.SetActive(_RootT.gameObject, !_RootT.gameObject.activeSelf, false); }

    /// <summary>
    /// One-shot start of the mode. The flag is set before the mode starts and the UI fades, so
    /// repeated calls and later Refresh calls return at once.
    /// </summary>
    public void LoadMode() {
        if (_IsStart) { return; }

        _IsStart = true;
        Load_Manager._Load_Manager._LocalGame_Data.HistoricalModeStart();
        UI_Manager._UI_Manager.FadeInUI();
    }
}
