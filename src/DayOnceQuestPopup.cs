/*
 * Shows a daily-quest panel with three quest cells. SetUI binds the description, the stack-count
 * label and three slot structs. Refresh runs only while the panel is active and the quest data
 * reports ready. It sets the description with a time text argument, refreshes each slot by its
 * index, and shows the daily stack count. GetReward finds the slot whose Complete button was
 * pressed, claims that index's reward, and refreshes. Each slot reads its quest, progress and
 * rewards from Load_Manager's daily-quest data, using the slot index as the quest type.
 */
using UnityEngine;

public struct DayOnceQuestPopup {

    public Transform _RootT;

    public Localization_Method _DescriptionLM;
    public UILabel _StackCountL;

    public DayOnceQuestSlotUI[] a_DayOnceQuestSlot;

    public void SetUI (Transform rootT) {

        this._RootT = rootT;

        // There are three slots. A cell missing from the hierarchy leaves its slot at default,
        // with null fields, and SetSlotUI still refreshes it.
        this.a_DayOnceQuestSlot = new DayOnceQuestSlotUI[3];

        for (int i = 0; i < _RootT.childCount; i++) {
            switch (this._RootT.GetChild(i).name) {

                case "Description":
                this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                break;
                case "StackCount":
                // The stack count is shown on the first child of the "StackCount" object.
                this._StackCountL = this._RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                break;
                case "QuestCell01":
                this.a_DayOnceQuestSlot[0] = new DayOnceQuestSlotUI();
                this.a_DayOnceQuestSlot[0].SetUI(this._RootT.GetChild(i));
                break;
                case "QuestCell02":
                this.a_DayOnceQuestSlot[1] = new DayOnceQuestSlotUI();
                this.a_DayOnceQuestSlot[1].SetUI(this._RootT.GetChild(i));
                break;
                case "QuestCell03":
                this.a_DayOnceQuestSlot[2] = new DayOnceQuestSlotUI();
                this.a_DayOnceQuestSlot[2].SetUI(this._RootT.GetChild(i));
                break;
            }
        }
    }

    public void Refresh() {
        // Toggle does not refresh. Opening the panel needs a separate Refresh call, and that call
        // does nothing while the panel is hidden or the quest data is not ready.
        if(this._RootT.gameObject.activeSelf == false) {
            return;
        }

        if(Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.QuestReady() == false) {
            return;
        }

        this._DescriptionLM.SetKey("UI_DALIY_MISSION_TEXT_02", Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.TimeControl());

        this.SetSlotUI();

        this._StackCountL.text = Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.DailyStackCheck().ToString();
    }

    public void SetSlotUI() {

        for(int i = 0; i < this.a_DayOnceQuestSlot.Length; i++) {
            this.a_DayOnceQuestSlot[i].Refresh(i);
        }
    }

    public void Toggle() {
        NGUITools.SetActive(this._RootT.gameObject, !this._RootT.gameObject.activeSelf);
    }

    /// <summary>
    /// The loop stops at the first matching slot. If no slot matches, nothing is claimed, but the
    /// panel is still refreshed.
    /// </summary>
    public void GetReward(UI_CustomButton button) {
        for (int i = 0; i < this.a_DayOnceQuestSlot.Length; i++) {
            if(this.a_DayOnceQuestSlot[i].CheckButton(button)) {
                Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.GetReward(i);
                break;
            }
        }

        this.Refresh();
    }

    [System.Serializable]
    public struct DayOnceQuestSlotUI {

        public Transform _RootT;

        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;
        public UISprite[] a_RewardStatusS;
        public Localization_Method[] a_RewardStatusLM;
        public UI_CustomButton _CompleteB;
        public UISprite _BackgroundS;

