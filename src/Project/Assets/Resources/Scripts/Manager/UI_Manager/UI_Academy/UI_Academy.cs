/*
 * Builds and refreshes an academy screen that lists upgradeable skills and lets the player buy
 * upgrades. The constructor finds the "ButtonFrame" and "InfoFrame" children, wires up an
 * active-skill frame and a theory frame, then creates one slot per entry in the saved ability
 * list. Each entry's skill index divided by 100 picks where its slot goes: 4 goes to the
 * active-skill list, and 1 to 3 go to the matching theory category. Slots read their level, cost
 * and lock state from Load_Manager's game data when refreshed. Upgrade clicks pass down to the
 * slot that owns the button, which upgrades through the game data and then redraws.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The nested types are structs, so a copy shares Transform, component and List references with the
/// original but not its own value fields.
/// </summary>
[System.Serializable]
public class UI_Academy
{

  //Transform_Root//=========================================================//
    public Transform _ThisT;
    public Transform _ButtonFrameT;
    public Transform _InfoFrameT;
    //=============================================================Transform_Root//

    //Boolean_Root//===========================================================//
    //=============================================================Boolean_Root//

    //Variable_Root//==========================================================//
    public CategoryName _NowSelectedCartegory;
    /// <summary>
    /// Holds the slot list for skills whose index divided by 100 is 4; SkillUpgrade uses it while
    /// the ActiveSkill frame is selected.
    /// </summary>
    public SkillCategory _ActiveSkill;
    /// <summary>
    /// Holds the theory categories, the fame labels and the category tab buttons; Update refreshes
    /// its fame text only while this frame is selected.
    /// </summary>
    public Theory _Theory;
    //==========================================================Variable_Root//

    //Extra_Root//=============================================================//
    public enum CategoryName
    {
        ActiveSkill,
        Theory,
    }


    /// <summary>
    /// Binds one skill row in a scroll list to the ability entry at _SkillNum, and redraws icon,
    /// level, name, description, lock text and upgrade buttons from the current game data.
    /// </summary>
    public struct SkillSlotUI
    {
    //Transform_Root//=========================================================//
        public Transform _RootT;
        //=============================================================Transform_Root//

        //Boolean_Root//===========================================================//
        //=============================================================Boolean_Root//

        //Variable_Root//==========================================================//
        public int _SkillNum;
        //==========================================================Variable_Root//

        //UI_Root//================================================================//
        public UISprite _IconS;
        public UISprite _LockIconS;
        public UISprite _LevelS;
        public UILabel _LevelL;
        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;
        public GameObject _LockDescriptionG;
        public Localization_Method _LockDescriptionLM;
        public GameObject _UpgradeMaxG;
        public GameObject _UpgradeG;
        public UI_CustomButton _UpgradeFameB;
        public UI_CustomButton _UpgradeOrderB;
        //================================================================UI_Root//

        //Init_Root//==============================================================//
        public void SetUI(Transform rootT, int skillNum)
        {
            _RootT = rootT;
            _SkillNum = skillNum;

            // Widgets are found by child name, so a child with any other name is skipped, and a
            // missing name leaves its field null.
            for (int child = 0; child< _RootT.childCount; child++)
            {
                switch (_RootT.GetChild(child).name)
                {
                    case "Icon":
                        _IconS = _RootT.GetChild(child).GetComponent<UISprite>();
                        // The lock overlay is expected as the first child of "Icon", and the level
                        // label as the first child of "Level".
                        _LockIconS = _RootT.GetChild(child).GetChild(0).GetComponent<UISprite>();
                    break;

                    case "Level":
                        _LevelS = _RootT.GetChild(child).GetComponent<UISprite>();
                        _LevelL = _RootT.GetChild(child).GetChild(0).GetComponent<UILabel>();
                    break;

                    case "Name":
                        _NameLM = _RootT.GetChild(child).GetComponent<Localization_Method>();
                    break;

                    case "Description":
                        _DescriptionLM = _RootT.GetChild(child).GetComponent<Localization_Method>();
                    break;

                    case "LockDescription":
                        _LockDescriptionG = _RootT.GetChild(child).gameObject;
                        // The lock text component sits two levels below "LockDescription", under
                        // the first child of its first child.
                        _LockDescriptionLM = _RootT.GetChild(child).GetChild(0).GetChild(0).GetComponent<Localization_Method>();
                    break;

                    case "UpgradeMax":
                        _UpgradeMaxG = _RootT.GetChild(child).gameObject;
                    break;

                    case "UpgradePrice":
                        _UpgradeG = _RootT.GetChild(child).gameObject;
                        // The upgrade frame must hold children named "Fame" and "Order"; SetButton
                        // shows only one of them at a time.
                        _UpgradeFameB = _RootT.GetChild(child).FindChild("Fame").GetComponent<UI_CustomButton>();
                        _UpgradeOrderB = _RootT.GetChild(child).FindChild("Order").GetComponent<UI_CustomButton>();
                    break;
                }
            }
        }
        //==============================================================Init_Root//

        //Refresh_Root//===========================================================//
        public void Refresh()
        {
            // _SkillNum is a position in l_AbilityContainer, not the skill index, so the list
            // order must stay the same as when the slots were created.
            AbilityContainer data = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[_SkillNum];
            // The hundreds digit of the skill index picks the row type; for example, 412 / 100 = 4
            // marks an active skill, and 205 / 100 = 2 does not.
            bool activeSkillCheck = data._SkillIndex / 100 == 4;

            SetIcon(data._SkillData._IconResourceIndex, data._SkillLevel > 0);
            SetLevel(data._SkillLevel, activeSkillCheck);

            // The default title color is used for theory rows, and active-skill rows replace it
            // below.
            Color titleColor = new Color(195f / 255f, 99f / 255f, 229f / 255f);
            if(activeSkillCheck)
            {
                titleColor = new Color(123f / 255f, 203f / 255f, 217f / 255f);
            }
            SetName(data._SkillData._NameIndex, titleColor);
            SetDescription(data);

            // The buttons are set last and depend on the same activeSkillCheck, which decides
            // whether Order or Fame is the upgrade currency.
            SetButton(data, activeSkillCheck);
        }
        //===========================================================Refresh_Root//

        //Func_Root//==============================================================//
        public void SetIcon(string spriteName, bool isUnlocked)
        {
            // At level 0 the skill counts as locked: GetActiveColor(false) tints the icon and the
            // lock overlay is shown.
            _IconS.spriteName = spriteName;
            _IconS.color = UI_Manager._UI_Manager.GetActiveColor(isUnlocked);

            NGUITools.SetActive(_LockIconS.gameObject, !isUnlocked);
        }

        public void SetLevel(int level, bool activeSkillCheck)
        {
            _LevelL.text = "Lv" + level.ToString();

            // Theory levels are halved with integer division before the color lookup, so level 7
            // colors as 3 while the label still reads "Lv7".
            if(!activeSkillCheck)
            {
                level /= 2;
            }
            _LevelS.color = UI_Manager._UI_Manager.GetLevelColor(level);
            // The label color is derived from the badge color chosen just above, so this line must
            // stay after it.
            _LevelL.color = UI_Manager._UI_Manager.GetTextColor(_LevelS.color);
        }

        public void SetName(string name, Color color)
        {
            _NameLM.SetKey(name);
            _NameLM.SetColor(color);
        }

        public void SetDescription(AbilityContainer data)
        {
            _DescriptionLM.SetKey(data);
            // The pivot is set after SetKey so the description text stays anchored at the top
            // left.
            _DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
        }

        public void SetButton(AbilityContainer data, bool activeSkillCheck)
        {
            // Only active skills can be unlocked by ActiveSkillGetCheck, which counts as owned
            // when it returns 0 or more; theory rows rely on AcademySkillUnlockCheck alone.
            bool unlockCondition = false;
            if(activeSkillCheck)
            {
                unlockCondition = Load_Manager._Load_Manager._LocalGame_Data._ActiveSkillContainer.ActiveSkillGetCheck(data._SkillIndex) > -1;
            }
            bool unlockCheck = unlockCondition || Load_Manager._Load_Manager._LocalGame_Data.AcademySkillUnlockCheck(_SkillNum);
            bool maxLevelCheck = Load_Manager._Load_Manager._LocalGame_Data.AcademySkillLevelOverCheck(_SkillNum);
            int upgradePrice = Load_Manager._Load_Manager._LocalGame_Data.AcademySkillCost(_SkillNum);

            // A locked row shows its lock text filled with the unlock stage number from the skill
            // data.
            _LockDescriptionG.SetActive(!unlockCheck);
            if(_LockDescriptionG.activeSelf)
            {
                _LockDescriptionLM.SetKey("UI_ACADEMY_TEXT_03", data._SkillData._UnlockStage.ToString());
            }

            _UpgradeMaxG.SetActive(maxLevelCheck);
            // The price frame appears only when the skill is unlocked and below max level;
            // otherwise the method returns before setting either currency button.
            _UpgradeG.SetActive(unlockCheck && !maxLevelCheck);
            if(!_UpgradeG.activeSelf)
            {
                return;
            }

            // Active skills are priced in Order and theory skills in Fame, and the unused button
            // is hidden so only one is shown.
            if(activeSkillCheck)
            {
                _UpgradeOrderB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(upgradePrice));
                _UpgradeOrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(upgradePrice));
                _UpgradeFameB.SetActiveGameObject(false);
            }
            else
            {
                _UpgradeOrderB.SetActiveGameObject(false);
                _UpgradeFameB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._FameMD.PurchaseCheck(upgradePrice));
                _UpgradeFameB.TextChange("UI_COMMON_BTN_TEXT_09", Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText(upgradePrice));
            }
        }

        /// <summary>
        /// Compares by reference, so a click matches this row only when it came from this row's own
        /// Order or Fame button.
        /// </summary>
        public bool CheckButton(UI_CustomButton button)
        {
            if(button == _UpgradeOrderB)    return true;
            if(button == _UpgradeFameB)    return true;

            return false;
        }
        //==============================================================Func_Root//
    }

    /// <summary>
    /// Holds one scrolling list of skill rows; slots are added after SetUI creates the list, and
    /// refreshing redraws every row.
    /// </summary>
    public struct SkillCategory
    {
    //Transform_Root//=========================================================//
        public Transform _RootT;
        //=============================================================Transform_Root//

        //Boolean_Root//===========================================================//
        //=============================================================Boolean_Root//

        //Variable_Root//==========================================================//
        public List<SkillSlotUI> l_SkillSlotUI;
        //==========================================================Variable_Root//

        //UI_Root//================================================================//
        public UI_ScrollControl _SkillScroll;
        //================================================================UI_Root//

        //Init_Root//==============================================================//
        public void SetUI(Transform rootT)
        {
            _RootT = rootT;
            // The scroll component must sit under the first child of the first child of the
            // category root.
            _SkillScroll = _RootT.GetChild(0).GetChild(0).GetComponent<UI_ScrollControl>();
            _SkillScroll.SetSetting();
            // SetUI must run before SetSlotUI, because SetSlotUI adds to this list.
            l_SkillSlotUI = new List<SkillSlotUI>();
        }
        //==============================================================Init_Root//

        //Refresh_Root//===========================================================//
        public void Refresh()
        {
            SetScroll();
        }

        public void SetScroll()
        {
            for(int i = 0; i < l_SkillSlotUI.Count; i++)
            {
                l_SkillSlotUI[i].Refresh();
            }
        }
        //===========================================================Refresh_Root//

        //Func_Root//==============================================================//
        public void SetSlotUI(int skillNum)
        {
            SkillSlotUI slotUI;
            slotUI = new SkillSlotUI();
            // AddChildList supplies the new row's root; the row is filled and refreshed once
            // before being stored in the list.
            slotUI.SetUI(_SkillScroll.AddChildList(), skillNum);
            slotUI.Refresh();
            l_SkillSlotUI.Add(slotUI);
        }

        /// <summary>
        /// Only the first row that owns the button is upgraded; then every row in this list is
        /// refreshed, whether or not a row matched.
        /// </summary>
        public void UpgradeSkill(UI_CustomButton button)
        {
            for(int i = 0; i < l_SkillSlotUI.Count; i++)
            {
                if(l_SkillSlotUI[i].CheckButton(button))
                {
                    Load_Manager._Load_Manager._LocalGame_Data.AcademySkillUpgrade(l_SkillSlotUI[i]._SkillNum);
                    break;
                }
            }
            Refresh();
        }
        //==============================================================Func_Root//
    }

    /// <summary>
    /// Groups the theory skills into category lists, each with a tab button, and shows the player's
    /// fame next to them.
    /// </summary>
    public struct Theory
    {
    //Transform_Root//=========================================================//
        public Transform _RootT;
        //=============================================================Transform_Root//

        //Boolean_Root//===========================================================//
        //=============================================================Boolean_Root//

        //Variable_Root//==========================================================//
        public SkillCategory[] a_SkillCategory;
        //==========================================================Variable_Root//

        //UI_Root//================================================================//
        public UI_CustomButton[] a_SkillCategoryB;
        public UILabel _FameL;
        public UILabel _FameCountL;
        //================================================================UI_Root//

        //Init_Root//==============================================================//
        public void SetUI(Transform rootT)
        {
            _RootT = rootT;

            // As in the slot setup, sections are found by child name, and any other children are
            // ignored.
            for(int child = 0; child < _RootT.childCount; child++)
            {
                switch(_RootT.GetChild(child).name)
                {
                    case "ScrollFrame_H":
                        SetCategoryButton(_RootT.GetChild(child));
                        break;

                    case "InfoFrame":
                        SetCategoryScroll(_RootT.GetChild(child));
                        break;

                    case "Fame":
                        _FameL = _RootT.GetChild(child).GetComponent<UILabel>();
                        _FameCountL = _RootT.GetChild(child).GetChild(0).GetComponent<UILabel>();
                        break;
                }
            }
        }

        public void SetCategoryButton(Transform rootT)
        {
            // The category buttons must sit three levels down, under the first child at each
            // level.
            rootT = rootT.GetChild(0).GetChild(0).GetChild(0);
            // The array size equals the child count, but only "Common", "Fighter" and "Bomber"
            // fill indexes 0 to 2; any other slot stays null.
            a_SkillCategoryB = new UI_CustomButton[rootT.childCount];

            for(int child = 0; child < rootT.childCount; child++)
            {
                switch(rootT.GetChild(child).name)
                {
                    case "Common":
                        a_SkillCategoryB[0] = rootT.GetChild(child).GetComponent<UI_CustomButton>();
                        break;

                    case "Fighter":
                        a_SkillCategoryB[1] = rootT.GetChild(child).GetComponent<UI_CustomButton>();
                        break;

                    case "Bomber":
                        a_SkillCategoryB[2] = rootT.GetChild(child).GetComponent<UI_CustomButton>();
                        break;
                }
            }
        }
        
        public void SetCategoryScroll(Transform rootT)
        {
            // Children are placed by name at fixed indexes, so "Common" is index 0 whatever its
            // order among the siblings.
            a_SkillCategory = new SkillCategory[rootT.childCount];

            for(int child = 0; child < rootT.childCount; child++)
            {
                SkillCategory category;
                category = new SkillCategory();
                // SetUI runs on the local copy before it is stored; the copy in the array shares
                // the same slot List, so later SetSlotUI calls on the array element reach it.
                category.SetUI(rootT.GetChild(child));

                switch(rootT.GetChild(child).name)
                {
                    case "Common":
                        a_SkillCategory[0] = category;
                        break;

                    case "Fighter":
                        a_SkillCategory[1] = category;
                        break;

                    case "Bomber":
                        a_SkillCategory[2] = category;
                        break;
                }
            }
        }
        //==============================================================Init_Root//

        //Refresh_Root//===========================================================//
        public void Refresh()
        {
            SetScroll();
            // Each refresh redraws every category and then updates the fame count from the game
            // data.
            SetFame(Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText());
        }

        public void SetScroll()
        {
            for(int i = 0; i < a_SkillCategory.Length; i++)
            {
                a_SkillCategory[i].Refresh();
            }
        }

        public void SetFame(string value)
        {
            _FameCountL.text = value;
            
            Vector3 pos = _FameL.transform.localPosition;
            // Moves the fame label left by half the two labels' combined width; for example,
            // widths 80 and 40 give x = -60.
            pos.x = -(_FameL.width + _FameCountL.width) * 0.5f;
            _FameL.transform.localPosition = pos;
        }
        //===========================================================Refresh_Root//

        //Func_Root//==============================================================//
        public void SetSlotUI(int categoryNum, int skillNum)
        {
            // Category numbers 1 to 3 map to array indexes 0 to 2, so index 205 goes to index 1
            // ("Fighter"); any other number adds no slot.
            switch(categoryNum)
            {
                case 1:
                    a_SkillCategory[0].SetSlotUI(skillNum);
                    break;

                case 2:
                    a_SkillCategory[1].SetSlotUI(skillNum);
                    break;
                    
                case 3:
                    a_SkillCategory[2].SetSlotUI(skillNum);
                    break;
            }
        }

        public void UpgradeSkill(UI_CustomButton button)
        {
            // Every category checks the button, and each one refreshes its rows whether or not it
            // matched; then the whole theory frame, including fame, is refreshed again.
            for(int i = 0; i < a_SkillCategory.Length; i++)
            {
                a_SkillCategory[i].UpgradeSkill(button);
            }
            Refresh();
        }
        //==============================================================Func_Root//
    }

    //=============================================================Extra_Root//


    public UI_Academy(Transform rootT)
    {
        // Load_Manager's game data must already be loaded, because the loop at the end reads
        // l_AbilityContainer.
        _ThisT = rootT;
        _ButtonFrameT = _ThisT.FindChild("ButtonFrame");
        _InfoFrameT = _ThisT.FindChild("InfoFrame");

        _NowSelectedCartegory = CategoryName.ActiveSkill;

        // The frames are set up before any slot is added, since SetSlotUI writes into the lists
        // these SetUI calls create.
        for(int frameCount = 0; frameCount < _InfoFrameT.childCount; frameCount++)
        {
            switch(_InfoFrameT.GetChild(frameCount).name)
            {
                case "ActiveSkill":
                    _ActiveSkill = default(SkillCategory);
                    _ActiveSkill.SetUI(_InfoFrameT.GetChild(frameCount));
                    break;

                case "Theory":
                    _Theory = default(Theory);
                    _Theory.SetUI(_InfoFrameT.GetChild(frameCount));
                    break;
            }
        }

        for(int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer.Count; i++)
        {
            // The integer division keeps only the hundreds digit of the skill index; 4 goes to the
            // active-skill frame and anything else goes to Theory.SetSlotUI.
            int categoryNum = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[i]._SkillIndex / 100;
            if(categoryNum == 4)
            {
                _ActiveSkill.SetSlotUI(i);
            }
            else
            {
                _Theory.SetSlotUI(categoryNum, i);
            }
        }
    }

    /// <summary>
    /// Finds the tab button with the given name under ButtonFrame, switches the displayed info
    /// frame through it, then refreshes that frame with SetFrame.
    /// </summary>
    public void InitFrame(string name)
    {
        UI_CustomButton buttonB = _ButtonFrameT.FindChild(name).GetComponent<UI_CustomButton>();
        buttonB.Active();
        buttonB.CategoryButtonChange();
        buttonB.CategoryInfoChange(_InfoFrameT);
        SetFrame(name);
    }

    /// <summary>
    /// Records the selected frame so upgrades and Update go to the right side, then refreshes only
    /// that frame.
    /// </summary>
    public void SetFrame(string name)
    {
        switch(name)
        {
            case "ActiveSkill":
                _NowSelectedCartegory = CategoryName.ActiveSkill;
                _ActiveSkill.Refresh();
                break;

            case "Theory":
                _NowSelectedCartegory = CategoryName.Theory;
                _Theory.Refresh();
                // Opening the theory frame always resets it to the first category tab and shows
                // its info under the parent of that category's root.
                _Theory.a_SkillCategoryB[0].Active();
                _Theory.a_SkillCategoryB[0].CategoryButtonChange();
                _Theory.a_SkillCategoryB[0].CategoryInfoChange(_Theory.a_SkillCategory[0]._RootT.parent);
                break;
        }
    }

    public void Update()
    {
        // While the active-skill frame is selected, the fame labels are not refreshed.
        if(_NowSelectedCartegory == CategoryName.ActiveSkill) return;

        _Theory.SetFame(Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText());
    }

    /// <summary>
    /// Sends the click to whichever frame is currently selected; a button in the other frame is not
    /// checked.
    /// </summary>
    public void SkillUpgrade(UI_CustomButton button)
    {
        switch(_NowSelectedCartegory)
        {
            case CategoryName.ActiveSkill :
                _ActiveSkill.UpgradeSkill(button);
                break;

            case CategoryName.Theory :
                _Theory.UpgradeSkill(button);
                break;
        }
    }
}
