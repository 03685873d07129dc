/*
 * Shows a scrollable list of daily rewards, with one slot for each entry in
 * _SODailyReward_Data.l_Data. SetUI binds the widgets, creates every slot under the scroll
 * control, and draws the slots using the stored _Stack and DailyStackCheck(). Refresh runs once
 * per _Init cycle. It writes the remaining order total into the description, redraws the slots,
 * and centers the scroll. GetReward clears _Init, toggles the panel and then claims the reward, so
 * the next Refresh draws the list again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public struct DayOnceRewardPopup {

    public Transform _RootT;

    public UILabel _NameL;
    public Localization_Method _DescriptionLM;

    /// <summary>
    /// Set by Refresh and cleared by SetUI and GetReward. Closing the panel with Toggle alone
    /// leaves it set, so reopening skips the redraw.
    /// </summary>
    private bool _Init;
    public UI_ScrollControl _DayOnceRewardScroll;

    public List<DayOnceRewardSlotUI> l_DayOnceRewardSlot;

    public void SetUI(Transform rootT) {
        this._RootT = rootT;

        for (int i = 0; i < this._RootT.childCount; i++) {
            switch (this._RootT.GetChild(i).name) {

                case "Name":
                this._NameL = _RootT.GetChild(i).GetComponent<UILabel>();
                break;
                case "Description":
                this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
                case "ScrollFrame_V":
                this._DayOnceRewardScroll = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_ScrollControl>();
                // The slot list is created only when a "ScrollFrame_V" child exists. SetSlotUI
                // adds to this list later.
                this._DayOnceRewardScroll.SetSetting();

                this.l_DayOnceRewardSlot = new List<DayOnceRewardSlotUI>();
                break;
            }
        }

        this._Init = false;

        int stack = Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data._Stack;
        int renewalStack = Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data.DailyStackCheck();

        // The stored _Stack is passed in as lastStack.
        SetSlotUI(stack, renewalStack);
    }

    public void Refresh() {

        if(this._RootT.gameObject.activeSelf == false) {
            return;
        }
        else if(this._Init == true) {
            return;
        }

        this._Init = true;

        int lastStack = Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data._Stack;
        int renewalStack = Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data.DailyStackCheck();

        StringBuilder builder = new StringBuilder("[c][#Color]<#T>[-][/c]");
        
        int totalOrder = 0;

        // Sums the orders from index lastStack to the end. For example, with 7 entries and
        // lastStack 4, it adds entries 4, 5 and 6. When lastStack is at or past the count, the
        // total is 0.
        for(int i = lastStack; i < Load_Manager._Load_Manager._SODailyReward_Data.l_Data.Count; i++) {
            totalOrder += Load_Manager._Load_Manager._SODailyReward_Data.l_Data[i]._RewardOrders;
        }

        // The placeholder is filled first. The color then becomes "79C7D5".
        builder.Replace("<#T>", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(totalOrder));
        builder.Replace("#Color", ColorUtility.ToHtmlStringRGB(new Color(121.0f / 255.0f, 199.0f / 255.0f, 213.0f / 255.0f)));

        // The description keeps its existing key and only takes the new argument.
        this._DescriptionLM.SetKey(this._DescriptionLM._Key, builder.ToString());

        this.SetScroll(lastStack, renewalStack);

        this._DayOnceRewardScroll.SetSlotScroll(renewalStack, UI_ScrollControl.ScrollSortMode.Center);
    }

    public void SetScroll(int lastStack, int renewalStack) {
        for (int i = 0; i < this.l_DayOnceRewardSlot.Count; i++) {
            this.l_DayOnceRewardSlot[i].Refresh(lastStack, renewalStack);
        }
    }

    public void SetSlotUI(int lastStack, int renewalStack) {

        for (int i = 0; i < Load_Manager._Load_Manager._SODailyReward_Data.l_Data.Count; i++) {

            DayOnceRewardSlotUI temp = new DayOnceRewardSlotUI();
            // Each new slot gets a fresh child from the scroll control and its data index i.
            temp.SetUI(this._DayOnceRewardScroll.AddChildList(), i);

            // Slots are stored by value. Refresh changes only the widgets they reference, not
            // struct fields, so SetScroll can call it on the copies returned by the list.
            temp.Refresh(lastStack, renewalStack);

            this.l_DayOnceRewardSlot.Add(temp);
        }
    }

    public void Toggle() {

        NGUITools.SetActive(this._RootT.gameObject, !this._RootT.gameObject.activeSelf);
    }

    /// <summary>
    /// The order matters. The flag is cleared first, then the panel is toggled, then the data
    /// claims the reward.
    /// </summary>
    public void GetReward() {
        this._Init = false;
        this.Toggle();

        Load_Manager._Load_Manager._LocalGame_Data._DayOnceReward_Data.GetReward();
    }


    [System.Serializable]
    public struct DayOnceRewardSlotUI {

        public Transform _RootT;

        public int _SlotNum;

        public UISprite _CheckS;
        public UISprite _IsGetS;

        public UIPanel _RewardP;
        public Localization_Method _NameLM;
        public Localization_Method _CostLM;

        public UILabel _NameL;
        public UILabel _CostL;

        public UI_CustomButton _GetRewardB;

        public void SetUI(Transform rootT, int slotNum) {

            this._RootT = rootT;
            this._SlotNum = slotNum;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {

                    case "Check":
                    this._CheckS = this._RootT.GetChild(i).GetComponent<UISprite>();
                    this._IsGetS = this._RootT.GetChild(i).GetChild(0).GetComponent<UISprite>();
                    break;
                        
                    case "Reward":
                    this._RewardP = this._RootT.GetChild(i).GetComponent<UIPanel>();
                    // "Name" and "Cost" each provide both a localization component and the label
                    // that it colors.
                    this._NameLM = this._RootT.GetChild(i).FindChild("Name").GetComponent<Localization_Method>();
                    this._CostLM = this._RootT.GetChild(i).FindChild("Cost").GetComponent<Localization_Method>();

                    this._NameL = this._RootT.GetChild(i).FindChild("Name").GetComponent<UILabel>();
                    this._CostL = this._RootT.GetChild(i).FindChild("Cost").GetComponent<UILabel>();
                    break;

                    case "GetReward":
                    this._GetRewardB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                    break;
                }
            }
        }

        public void Refresh(int lastStack, int renewalStack) {

            DailyReward_Data data = Load_Manager._Load_Manager._SODailyReward_Data.l_Data[_SlotNum];

            this._NameLM.SetKey("UI_DALIY_REWARD_TEXT_03", data._RewardCount.ToString());
            this._CostLM.SetKey("UI_DALIY_REWARD_TEXT_04",
                                   Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(data._RewardOrders));

            // Both stacks shift to zero-based slot numbers. With renewalStack 3, slot 2 is the
            // current day, and slots 0 and 1 show the received mark.
            lastStack -= 1;
            renewalStack -= 1;

            NGUITools.SetActive(_IsGetS.gameObject, (_SlotNum < renewalStack));

            // The current slot is drawn bright at full scale. Every other slot is gray at 0.67
            // scale.
            if (_SlotNum == renewalStack) {
                Color color = new Color(233.0f / 255.0f, 234.0f / 255.0f, 236.0f / 255.0f);

                this._CheckS.color = color;

                this._NameL.color = new Color(147.0f / 255.0f, 255.0f / 255.0f, 51.0f / 255.0f);
                this._CostL.color = color;

                this._RewardP.transform.localScale = Vector3.one * 1.0f;
            }
            else {

                Color color = new Color(142.0f / 255.0f, 142.0f / 255.0f, 142.0f / 255.0f);

                this._CheckS.color = color;

                this._NameL.color = color;
                this._CostL.color = color;

                this._RewardP.transform.localScale = Vector3.one * 0.670f;
            }

            // The claim button appears only on the current slot, and only while the stored stack
            // is behind the renewal stack. For example, _Stack 2 and renewal 3 give 1 < 2 after
            // the shift, so the button is shown. Equal values hide it.
            this._GetRewardB.SetActiveGameObject(_SlotNum == renewalStack && lastStack < renewalStack);
        }

        public bool CheckButton(UI_CustomButton button) {
            return (this._GetRewardB == button);
        }
    }
}
