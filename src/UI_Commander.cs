/*
 * Drives the commander screen of an NGUI interface. The constructor walks a fixed layout of child
 * names under the root transform and caches labels, sprites and UI_CustomButton components into
 * nested structs for the return, uniform, medal and medal-craft panels. Button handlers on
 * UI_Commander forward to those structs, which read and change game state through the Load_Manager
 * singleton's local game data and then redraw their own widgets. The panels are structs held in
 * fields, and calls made through those fields change the stored values, so selection lists, flags
 * and uniform numbers persist between clicks. The constructor must run before any handler, because
 * every handler uses the cached references.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 사령관 설정
/// 
/// 구성
/// 
/// 복귀, 제복, 훈장 설정
/// </summary>
[System.Serializable]
public class UI_Commander
{
    /// <summary>
    /// Root of the commander screen. The constructor looks up its direct children "ButtonFrame" and
    /// "InfoFrame" by name.
    /// </summary>
    public Transform _ThisT = null;

    public Transform _ButtonFrameT = null;
    public Transform _InfoFrameT = null;

    /// <summary>
    /// Tracks the top-level tab that is showing. Update refreshes the fame text only while this is
    /// Commander.
    /// </summary>
    public CategoryName _NowSelectedCartegory = CategoryName.Commander;

    public enum CategoryName
    {
        Commander,
        Achievement
    }



    // 사령관
    public UILabel _FameL = null;
    /// <summary>
    /// Holds the fame value. It is taken from the first child of the "Fame" caption label.
    /// </summary>
    public UILabel _FameCountL = null;

    /// <summary>
    /// Holds three separate panel states. _MedalCategory here is a different instance from the one
    /// nested inside _UniformCategory. This one keeps _UniformNum at -1, which its create-medal
    /// methods require before they act.
    /// </summary>
    public ReturnCategory _ReturnCategory;
    public UniformCategory _UniformCategory;
    public MedalCategory _MedalCategory;

    /// <summary>
    /// Children are matched purely by name, so a renamed or missing child leaves its field unset.
    /// "Achievement" and "ScrollFrame_H" are recognised, but nothing is cached from them.
    /// </summary>
    public UI_Commander(Transform rootT)
    {
        _ThisT = rootT;

        _ButtonFrameT = _ThisT.FindChild("ButtonFrame");
        _InfoFrameT = _ThisT.FindChild("InfoFrame");

        _NowSelectedCartegory = CategoryName.Commander;

        for (int i = 0; i < _InfoFrameT.childCount; i++)
        {
            switch (_InfoFrameT.GetChild(i).name)
            {
                case "Commander":
                    for (int j = 0; j < _InfoFrameT.GetChild(i).childCount; j++)
                    {
                        switch (_InfoFrameT.GetChild(i).GetChild(j).name)
                        {
                            case "ScrollFrame_H":
                                break;
                            case "Fame":
                                _FameL = _InfoFrameT.GetChild(i).GetChild(j).GetComponent<UILabel>();
                                _FameCountL = _InfoFrameT.GetChild(i).GetChild(j).GetChild(0).GetComponent<UILabel>();
                                break;
                            // The inner "InfoFrame" is expected to hold "Return", "Uniform" and
                            // "Medal" children. Each panel struct is created and then given its
                            // subtree to cache.
                            case "InfoFrame":
                                _ReturnCategory = new ReturnCategory();
                                _ReturnCategory.SetUI(_InfoFrameT.GetChild(i).GetChild(j).FindChild("Return"));

                                _UniformCategory = new UniformCategory();
                                _UniformCategory.SetUI(_InfoFrameT.GetChild(i).GetChild(j).FindChild("Uniform"));

                                _MedalCategory = new MedalCategory();
                                _MedalCategory.SetUI(_InfoFrameT.GetChild(i).GetChild(j).FindChild("Medal"));
                                break;
                        }
                    }
                    break;
                case "Achievement":
                    break;
            }
        }
    }

    /// <summary>
    /// Writes the value first, then offsets the caption so that caption and value together are
    /// centred on x = 0. With widths 120 and 80, the caption moves to x = -100.
    /// </summary>
    public void SetFame(string value)
    {
        _FameCountL.text = value;

        Vector3 temp_Position = _FameL.transform.localPosition;
        temp_Position.x = -(_FameL.width + _FameCountL.width) * 0.5f;
        _FameL.transform.localPosition = temp_Position;
    }

    /// <summary>
    /// Activates the named top-level tab button and lets it swap the button and info visuals under
    /// InfoFrame. It then runs SetFrame for the tab's own setup.
    /// </summary>
    public void InitFrame(string name)
    {
        UI_CustomButton _CustomButton = _ButtonFrameT.FindChild(name).GetComponent<UI_CustomButton>();
        _CustomButton.Active();
        _CustomButton.CategoryButtonChange();
        _CustomButton.CategoryInfoChange(_InfoFrameT);

        SetFrame(name);
    }

    /// <summary>
    /// Choosing Commander also forces the inner sub-tab back to "Return" through a fixed hierarchy
    /// path, then refreshes the return panel. Names other than "Commander" and "Achievement" are
    /// ignored.
    /// </summary>
    public void SetFrame(string name)
    {
        switch (name)
        {
            case "Commander":
                {
                    _NowSelectedCartegory = CategoryName.Commander;

                    UI_CustomButton _CustomButton = _InfoFrameT.Find("Commander/ScrollFrame_H/Scroll View/UIWrap Content/ButtonFrame/Return").GetComponent<UI_CustomButton>();
                    _CustomButton.Active();
                    _CustomButton.CategoryButtonChange();
                    _CustomButton.CategoryInfoChange(_InfoFrameT.Find("Commander/InfoFrame"));

                    _ReturnCategory.Refresh();
                }
                break;
            case "Achievement":
                _NowSelectedCartegory = CategoryName.Achievement;
                break;
        }
    }

    /// <summary>
    /// Switches sub-tabs inside the commander tab. "Medal" goes through CloseCreateMedal, which
    /// hides the craft popup before refreshing the medal list.
    /// </summary>
    public void SemiFrame(string name)
    {
        switch (name)
        {
            case "Return":
                _NowSelectedCartegory = CategoryName.Commander;
                _ReturnCategory.Refresh();
                break;
            case "Uniform":
                _NowSelectedCartegory = CategoryName.Commander;
                _UniformCategory.Refresh();
                break;
            case "Medal":
                _NowSelectedCartegory = CategoryName.Commander;
                CloseCreateMedal();
                break;
        }
    }

    /// <summary>
    /// The owner calls this each frame, so the fame text and its centred layout follow the current
    /// fame without an explicit refresh.
    /// </summary>
    public void Update()
    {
        if (_NowSelectedCartegory == CategoryName.Commander)
            SetFame(Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText());
    }

    //버튼
    public void RewardBonusStack()
    {
        _ReturnCategory.RewardBonusStack();
    }

    public void CommanderReturn()
    {
        _ReturnCategory.CommanderReturn();
    }

    public void HowToUniform(UI_CustomButton button)
    {
        _UniformCategory.CheckButton(button);
    }

    /// <summary>
    /// Routes to the medal picker nested in the uniform panel, not to the standalone _MedalCategory
    /// field. It therefore acts on the selection for the uniform currently shown.
    /// </summary>
    public void SelectMedal(UI_CustomButton button)
    {
        _UniformCategory._MedalCategory.CheckButton(button);
    }

    /// <summary>
    /// This method and the next two only act on the standalone medal panel, because each returns
    /// early once a uniform number has been set.
    /// </summary>
    public void OpenCreateMedal()
    {
        _MedalCategory.OpenCreateMedal();
    }

    public void CloseCreateMedal()
    {
        _MedalCategory.CloseCreateMedal();
    }

    public void CreateMedal()
    {
        _MedalCategory.CreateMedal();
    }

    /// <summary>
    /// Return panel. It shows four reward amounts and their sum, the bonus-stack purchase button,
    /// and the return button, which stays hidden behind a lock label until the stage requirement is
    /// met.
    /// </summary>
    public struct ReturnCategory
    {
        public Transform _RootT;

        /// <summary>
        /// Slots 0 to 3 are filled from the children "Reward01" to "Reward04". A missing child
        /// leaves a null slot, which SetReward then uses.
        /// </summary>
        public UILabel[] a_RewardL;
        public UILabel _RewardL;
        public UILabel _RewardBonusCountL;

        public UI_CustomButton _RewardBonusB;
        public UI_CustomButton _ReturnB;
        public UILabel _ReturnLockL;
        /// <summary>
        /// Set once CommanderReturn runs. From then on Refresh and CommanderReturn do nothing until
        /// SetUI clears the flag, so the panel keeps its last values.
        /// </summary>
        private bool _IsRetrun;

        public void SetUI(Transform rootT)
        {

            _RootT = rootT;

            a_RewardL = new UILabel[4];

            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "Reward01":
                        a_RewardL[0] = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Reward02":
                        a_RewardL[1] = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Reward03":
                        a_RewardL[2] = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Reward04":
                        a_RewardL[3] = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "RewardBonusCount":
                        _RewardBonusCountL = _RootT.GetChild(i).GetComponent<UILabel>();
                        break;
                    case "Reward":
                        _RewardL = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "RewardBonusOrder":
                        _RewardBonusB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Return":
                        _ReturnB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "ReturnLock":
                        _ReturnLockL = _RootT.GetChild(i).GetComponent<UILabel>();
                        break;
                }
            }
            _IsRetrun = false;
        }

        public void Refresh()
        {
            if (_IsRetrun)
                return;

            SetReward();
            SetButton();
        }

        /// <summary>
        /// Asks Load_Manager for each reward by index. The first three calls pass 0 as the second
        /// argument, while the fourth passes the running total of the first three. For example,
        /// 100, 200 and 300 make the fourth call receive 600. A Money_Data instance is created only
        /// to format the numbers.
        /// </summary>
        public void SetReward()
        {
            Money_Data _Money_Data = new Money_Data();


            int temp_total = 0;
            int temp = 0;

            temp = Load_Manager._Load_Manager.SetRewardReturnData(0, 0);
            temp_total += temp;
            a_RewardL[0].text = _Money_Data.ConvertText(temp);

            temp = Load_Manager._Load_Manager.SetRewardReturnData(1, 0);
            temp_total += temp;
            a_RewardL[1].text = _Money_Data.ConvertText(temp);

            temp = Load_Manager._Load_Manager.SetRewardReturnData(2, 0);
            temp_total += temp;
            a_RewardL[2].text = _Money_Data.ConvertText(temp);

            temp = Load_Manager._Load_Manager.SetRewardReturnData(3, temp_total);
            temp_total += temp;
            a_RewardL[3].text = _Money_Data.ConvertText(temp);

            _RewardBonusCountL.text = Load_Manager._Load_Manager._LocalGame_Data.ReturnRewardBonusInfo();
            // The sum label shows all four amounts added together, including the fourth reward.
            _RewardL.text = _Money_Data.ConvertText(temp_total);
        }

        public void SetButton()
        {
            // The return unlocks when the current stage reaches the minimum stage of the first
            // return data entry.
            bool stageCheck = Load_Manager._Load_Manager._LocalGame_Data._StageNum >= Load_Manager._Load_Manager._SOReturn_Data.l_Data[0]._MinStage;
            // Bonus stacks are capped, so purchase stays possible only while fewer than 10 have
            // been bought.
            bool stackCheck = Load_Manager._Load_Manager._LocalGame_Data._ReturnBonusStack < 10;

            // Enabled only when all three conditions hold: the stage is reached, the stack is
            // under the cap, and there is enough order currency for the price of 300. That price
            // is also written into the button text.
            _RewardBonusB.SetPossibleButton(stageCheck && stackCheck && Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(300));
            _RewardBonusB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(300));

            // Exactly one of the return button and the lock label is shown.
            _ReturnB.SetActiveGameObject(stageCheck);
            NGUITools.SetActive(_ReturnLockL.gameObject, !stageCheck);
        }

        //버튼
        public void RewardBonusStack()
        {
            // Records the bonus-stack purchase in game data, then redraws so the new reward
            // figures and count appear.
            Load_Manager._Load_Manager._LocalGame_Data.ReturnRewardBonusStack();
            Refresh();
        }

        /// <summary>
        /// The flag is set before the game-data call, so any later call is ignored.
        /// </summary>
        public void CommanderReturn()
        {
            if (_IsRetrun)
                return;

            _IsRetrun = true;
            Load_Manager._Load_Manager._LocalGame_Data.CommanderReturn();
        }
    }

    //제복
    public struct UniformCategory
    {


        /// <summary>
        /// Uniform panel root. Its world position is moved sideways to reveal the medal picker, and
        /// moved back to _OriginPos to hide it.
        /// </summary>
        public Transform _RootT;

        /// <summary>
        /// Both positions are captured in SetUI while the panel is at rest. _MedalPos holds the
        /// picker's world position, which serves as the slide distance.
        /// </summary>
        public Vector3 _OriginPos;
        public Vector3 _MedalPos;

        public List<Localization_Method> l_StatusLM;
        public UILabel _SelectCountL;

        public UI_CustomButton _MedalInfoB;

        /// <summary>
        /// The uniform being viewed, which can differ from the selected uniform stored in game
        /// data. The arrow buttons move it by one.
        /// </summary>
        public int _UniformNum;
        public List<UISprite> l_UniformIconS;

        public UI_CustomButton _LeftB;
        public UI_CustomButton _RightB;

        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;

        public UILabel _BuyPriceL;
        public UI_CustomButton _BudgetB;
        public UI_CustomButton _FameB;

        public UI_CustomButton _SelectUniformB;
        public UISprite _SelectedUniformS;


        public MedalCategory _MedalCategory;

        public void SetUI(Transform rootT)
        {
            _RootT = rootT;

            // Must be captured before any slide, because ReturnMedalInfo and CheckRootPosition
            // compare against it.
            _OriginPos = _RootT.position;
            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "Status":
                        // Starts with only the "Description" label. SetStatus clones that label
                        // when more medal lines are needed.
                        l_StatusLM = new List<Localization_Method>();
                        l_StatusLM.Add(_RootT.GetChild(i).FindChild("Description").GetComponent<Localization_Method>());
                        break;
                    case "SelectCount":
                        _SelectCountL = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "MedalInfo":
                        _MedalInfoB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "UniformIcon":
                        // Holds one sprite per uniform. Its count also decides when the right
                        // arrow hides.
                        l_UniformIconS = new List<UISprite>();
                        for (int j = 0; j < _RootT.GetChild(i).childCount; j++)
                        {
                            l_UniformIconS.Add(_RootT.GetChild(i).GetChild(j).GetComponent<UISprite>());
                        }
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
                    case "Description":
                        _DescriptionLM = _RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "BuyPrice":
                        _BuyPriceL = _RootT.GetChild(i).GetComponent<UILabel>();
                        break;
                    case "BuyBudget":
                        _BudgetB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "BuyFame":
                        _FameB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "SelectUniform":
                        _SelectUniformB = _RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "SelectedUniform":
                        _SelectedUniformS = _RootT.GetChild(i).GetComponent<UISprite>();
                        break;
                    case "Medal":
                        _MedalPos = _RootT.GetChild(i).position;
                        _MedalCategory = new MedalCategory();
                        _MedalCategory.SetUI(_RootT.GetChild(i));
                        break;
                }
            }
        }

        /// <summary>
        /// 갱신
        /// </summary>
        public void Refresh()
        {
            // Redraws for the uniform that game data marks as selected, discarding whichever
            // uniform was being browsed.
            Refresh(Load_Manager._Load_Manager._LocalGame_Data._SelectedUniformNum);
        }

        /// <summary>
        /// 갱신
        /// </summary>
        /// <param name="uniformNum"></param>
        public void Refresh(int uniformNum)
        {
            // The number is stored first because SetButton reads _UniformNum for the arrow and
            // cost checks. Each setter then draws one part from the same container, and the panel
            // slides back to rest at the end.
            _UniformNum = uniformNum;

            UniformContainer _UniformContainer = Load_Manager._Load_Manager._LocalGame_Data.GetUniform(_UniformNum);

            SetStatus(_UniformContainer.l_MedalListNum);
            SetSelectCount(_UniformContainer.l_MedalIndex.Count, _UniformContainer._Uniform_Data._MedalSlot);
            SetUniformIcon(_UniformContainer);
            SetName(_UniformContainer._Uniform_Data._NameIndex);
            SetDescription(_UniformContainer._Uniform_Data._DescriptionIndex);
            SetButton(_UniformContainer);

            ReturnMedalInfo();
        }

        /// <summary>
        /// 스테이터스 설정
        /// 
        /// 될 수 있으면 직접 색상 넣지 말 것 
        /// </summary>
        /// <param name="l_MedalListNum"></param>
        public void SetStatus(List<int> l_MedalListNum)
        {
            // Each medal on the uniform gets its own status line. With no medals, the first line
            // shows a default key and the other lines are hidden.
            if (l_MedalListNum.Count == 0)
            {
                for (int i = 0; i < l_StatusLM.Count; i++)
                {
                    if (i == 0)
                        l_StatusLM[i].SetKey("UI_COMMANDER_MEDAL_DESCRIPTION_00");
                    else
                        l_StatusLM[i].gameObject.SetActive(false);
                }
            }
            else
            {
                StringBuilder _StringBuilder = new StringBuilder();

                for (int i = 0; i < l_MedalListNum.Count; i++)
                {
                    // Lines are cloned from the first one as needed and are kept afterwards, so
                    // the list only grows. Each clone sits 48 units below the first per index, so
                    // index 2 lands 96 units lower.
                    if (l_StatusLM.Count <= i)
                    {
                        GameObject _GameObject = NGUITools.AddChild(l_StatusLM[0].gameObject.transform.parent.gameObject, l_StatusLM[0].gameObject);
                        _GameObject.transform.localPosition = l_StatusLM[0].gameObject.transform.localPosition + Vector3.down * 48f * i;
                        l_StatusLM.Add(_GameObject.GetComponent<Localization_Method>());
                    }

                    MedalContainer _MedalContainer = Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer[l_MedalListNum[i]];
                    NGUITools.SetActive(l_StatusLM[i].gameObject, true);
                    l_StatusLM[i].SetKey(_MedalContainer, false);
                }

                // Hides lines left over from an earlier uniform that had more medals.
                for (int i = l_MedalListNum.Count; i < l_StatusLM.Count; i++)
                    l_StatusLM[i].gameObject.SetActive(false);
            }
        }

        public void SetSelectCount(int currentCount, int maxCount)
        {
            _SelectCountL.text = currentCount.ToString() + "/" + maxCount.ToString();
        }

        /// <summary>
        /// Shows only the icon whose object name equals the uniform's resource index. The children
        /// of that icon are then laid out as medal badges.
        /// </summary>
        public void SetUniformIcon(UniformContainer data)
        {
            List<UISprite> _ChildList = new List<UISprite>();

            for (int i = 0; i < l_UniformIconS.Count; i++)
            {
                NGUITools.SetActive(l_UniformIconS[i].gameObject, data._Uniform_Data._ResourceIndex.Equals(l_UniformIconS[i].name));

                if (l_UniformIconS[i].gameObject.activeSelf)
                {
                    for (int j = 0; j < l_UniformIconS[i].transform.childCount; j++)
                    {
                        // When the uniform has medals and the first one's index divided by 1000 is
                        // not 1, the first child is hidden and left out of the badge list. Badges
                        // then start from the second child.
                        if (j == 0 && data.l_MedalIndex.Count > 0 && data.l_MedalIndex[0] / 1000 != 1)
                            l_UniformIconS[i].transform.GetChild(j).gameObject.SetActive(false);
                        else
                            _ChildList.Add(l_UniformIconS[i].transform.GetChild(j).GetComponent<UISprite>());
                    }
                }
            }

            // Badges beyond the number of medals on the uniform are hidden.
            for (int i = 0; i < _ChildList.Count; i++)
            {
                if (i < data.l_MedalListNum.Count)
                {
                    Vector3 temp_Position = _ChildList[i].transform.localPosition;
                    float temp_Width = 100f;
                    // Badges are spaced 100 apart and centred on zero. Three medals give x
                    // positions of -100, 0 and 100, and one medal gives 0.
                    temp_Position.x = (data.l_MedalListNum.Count - 1) * -0.5f * temp_Width + i * temp_Width;
                    _ChildList[i].transform.localPosition = temp_Position;

                    NGUITools.SetActive(_ChildList[i].gameObject, true);

                    _ChildList[i].spriteName = Load_Manager._Load_Manager._LocalGame_Data.GetMedalResourceName(data.l_MedalListNum[i]);
                    _ChildList[i].MakePixelPerfect();

                    // The scale is applied after MakePixelPerfect sizes the sprite, so every badge
                    // is scaled by the same fixed factor.
                    _ChildList[i].transform.localScale = Vector3.one * 0.5134897f;
                }
                else
                    _ChildList[i].gameObject.SetActive(false);
            }
        }

        public void SetName(string name)
        {
            _NameLM.SetKey(name);
        }

        public void SetDescription(string description)
        {
            _DescriptionLM.SetKey(description);
        }

        /// <summary>
        /// An owned uniform shows either the select button or the selected marker, depending on
        /// whether its index matches game data's selected uniform index. An unowned uniform shows
        /// the price and the purchase buttons instead.
        /// </summary>
        public void SetButton(UniformContainer data)
        {
            _MedalInfoB.SetPossibleButton(data._IsGet);

            // The arrows hide at the ends: the left one at uniform 0, the right one at the last
            // index of l_UniformIconS.
            _LeftB.SetActiveGameObject(_UniformNum > 0);
            _RightB.SetActiveGameObject(_UniformNum < l_UniformIconS.Count - 1);

            if (data._IsGet)
            {
                bool useCheck = data._UniformIndex == Load_Manager._Load_Manager._LocalGame_Data._SelectedUniformIndex;

                _SelectUniformB.SetActiveGameObject(!useCheck);
                NGUITools.SetActive(_SelectedUniformS.gameObject, useCheck);

                _BuyPriceL.gameObject.SetActive(false);
                _BudgetB.SetActiveGameObject(false);
                _FameB.SetActiveGameObject(false);
            }
            else
            {
                _SelectUniformB.SetActiveGameObject(false);
                _SelectedUniformS.gameObject.SetActive(false);

                NGUITools.SetActive(_BuyPriceL.gameObject, true);

                int tempCost = Load_Manager._Load_Manager._LocalGame_Data.UniformBudgetCost(_UniformNum);

                _BudgetB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(tempCost));
                // A currency button is hidden when its cost is zero, so a uniform priced only in
                // fame shows only the fame button. Each button is enabled only when the balance
                // covers its cost.
                _BudgetB.SetActiveGameObject(tempCost > 0);
                _BudgetB.TextChange("UI_COMMON_BTN_TEXT_02", Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(tempCost));

                tempCost = Load_Manager._Load_Manager._LocalGame_Data.UniformFameCost(_UniformNum);

                _FameB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._FameMD.PurchaseCheck(tempCost));
                _FameB.SetActiveGameObject(tempCost > 0);
                _FameB.TextChange("UI_COMMON_BTN_TEXT_09", Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText(tempCost));
            }
        }

        /// <summary>
        /// Dispatches by reference equality against the cached buttons, including the three buttons
        /// of the nested medal picker. A button that matches none of them does nothing.
        /// </summary>
        public void CheckButton(UI_CustomButton button)
        {
            if (_MedalInfoB == button)
            {
                // Loads this uniform's saved medal slots into the picker, then slides the panel so
                // the picker comes into view.
                _MedalCategory.Refresh(_UniformNum);
                SelectedMedalInfo();
            }
            else if (_LeftB == button)
            {
                Refresh(_UniformNum - 1);
            }
            else if (_RightB == button)
            {
                Refresh(_UniformNum + 1);
            }
            else if (_SelectUniformB == button)
            {
                Load_Manager._Load_Manager._LocalGame_Data.SelectUniform(_UniformNum);
                Refresh();
            }
            else if (_BudgetB == button || _FameB == button)
            {
                Load_Manager._Load_Manager._LocalGame_Data.UniformBuy(_UniformNum);
                Refresh(_UniformNum);
            }
            else if (_MedalCategory._ResetMedalB == button)
            {
                // Clears only the local selection. Game data stays unchanged until the add button
                // commits it.
                _MedalCategory.l_SelectedSlotNum.Clear();
                _MedalCategory.Refresh();
            }
            else if (_MedalCategory._AddMedalB == button)
            {
                // Commits the picked slots to game data, then redraws the uniform view.
                Load_Manager._Load_Manager._LocalGame_Data.SetUniformMedalSlot(_UniformNum, _MedalCategory.l_SelectedSlotNum);
                Refresh(_UniformNum);

                ReturnMedalInfo();
            }
            else if (_MedalCategory._BackB == button)
            {
                // Leaves without saving. The uniform view is redrawn from game data, and the
                // picker reloads its selection from game data the next time it opens.
                Refresh(_UniformNum);
                ReturnMedalInfo();
            }
        }

        public void SelectedMedalInfo()
        {
            // Moves the root left by the picker's x position captured at rest. With origin x 0 and
            // picker x 2, the root moves to -2 and the picker lands at x 0.
            _RootT.position = _OriginPos + Vector3.left * _MedalPos.x;
        }

        public void ReturnMedalInfo()
        {
            _RootT.position = _OriginPos;
        }

        /// <summary>
        /// Returns true while the picker is hidden, that is, while the panel sits at its rest
        /// position.
        /// </summary>
        public bool CheckRootPosition()
        {
            return _RootT.position == _OriginPos;
        }
    }


    /// <summary>
    /// 메달 슬롯 정보
    /// </summary>
    public struct MedalSlotUI
    {
        /// <summary>
        /// Holds one scroll row of medal buttons. Each button is bound to a consecutive index into
        /// game data's l_MedalContainer, starting at the row's first slot.
        /// </summary>
        public List<MedalButtonUI> l_MedalButtonUI;

        /// <summary>
        /// UI 설정
        /// </summary>
        public void SetUI(Transform rootT, int startSlotNum)
        {
            l_MedalButtonUI = new List<MedalButtonUI>();

            for (int i = 0; i < rootT.childCount; i++)
            {
                if (rootT.GetChild(i).name.Equals("Line"))
                    continue;

                // Children named "Line" are skipped. Once the next slot would equal the total
                // medal count, every remaining child is hidden. A row of 4 starting at slot 8 with
                // 10 medals binds slots 8 and 9 and hides two children.
                if (Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer.Count == startSlotNum + l_MedalButtonUI.Count)
                {
                    rootT.GetChild(i).gameObject.gameObject.SetActive(false);
                }
                else
                {
                    MedalButtonUI _MedalButtonUI = new MedalButtonUI();
                    _MedalButtonUI.SetUI(rootT.GetChild(i), startSlotNum + l_MedalButtonUI.Count);

                    l_MedalButtonUI.Add(_MedalButtonUI);
                }
            }
        }

        /// <summary>
        /// 갱신
        /// </summary>
        public void Refresh(List<int> l_SelectedSlotNum, bool isMax)
        {
            for (int i = 0; i < l_MedalButtonUI.Count; i++)
                l_MedalButtonUI[i].Refresh(l_SelectedSlotNum, isMax);
        }

        /// <summary>
        /// Returns the slot bound to the pressed button, or -1 when the button is not in this row.
        /// </summary>
        public int SelectMedal(UI_CustomButton button)
        {
            for (int i = 0; i < l_MedalButtonUI.Count; i++)
            {
                if (l_MedalButtonUI[i]._MedalB == button)
                {
                    return l_MedalButtonUI[i]._SlotNum;
                }
            }
            return -1;
        }

        /// <summary>
        /// 메달을 표시할 버튼
        /// </summary>
        public struct MedalButtonUI
        {
            public UI_CustomButton _MedalB;
            /// <summary>
            /// Index into game data's l_MedalContainer, fixed when the row is built.
            /// </summary>
            public int _SlotNum;

            public UISprite[] a_LevelS;
            public UISprite _AddS;
            public UISprite _RemoveS;

            public UISprite _IconS;
            public Localization_Method _DescriptionLM;

            public void SetUI(Transform rootT, int slotNum)
            {
                _MedalB = rootT.GetComponent<UI_CustomButton>();
                _SlotNum = slotNum;
                _IconS = rootT.GetComponent<UISprite>();

                // Holds three level pips taken from the children "Level01" to "Level03". The
                // button's own UISprite serves as the icon.
                a_LevelS = new UISprite[3];

                for (int i = 0; i < rootT.childCount; i++)
                {
                    switch (rootT.GetChild(i).name)
                    {
                        case "Level01":
                            a_LevelS[0] = rootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Level02":
                            a_LevelS[1] = rootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Level03":
                            a_LevelS[2] = rootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Add":
                            _AddS = rootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Remove":
                            _RemoveS = rootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Description":
                            _DescriptionLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                    }
                }
            }


            public void Refresh(List<int> l_SelectedSlotNum, bool isMax)
            {
                MedalContainer _MedalContainer = Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer[_SlotNum];

                // A medal counts as owned when its level is above zero. addCheck comes from game
                // data, given the current selection and this slot.
                bool activeCheck = _MedalContainer._Medal_DataLevel > 0;
                bool addCheck = Load_Manager._Load_Manager._LocalGame_Data.UniformUsedMedalCheck(l_SelectedSlotNum, _SlotNum);

                SetButton(_MedalContainer._Medal_Data._ResourceIndex, _MedalContainer._Medal_Data._NameIndex, activeCheck, addCheck, isMax);
                SetLevel(_MedalContainer._Medal_DataLevel);
                SetAddCheck(activeCheck, addCheck, isMax);
                SetIcon(_MedalContainer._Medal_Data._ResourceIndex);
                SetDescription(_MedalContainer);
            }

            public void SetButton(string resourceName, string name, bool isActive, bool isAdd, bool isMax)
            {
                _MedalB.TextChange(name, "");
                // Copies the resource name into every state sprite, so the button keeps the medal
                // image when normal, hovered, pressed or disabled.
                _MedalB._SpriteNormalName[0] = resourceName;
                _MedalB._UIButton[0].normalSprite = resourceName;
                _MedalB._UIButton[0].hoverSprite = resourceName;
                _MedalB._UIButton[0].pressedSprite = resourceName;
                _MedalB._UIButton[0].disabledSprite = resourceName;

                _MedalB.SetPossibleButton(isActive);

                // Buttons without an "Add" child skip selection handling and are enabled by
                // ownership alone.
                if (_AddS == null)
                    return;

                // When the uniform's slots are full, this overrides ownership: only buttons for
                // which addCheck holds stay enabled.
                if (isMax)
                    _MedalB.SetPossibleButton(isAdd);
            }

            /// <summary>
            /// Shows as many pips as the level. Level 2 shows pips 0 and 1 and hides pip 2.
            /// </summary>
            public void SetLevel(int level)
            {
                for (int i = 0; i < a_LevelS.Length; i++)
                    NGUITools.SetActive(a_LevelS[i].gameObject, i < level);
            }

            /// <summary>
            /// For an owned medal, the remove marker follows addCheck, and the add marker shows
            /// only when addCheck is false and the slots are not full. An unowned medal shows
            /// neither marker.
            /// </summary>
            public void SetAddCheck(bool isActive, bool isAdd, bool isMax)
            {
                if (_AddS == null)
                    return;

                if (isActive)
                {
                    NGUITools.SetActive(_AddS.gameObject, !isAdd && !isMax);
                    NGUITools.SetActive(_RemoveS.gameObject, isAdd);
                }
                else
                {
                    _AddS.gameObject.SetActive(false);
                    _RemoveS.gameObject.SetActive(false);
                }
            }

            public void SetIcon(string resourceName)
            {
                _IconS.spriteName = resourceName;
                _IconS.MakePixelPerfect();
                // After MakePixelPerfect the icon is shrunk to three quarters, so 80 by 80 becomes
                // 60 by 60.
                _IconS.width = Mathf.RoundToInt(_IconS.width * 0.75f);
                _IconS.height = Mathf.RoundToInt(_IconS.height * 0.75f);
            }

            public void SetDescription(MedalContainer medalContainer)
            {
                _DescriptionLM.SetKey(medalContainer, true);
            }
        }
    }

    /// <summary>
    /// 메달
    /// </summary>
    public struct MedalCategory
    {
        public UILabel _SelectCountL;
        public UILabel _MedalCountL;

        public UI_CustomButton _ResetMedalB;
        public UI_CustomButton _AddMedalB;
        public UI_CustomButton _BackB;

        public UI_ScrollControl _MedalScroll;

        // 메달 슬롯의 수만큼
        // 각각 메달 리스트가 들어가있음
        public List<MedalSlotUI> l_MedalSlot;

        /// <summary>
        /// -1 means no uniform is bound. Refresh(int) sets it, and the create-medal methods act
        /// only while it stays -1.
        /// </summary>
        public int _UniformNum;
        /// <summary>
        /// Slot numbers picked for the bound uniform. CheckButton inserts new picks at the front.
        /// </summary>
        public List<int> l_SelectedSlotNum;

        public CreateMedalInfo _CreateMedal;

        public void SetUI(Transform rootT)
        {
            for (int i = 0; i < rootT.childCount; i++)
            {
                switch (rootT.GetChild(i).name)
                {
                    case "SelectCount":
                        _SelectCountL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "MedalCount":
                        _MedalCountL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "ResetMedal":
                        _ResetMedalB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "AddMedal":
                        _AddMedalB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Back":
                        _BackB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "ScrollFrame_V":
                        _MedalScroll = rootT.GetChild(i).GetChild(0).GetComponent<UI_ScrollControl>();
                        _MedalScroll.SetSetting();
                        break;
                    case "CreateMedalInfo":
                        _CreateMedal = new CreateMedalInfo();
                        _CreateMedal.SetUI(rootT.GetChild(i));
                        break;
                }
            }

            // Initialised after the child scan, so the lists and the unbound state exist even when
            // children are missing.
            l_MedalSlot = new List<MedalSlotUI>();
            _UniformNum = -1;
            l_SelectedSlotNum = new List<int>();
        }

        public void Refresh()
        {
            bool isMax = false;

            // The selection count, the full flag and the commit buttons are handled only when a
            // uniform is bound. The owned-medal count and the slot rows are refreshed in every
            // case.
            if (_UniformNum >= 0)
            {
                UniformContainer _UniformContainer = Load_Manager._Load_Manager._LocalGame_Data.l_UniformContainer[_UniformNum];

                // The selection counts as full when the number of picks equals the uniform's slot
                // count.
                isMax = l_SelectedSlotNum.Count == _UniformContainer._Uniform_Data._MedalSlot;
                SetSelectCount(l_SelectedSlotNum.Count, _UniformContainer._Uniform_Data._MedalSlot);
                SetButton();
            }

            SetMedalCount(Load_Manager._Load_Manager._LocalGame_Data.GetMedalCount(), Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer.Count);

            // Rows are built on the first refresh only and reused after that.
            SetSlotUI();

            SetScroll(isMax);
        }

        public void Refresh(int selectNum)
        {
            _UniformNum = selectNum;
            // Replaces the selection with the uniform's saved slots from game data before
            // redrawing.
            l_SelectedSlotNum = Load_Manager._Load_Manager._LocalGame_Data.GetUniformMedalSlot(_UniformNum);

            Refresh();
        }

        public void SetSelectCount(int currentCount, int maxCount)
        {
            if (_SelectCountL == null)
                return;
            _SelectCountL.text = currentCount.ToString() + "/" + maxCount.ToString();
        }

        public void SetMedalCount(int currentCount, int maxCount)
        {
            _MedalCountL.text = currentCount.ToString() + "/" + maxCount.ToString();
        }

        public void SetScroll(bool isMax)
        {
            for (int i = 0; i < l_MedalSlot.Count; i++)
                l_MedalSlot[i].Refresh(l_SelectedSlotNum, isMax);
        }

        public void SetSlotUI()
        {
            if (l_MedalSlot.Count > 0)
                return;

            Transform tempT = null;
            MedalSlotUI _MedalSlotUI = new MedalSlotUI();

            // Adds one scroll row per pass.
            for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer.Count; i++)
            {
                tempT = _MedalScroll.AddChildList();
                _MedalSlotUI = new MedalSlotUI();
                _MedalSlotUI.SetUI(tempT, i);

                l_MedalSlot.Add(_MedalSlotUI);
                // Jumps the counter past the slots the row bound. With rows of 4 buttons and 10
                // medals, the rows start at slots 0, 4 and 8.
                i += _MedalSlotUI.l_MedalButtonUI.Count - 1;
            }
        }

        public void SetButton()
        {
            _ResetMedalB.SetPossibleButton(l_SelectedSlotNum.Count > 0);
            // Enabled only when game data reports the selection as a change for this uniform.
            _AddMedalB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data.UniformMedalChangeCheck(l_SelectedSlotNum, _UniformNum));
        }

        /// <summary>
        /// Hides the craft popup and resets it to the no-medal look.
        /// </summary>
        public void SetCreateMedal()
        {
            _CreateMedal._RootT.gameObject.SetActive(false);
            _CreateMedal.Refresh(-1);
        }

        /// <summary>
        /// Finds the row that owns the pressed button, then toggles that slot. A selected slot is
        /// removed, with the removal sound. An unselected slot is added at the front, with the add
        /// sound, but only while fewer slots are picked than the uniform holds.
        /// </summary>
        public void CheckButton(UI_CustomButton button)
        {
            int slotNum = -1;

            for (int i = 0; i < l_MedalSlot.Count; i++)
            {
                slotNum = l_MedalSlot[i].SelectMedal(button);

                if (slotNum >= 0)
                    break;
            }


            bool commonMedalCheck1 = Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer[slotNum]._MedalIndex / 1000 == 1;
            bool contain = false;

            for (int i = 0; i < l_SelectedSlotNum.Count; i++)
            {
                if (slotNum == l_SelectedSlotNum[i])
                {
                    contain = true;
                    l_SelectedSlotNum.Remove(slotNum);
                    // Steps back after a removal so the loop rechecks the element that shifted
                    // into this index.
                    i--;

                    Audio_Manager._Audio_Manager.MedalRemoveButtonControl();
                }
            }

            UniformContainer _UniformContainer = Load_Manager._Load_Manager._LocalGame_Data.l_UniformContainer[_UniformNum];

            // A pick is refused silently when the slots are full, so one must be removed first.
            if (!contain && _UniformContainer._Uniform_Data._MedalSlot != l_SelectedSlotNum.Count)
            {
                l_SelectedSlotNum.Insert(0, slotNum);

                Audio_Manager._Audio_Manager.MedalAddButtonControl();
            }

            // Redraws so the counts, markers and full state reflect the new selection.
            Refresh();
        }

        /// <summary>
        /// Shows the craft popup in its empty state. It has no effect on a picker bound to a
        /// uniform.
        /// </summary>
        public void OpenCreateMedal()
        {
            if (_UniformNum >= 0)
                return;

            NGUITools.SetActive(_CreateMedal._RootT.gameObject, true);
            _CreateMedal.Refresh(-1);
        }

        /// <summary>
        /// Hides the popup and refreshes the medal list, so a freshly crafted medal appears.
        /// </summary>
        public void CloseCreateMedal()
        {
            if (_UniformNum >= 0)
                return;

            _CreateMedal._RootT.gameObject.SetActive(false);
            Refresh();
        }

        public void CreateMedal()
        {
            if (_UniformNum >= 0)
                return;

            // Shows the number returned by game data in the popup. A negative value draws the
            // empty state.
            int medalNum = Load_Manager._Load_Manager._LocalGame_Data.CreateMedal();
            _CreateMedal.Refresh(medalNum);
        }
    }

    /// <summary>
    /// 메달 제작 관련 정보
    /// </summary>
    public struct CreateMedalInfo
    {
        /// <summary>
        /// Root of the craft popup, toggled active by the medal panel.
        /// </summary>
        public Transform _RootT;
        public Localization_Method _QuestionLM;
        public UILabel _MedalCountL;

        public UILabel _FameL;
        public UISprite _IconS;
        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;

        public GameObject _MedalCraftG;
        public UI_CustomButton _CraftB;
        public UI_CustomButton _ReturnB;
        public UI_CustomButton _CompleteB;

        public void SetUI(Transform rootT)
        {
            _RootT = rootT;
            for (int i = 0; i < rootT.childCount; i++)
            {
                switch (rootT.GetChild(i).name)
                {
                    case "Question":
                        _QuestionLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "MedalCount":
                        _MedalCountL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Fame":
                        _FameL = rootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Icon":
                        _IconS = rootT.GetChild(i).GetComponent<UISprite>();
                        break;
                    case "Name":
                        _NameLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "Description":
                        _DescriptionLM = rootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "MedalCraft":
                        _MedalCraftG = rootT.GetChild(i).gameObject;
                        break;
                    case "Craft":
                        _CraftB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Return":
                        _ReturnB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Complete":
                        _CompleteB = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                }
            }
        }

        /// <summary>
        /// 갱신
        /// </summary>
        /// <param name="medalNum"></param>
        public void Refresh(int medalNum)
        {
            // Once every medal has been obtained, the question text switches and SetButton shows
            // only the complete button.
            bool allMedalGetCheck = Load_Manager._Load_Manager._LocalGame_Data.GetAllMedalCheck();

            if (!allMedalGetCheck)
                _QuestionLM.SetKey("UI_COMMANDER_MEDAL_TEXT_04");
            else
                _QuestionLM.SetKey("UI_COMMANDER_MEDAL_TEXT_05");

            SetMedalCount(Load_Manager._Load_Manager._LocalGame_Data.GetMedalCount(), Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer.Count);
            SetFame(Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText());
            SetMedal(medalNum);
            SetButton(allMedalGetCheck);
        }

        public void SetMedalCount(int currentCount, int maxCount)
        {
            _MedalCountL.text = currentCount.ToString() + "/" + maxCount.ToString();
        }

        public void SetFame(string fame)
        {
            _FameL.text = fame;
        }

        public void SetMedal(int medalNum)
        {
            // A negative number means nothing has been crafted yet: the icon is tinted black and
            // the name and description are hidden.
            if (medalNum < 0)
            {
                _IconS.color = Color.black;
                _NameLM.gameObject.SetActive(false);
                _DescriptionLM.gameObject.SetActive(false);
            }
            else
            {
                _IconS.color = Color.white;
                // Plays the craft effect on the icon each time a crafted medal is shown.
                UI_Reward._UI_Reward.MedalCraftEffect(_IconS.transform);
                NGUITools.SetActive(_NameLM.gameObject, true);
                NGUITools.SetActive(_DescriptionLM.gameObject, true);

                MedalContainer _MedalContainer = Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer[medalNum];

                _IconS.spriteName = _MedalContainer._Medal_Data._ResourceIndex;
                _IconS.MakePixelPerfect();
                // Sizes the icon to three quarters of its pixel-perfect size, the same as the
                // picker buttons.
                _IconS.width = Mathf.RoundToInt(_IconS.width * 0.75f);
                _IconS.height = Mathf.RoundToInt(_IconS.height * 0.75f);
                _NameLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data.l_MedalContainer[medalNum]._Medal_Data._NameIndex);
                _DescriptionLM.SetKey(_MedalContainer, true);
            }
        }

        public void SetButton(bool allMedalGetCheck)
        {
            // The craft area, craft button and return button show while medals remain. The
            // complete button replaces them once every medal has been obtained.
            _MedalCraftG.SetActive(!allMedalGetCheck);
            _CraftB.SetActiveGameObject(!allMedalGetCheck);
            _ReturnB.SetActiveGameObject(!allMedalGetCheck);
            _CompleteB.SetActiveGameObject(allMedalGetCheck);

            if (allMedalGetCheck)
                return;

            // The fame price comes from craft data looked up by CreateMedalCount. The craft button
            // is enabled only when fame covers that price.
            int medalCost = Load_Manager._Load_Manager.SetMedalCraftData(Load_Manager._Load_Manager._LocalGame_Data.CreateMedalCount())._NeedFame;
            _CraftB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._FameMD.PurchaseCheck(medalCost));
            _CraftB.TextChange("UI_COMMON_BTN_TEXT_09", medalCost.ToString());
        }
    }
}
