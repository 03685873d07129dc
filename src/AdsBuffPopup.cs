/*
 * Runs a popup that offers buffs through ads. SetUI binds child widgets by name, including four
 * buff slots. Every other member reads fields bound there, so SetUI must run first. Refresh asks
 * AD_Manager about five ad types: one for each slot plus a trailing one for the Continue button.
 * It then picks the description text and updates the timer, buff count and buttons from
 * Load_Manager's local game data. OpenAds and CloseAds show or hide the root and report whether
 * anything changed. CheckButton sends a clicked button to the matching ad view.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This is a struct, so a copy made by assignment has its own fields. SetUI on a copy does not bind
/// the original.
/// </summary>
public struct AdsBuffPopup {

    public Transform _RootT;

    public Localization_Method _DescriptionLM;
    public UILabel _TimerL;
    public UILabel _BuffCountL;

    public AdSlotUI[] a_AdsSlot;

    public UI_CustomButton _ContinueB;

    public void SetUI(Transform rootT) {
        this._RootT = rootT;

        // These are four default AdSlotUI values. Indexing the array gives the element itself, so
        // a_AdsSlot[n].SetUI fills the stored slot and not a temporary copy.
        this.a_AdsSlot = new AdSlotUI[4];

        // Children whose names match no case are ignored. If an expected child is missing, its
        // field stays null, or its slot stays unbound.
        for (int i = 0; i < rootT.childCount; i++) {
            switch (rootT.GetChild(i).name) {
                case "Description":
                this._DescriptionLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                break;
                case "Timer":
                // The timer label sits on the first child of the "Timer" object, not on the object
                // itself.
                this._TimerL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                break;
                case "BuffCount":
                this._BuffCountL = rootT.GetChild(i).GetComponent<UILabel>();
                break;
                case "Buff01":
                this.a_AdsSlot[0].SetUI(rootT.GetChild(i));
                break;
                case "Buff02":
                this.a_AdsSlot[1].SetUI(rootT.GetChild(i));
                break;
                case "Buff03":
                this.a_AdsSlot[2].SetUI(rootT.GetChild(i));
                break;
                case "Buff04":
                this.a_AdsSlot[3].SetUI(rootT.GetChild(i));
                break;
                case "Continue":
                this._ContinueB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                break;
            }
        }
    }

    public void Refresh() {

        AdsContainer data = Load_Manager._Load_Manager._LocalGame_Data._AdsContainer;

        bool isAd = false;
        List<bool> l_AdActive = new List<bool>();

        // The loop runs Length + 1 = 5 times. Entries 0–3 go to the slots in SetButton, and entry
        // 4 is read only as the last element, for the Continue button.
        for (int i = 0; i < (this.a_AdsSlot.Length + 1); i++) {

            l_AdActive.Add(AD_Manager._AD_Manager._AdsControl.PopupAdActive(AD_Manager._AD_Manager._AdsControl.AdTypeSelect(i)));

            if (l_AdActive[i] == true) {
                isAd = true;
            }

        }

        // If any of the five ads is available, the text is 01 when BuffCount() is under 5 and 02
        // otherwise. For example, a count of 3 gives 01. If no ad is available at all, the text is
        // 03.
        if (isAd) {
            if (Load_Manager._Load_Manager._LocalGame_Data.BuffCount() < 5) {
                this._DescriptionLM.SetKey("UI_BUFFPOPUP_TEXT_01");
            }
            else {
                this._DescriptionLM.SetKey("UI_BUFFPOPUP_TEXT_02");
            }
        }
        else {
            this._DescriptionLM.SetKey("UI_BUFFPOPUP_TEXT_03");
        }

        this.SetTime(data._Timer);
        this.SetBuffCount();
        // SetButton takes the list built above, so it has to run after the loop.
        this.SetButton(data, l_AdActive);
    }

    public void SetTime(float timer) {
        this._TimerL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(timer);
    }

    public void SetBuffCount() {
        // This produces text such as "3/5". The maximum of 5 is written here as fixed text.
        System.Text.StringBuilder builder = new System.Text.StringBuilder(Load_Manager._Load_Manager._LocalGame_Data.BuffCount().ToString());
        builder.Append("/5");

        this._BuffCountL.text = builder.ToString();
    }

    public void SetButton(AdsContainer data, List<bool> l_AdActive) {

        // Each slot receives its own ad flag, index 0–3. The fifth flag is not passed to any slot.
        for (int i = 0; i < this.a_AdsSlot.Length; i++) {
            this.a_AdsSlot[i].Refresh(i, l_AdActive[i]);
        }

        // Continue is shown only when all three hold: the buff count is at its maximum, the
        // container timer is below GetBuffTimer(0), and the trailing ad is available.
        this._ContinueB.SetActiveGameObject(Load_Manager._Load_Manager._LocalGame_Data.IsBuffCountMax()
                                            && data._Timer < Load_Manager._Load_Manager._LocalGame_Data._AdsContainer.GetBuffTimer(0)
                                            && l_AdActive[l_AdActive.Count - 1]);
    }

    public bool OpenAds() {

        // If the popup is already open, it returns false and does not refresh.
        if (this._RootT.gameObject.activeSelf) {
            return false;
        }

        // The root is activated first, then Refresh fills it in.
        NGUITools.SetActive(this._RootT.gameObject, true);
        this.Refresh();

        return true;
    }

    public bool CloseAds() {

        // If the popup is already hidden, it returns false and changes nothing.
        if (this._RootT.gameObject.activeSelf == false) {
            return false;
        }

        NGUITools.SetActive(this._RootT.gameObject, false);

        return true;
    }

    public void CheckButton(UI_CustomButton button) {
        for (int i = 0; i < this.a_AdsSlot.Length; i++) {
            // A slot button opens that slot's ad and returns at once, so the popup stays open.
            if (this.a_AdsSlot[i].CheckButton(button)) {
                AD_Manager._AD_Manager._AdsControl.PopupAdView(AD_Manager._AD_Manager._AdsControl.AdTypeSelect(i));
                return;
            }
        }

        // The Continue button requests the BuffContinue ad and then falls through to CloseAds. Any
        // other button just closes the popup.
        if(this._ContinueB == button) {
            AD_Manager._AD_Manager._AdsControl.PopupAdView(AdType.BuffContinue);
        }

        this.CloseAds();
    }


    [System.Serializable]
    public struct AdSlotUI {

        public UI_CustomButton _AdsB;

        public UILabel _LevelL;
        public UILabel _EffectL;

        public void SetUI(Transform rootT) {
            this._AdsB = rootT.GetComponent<UI_CustomButton>();

            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "Level":
                    this._LevelL = rootT.GetChild(i).GetComponent<UILabel>();
                    break;
                    case "Effect":
                    this._EffectL = rootT.GetChild(i).GetComponent<UILabel>();
                    break;
                }
            }
        }

        public void Refresh(int categoryNum, bool adActive) {

            AdsContainer data = Load_Manager._Load_Manager._LocalGame_Data._AdsContainer;

            // Despite their names, buffMax is true when the category is not at its maximum, and
            // countMax is true when the total buff count is not at its maximum.
            bool buffMax = (!Load_Manager._Load_Manager._LocalGame_Data.IsBuffMax(categoryNum));
            bool countMax = (!Load_Manager._Load_Manager._LocalGame_Data.IsBuffCountMax());

            // The ad button is usable only when the category can still level up, the buff count
            // has room, and the ad is available.
            this._AdsB.SetPossibleButton((buffMax) && countMax && adActive);

            // The stored level is clamped to the range 0–2. A stored 5 is shown and used as 2.
            int level = Mathf.Clamp(data.a_Level[categoryNum], 0, 2);

            // A category that can still rise shows "Lv" plus the level, such as "Lv1". Otherwise
            // it shows "Max".
            if (buffMax) {
                System.Text.StringBuilder levelBuilder = new System.Text.StringBuilder("Lv");
                levelBuilder.Append(level.ToString());

                this._LevelL.text = levelBuilder.ToString();
            }
            else {
                this._LevelL.text = "Max";
            }

            this._AdsB.TextChange(data.a_Buff_Data[categoryNum]._EffectDescriptionIndex, string.Empty);

            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Each pass appends a new tagged entry. Replace then fills only that entry's
            // placeholders, because earlier entries no longer contain them. The entry at index
            // level−1 is green and the others are gray. For example, level 1 with values 10 and 20
            // in category 0 gives "[c][93C83D]+10%[-][/c] / [c][8D8D8D]+20%[-][/c]". At level 0,
            // neither entry is green.
            for (int i = 0; i < 2; i++) {

                if (i > 0) {
                    builder.Append(" / ");
                }

                builder.Append("[c][#Color]<#T>[-][/c]");

                if (i != level - 1) {
                    builder.Replace("#Color", ColorUtility.ToHtmlStringRGB(new Color(141.0f / 255.0f, 141.0f / 255.0f, 141.0f / 255.0f)));
                }
                else {
                    builder.Replace("#Color", ColorUtility.ToHtmlStringRGB(new Color(147.0f / 255.0f, 200.0f / 255.0f, 61.0f / 255.0f)));
                }

                System.Text.StringBuilder effectBuilder = new System.Text.StringBuilder("+");

                float value = data.a_Buff_Data[categoryNum].a_EffectValue[i];

                // Categories 0, 1 and 3 add "%" and category 2 adds "s". Any other category leaves
                // just "+".
                switch (categoryNum) {

                    case 0: effectBuilder.Append(value.ToString()); effectBuilder.Append("%"); break;
                    case 1: effectBuilder.Append(value.ToString()); effectBuilder.Append("%"); break;
                    case 2: effectBuilder.Append(value.ToString()); effectBuilder.Append("s"); break;
                    case 3: effectBuilder.Append(value.ToString()); effectBuilder.Append("%"); break;
                }

                builder.Replace("<#T>", effectBuilder.ToString());
            }

            this._EffectL.text = builder.ToString();
        }
        
        public bool CheckButton(UI_CustomButton button) {
            return (button == this._AdsB);
        }
    }
}