        public void SetUI(Transform rootT) {
            this._RootT = rootT;

            // Status01 and Status02 fill index 0 and index 1. Each label is the first child of its
            // status sprite.
            this.a_RewardStatusS = new UISprite[2];
            this.a_RewardStatusLM = new Localization_Method[2];

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "Name":
                    this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                    break;
                    case "Description":
                    this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                    break;
                    case "Status01":
                    this.a_RewardStatusS[0] = this._RootT.GetChild(i).GetComponent<UISprite>();
                    this.a_RewardStatusLM[0] = this._RootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                    break;
                    case "Status02":
                    this.a_RewardStatusS[1] = this._RootT.GetChild(i).GetComponent<UISprite>();
                    this.a_RewardStatusLM[1] = this._RootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                    break;
                    case "Complete":
                    this._CompleteB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                    break;
                    case "Background":
                    this._BackgroundS = this._RootT.GetChild(i).GetComponent<UISprite>();
                    break;
                }
            }
        }

        public void Refresh(int type) {

            DailyQuest_Data data = Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.GetQuestByType(type);

            // When the quest's _Index is zero, only the child named "EndCell" stays visible and
            // the method stops after this loop. Otherwise "EndCell" is hidden and every other
            // child is shown.
            for (int i = 0; i < this._RootT.childCount; i++) {
                if (data._Index == .0f) {
                    NGUITools.SetActive(this._RootT.GetChild(i).gameObject, (this._RootT.GetChild(i).name.Equals("EndCell")));
                }
                else {
                    NGUITools.SetActive(this._RootT.GetChild(i).gameObject, !(this._RootT.GetChild(i).name.Equals("EndCell")));
                }
            }

            if (data._Index == .0f) {
                return;
            }

            // Builds the progress text for the name key. For example, a stack of 2 against a
            // condition of 5 gives "(2/5)".
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            
            stringBuilder.Append("(");
            stringBuilder.Append(Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.a_Stack[type]);
            stringBuilder.Append("/");
            stringBuilder.Append(data._ConditionValue);
            stringBuilder.Append(")");

            this._NameLM.SetKey(data._NameIndex, stringBuilder.ToString());
            this._DescriptionLM.SetKey(data._DescriptionIndex, data._ConditionValue.ToString());

            // One quest check drives both reward rows and the Complete button.
            bool questCheck = Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.QuestCheck(type);

            for (int i = 0; i < 2; i++) {

                // Row 0 uses the slot's own type, 0–2, so slot 1 shows reward text 02 with an
                // order amount. Row 1 changes type to 3, so every cell's second row shows reward
                // text 04.
                if (i == 1) {
                    type = 3;
                }

                this.a_RewardStatusS[i].color = UI_Manager._UI_Manager.GetAttainmentColor(questCheck);

                // Both rows switch between the On and Off icons together, according to questCheck.
                if (questCheck) {
                    this.a_RewardStatusS[i].spriteName = "Img_Icon_Condition_On";
                }
                else {
                    this.a_RewardStatusS[i].spriteName = "Img_Icon_Condition_Off";
                }

                stringBuilder = new System.Text.StringBuilder();

                // RewardCheck is called for the current row's type. In the type 3 case the value
                // goes unused, and ConvertText(1) is shown instead.
                int rewardValue = Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.RewardCheck(type);

                switch (type) {
                    case 0:
                    this.a_RewardStatusLM[i].SetKey("UI_DALIY_MISSION_REWARD_TEXT_01",
                                                    Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(rewardValue));
                    break;
                    case 1:
                    this.a_RewardStatusLM[i].SetKey("UI_DALIY_MISSION_REWARD_TEXT_02",
                                                    Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(rewardValue));
                    break;
                    case 2:
                    this.a_RewardStatusLM[i].SetKey("UI_DALIY_MISSION_REWARD_TEXT_03",
                                                    Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText(rewardValue));
                    break;
                    case 3:
                    this.a_RewardStatusLM[i].SetKey("UI_DALIY_MISSION_REWARD_TEXT_04",
                                                    Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.ConvertText(1));
                    break;
                }

                // The text color follows the type in use, so row 1 always takes the color for type
                // 3.
                this.a_RewardStatusLM[i].SetColor(UI_Manager._UI_Manager.GetCostColor(type));
            }

            this._CompleteB.SetPossibleButton(questCheck);
        }

        public bool CheckButton(UI_CustomButton button) {
            return (this._CompleteB == button);
        }
    }
}
