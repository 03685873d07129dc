/*
 * Builds and drives a storage screen with a Fighter and a Bomber category by finding child
 * transforms by name and caching the widgets it finds in nested structs. The UI_Storage
 * constructor binds both categories first. It then adds one plane row per saved fighter or bomber
 * slot, and sorts each saved item container into a category and item list by the leading digits of
 * its index. Button handlers on UI_Storage forward to the category named by _NowSelectedCartegory,
 * which forwards again to its plane list, plane info panel or item list. Rows keep only numbers or
 * slot data, and read levels, costs and budget from Load_Manager._Load_Manager._LocalGame_Data on
 * each refresh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The two categories are struct fields, so calls such as _Fighter.SetUI change the stored struct
/// in place. Copying _Fighter into a local variable and calling methods on that copy would leave
/// the stored category unchanged.
/// </summary>
[Serializable]
public class UI_Storage
{
    /// <summary>
    /// Selects which category receives forwarded button calls. _NowSelectedCartegory starts as
    /// Fighter, and every forwarding method treats any value other than Fighter as Bomber. These
    /// enum values are not the typeNum values handed to the categories: Fighter gets 1 and Bomber
    /// gets 0.
    /// </summary>
    public enum CategoryName
    {
        Fighter = 0,
        Bomber
    }

    //Root
    public Transform _ThisT;
    /// <summary>
    /// Holds the category switch buttons that InitFrame looks up by name.
    /// </summary>
    public Transform _ButtonFrameT;
    /// <summary>
    /// Its children named "Fighter" and "Bomber" become the two categories; children with other
    /// names are ignored.
    /// </summary>
    public Transform _InfoFrameT;
    //Category
    public CategoryName _NowSelectedCartegory;
    public StorageCategory _Fighter;
    public StorageCategory _Bomber;

    /// <summary>
    /// Order matters here: categories are bound before any slot is added, because SetCategoryData
    /// adds rows into the scroll controls and lists that SetUI creates. FindChild returns null for
    /// a missing child, so a hierarchy without ButtonFrame or InfoFrame fails at the first use of
    /// these fields.
    /// </summary>
    public UI_Storage(Transform rootT)
    {
        //Set Root
        _ThisT = rootT;
        _ButtonFrameT = _ThisT.FindChild("ButtonFrame");
        _InfoFrameT = _ThisT.FindChild("InfoFrame");
        _NowSelectedCartegory = CategoryName.Fighter;

        //Set category
        for (int i = 0; i < _InfoFrameT.childCount; i++)
        {
            switch (_InfoFrameT.GetChild(i).name)
            {
                case "Fighter":
                    // Fighter passes typeNum 1 and Bomber passes 0. PlaneInfomation later uses 0
                    // to pick the bomber tier table and best tier, and any other value to pick the
                    // fighter ones.
                    _Fighter.SetUI(_InfoFrameT.GetChild(i), 1);
                    break;
                case "Bomber":
                    _Bomber.SetUI(_InfoFrameT.GetChild(i), 0);
                    break;
            }
        }

        //Set Plane Slot
        for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot.Length; i++)
        {
            // One plane row is added per saved slot, in array order, so the number shown on a row
            // is its 1-based position in a_FighterSlot or a_BomberSlot.
            _Fighter.SetCategoryData(Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]);
        }
        for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot.Length; i++)
        {
            _Bomber.SetCategoryData(Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]);
        }

        //Set Item Slot
        for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer.Count; i++)
        {
            // i is this item's position in l_ItemContainer. Item rows store it as their item
            // number, and every later lookup indexes l_ItemContainer with it.
            ItemContainer tempData = Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[i];
            // Routes by the first character of the index's decimal text: "1" goes to Fighter, "2"
            // to Bomber, and any other character leaves the item out of both lists. For example,
            // an index whose text begins "12" lands in Fighter and then, by its second character,
            // in the Material list.
            switch (tempData._PlaneItem_Data._Index.ToString()[0].ToString())
            {
                case "1":
                    _Fighter.SetCategoryData(i, tempData);
                    break;
                case "2":
                    _Bomber.SetCategoryData(i, tempData);
                    break;
            }
        }
    }
    /// <summary>
    /// The name must match a child of ButtonFrame. The button is activated and its look switched,
    /// and it toggles the children of InfoFrame, before SetFrame records the choice and refreshes
    /// the chosen category.
    /// </summary>
    public void InitFrame(string name)
    {
        UI_CustomButton button = _ButtonFrameT.FindChild(name).GetComponent<UI_CustomButton>();
        button.Active();
        button.CategoryButtonChange();
        button.CategoryInfoChange(_InfoFrameT);
        SetFrame(name);
    }
    /// <summary>
    /// Only the exact string "Fighter" selects fighters; any other name selects Bomber. _RootT here
    /// is the category's inner InfoFrame, because StorageCategory.SetUI replaced it, so that is the
    /// object shown or hidden. Refresh(0) reselects category button 0, which is the Plane list.
    /// </summary>
    public void SetFrame(string name)
    {
        if (name.Equals("Fighter"))
        {
            _NowSelectedCartegory = CategoryName.Fighter;
            NGUITools.SetActive(_Fighter._RootT.gameObject, true, false);
            NGUITools.SetActive(_Bomber._RootT.gameObject, false, false);
            _Fighter.Refresh(0);
        }
        else
        {
            _NowSelectedCartegory = CategoryName.Bomber;
            NGUITools.SetActive(_Fighter._RootT.gameObject, false, false);
            NGUITools.SetActive(_Bomber._RootT.gameObject, true, false);
            _Bomber.Refresh(0);
        }
    }
    /// <summary>
    /// Forwards to the selected category's SetScroll, which does work only when a different
    /// category button has become active since its last call.
    /// </summary>
    public void Update()
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.SetScroll(); }
        else
        { _Bomber.SetScroll(); }
    }
    public void NewPlane(UI_CustomButton button)
    {
    }
    /// <summary>
    /// This handler and the ones below route by _NowSelectedCartegory, so the press is searched for
    /// only inside the category currently selected.
    /// </summary>
    public void TierUpgrade(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.TierUpgrade(button); }
        else
        { _Bomber.TierUpgrade(button); }
    }
    public void PlaneInfo(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.PlaneInfomation(button); }
        else
        { _Bomber.PlaneInfomation(button); }
    }
    public void ClosePlaneInfo(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.ClosePlaneInfomation(button); }
        else
        { _Bomber.ClosePlaneInfomation(button); }
    }
    public void PreviousPlaneInfo(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.PreviousPlaneInfomation(button); }
        else
        { _Bomber.PreviousPlaneInfomation(button); }
    }
    public void NextPlaneInfo(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.NextPlaneInfomation(button); }
        else
        { _Bomber.NextPlaneInfomation(button); }
    }
    public void SelectPlaneItem(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.SelectItem(button); }
        else
        { _Bomber.SelectItem(button); }
    }
    public void ItemUpgradeLevel(UI_CustomButton button)
    {
        if (_NowSelectedCartegory == CategoryName.Fighter)
        { _Fighter.ItemUpgradeLevel(button); }
        else
        { _Bomber.ItemUpgradeLevel(button); }
    }

    /// <summary>
    /// One category: a plane list plus item lists. Fighters bind Weapon, Material and Engine, and
    /// bombers bind Weapon, Bombbay and Bomb. The code tells which set is present by whether
    /// _Material._RootT or _Engine._RootT is null, which holds when SetUI found no child of that
    /// name.
    /// </summary>
    public struct StorageCategory
    {
        //Root
        public Transform _RootT;
        /// <summary>
        /// Holds the typeNum given by the UI_Storage constructor, 1 for fighters and 0 for bombers.
        /// </summary>
        public int _PlaneTypeNum;
        //Category Button
        public int _LastCategoryNum;
        /// <summary>
        /// Category buttons at fixed positions: 0 Plane, 1 Weapon, 2 Material or Bombbay, 3 Engine
        /// or Bomb. _LastCategoryNum holds the position SetScroll last saw active, or -1 for none.
        /// </summary>
        public UI_CustomButton[] a_CategoryB;
        //Category
        public PlaneCategory _Plane;
        public ItemCategory _Weapon;
        public ItemCategory _Material;
        public ItemCategory _Engine;

        public ItemCategory _Bombbay;
        public ItemCategory _Bomb;
        /// <summary>
        /// Binds the category buttons first and then the lists under InfoFrame. Both lookups use
        /// child names, and names that are not listed are skipped.
        /// </summary>
        public void SetUI(Transform rootT, int typeNum)
        {
            //Set category Button
            _RootT = rootT;
            _PlaneTypeNum = typeNum;
            // Starting at -1 makes the first SetScroll call refresh whichever button is active,
            // since no real position equals -1.
            _LastCategoryNum = -1;
            // The category buttons sit four levels down: ScrollFrame_H, then the first child three
            // times. The array is sized to that container's child count.
            Transform tempT = _RootT.FindChild("ScrollFrame_H").GetChild(0).GetChild(0).GetChild(0);
            a_CategoryB = new UI_CustomButton[tempT.childCount];
            for (int i = 0; i < tempT.childCount; i++)
            {
                switch (tempT.GetChild(i).name)
                {
                    case "Plane":
                        a_CategoryB[0] = tempT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Weapon":
                        a_CategoryB[1] = tempT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Material":
                        a_CategoryB[2] = tempT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Engine":
                        a_CategoryB[3] = tempT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    // Bombbay and Bomb reuse positions 2 and 3 from Material and Engine, so
                    // Refresh(2) and Refresh(3) address the same button position in either
                    // category.
                    case "Bombbay":
                        a_CategoryB[2] = tempT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Bomb":
                        a_CategoryB[3] = tempT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                }
            }

            //Set category
            tempT = _RootT.FindChild("InfoFrame");
            // From here on, _RootT is the InfoFrame and not the category child passed in. SetFrame
            // and Refresh(int) both work on this inner frame.
            _RootT = tempT;
            for (int i = 0; i < tempT.childCount; i++)
            {
                switch (tempT.GetChild(i).name)
                {
                    case "Plane":
                        // Only the plane list needs typeNum, which its info panel uses to choose
                        // tier tables.
                        _Plane.SetUI(tempT.GetChild(i), typeNum);
                        break;
                    case "Weapon":
                        _Weapon.SetUI(tempT.GetChild(i));
                        break;
                    case "Material":
                        _Material.SetUI(tempT.GetChild(i));
                        break;
                    case "Engine":
                        _Engine.SetUI(tempT.GetChild(i));
                        break;
                    case "Bombbay":
                        _Bombbay.SetUI(tempT.GetChild(i));
                        break;
                    case "Bomb":
                        _Bomb.SetUI(tempT.GetChild(i));
                        break;
                }
            }
        }
        public void SetCategoryData(Slot_Data data)
        {
            // Each call appends one plane row, so calling it twice with the same slot shows that
            // slot twice.
            _Plane.SetSlotUI(data);
        }
        public void SetCategoryData(int itemNum, ItemContainer data)
        {
            // Routes by the second character of the index text: "1" goes to Weapon, "2" to
            // Material when it is bound and otherwise Bombbay, and "3" to Engine when bound and
            // otherwise Bomb. Any other character adds no row.
            switch (data._PlaneItem_Data._Index.ToString()[1].ToString())
            {
                case "1":
                    _Weapon.SetSlotUI(itemNum);
                    break;
                case "2":
                    if (_Material._RootT != null)
                    { _Material.SetSlotUI(itemNum); }
                    else
                    { _Bombbay.SetSlotUI(itemNum); }
                    break;
                case "3":
                    if (_Engine._RootT != null)
                    { _Engine.SetSlotUI(itemNum); }
                    else
                    { _Bomb.SetSlotUI(itemNum); }
                    break;
            }
        }
        /// <summary>
        /// Refreshes the plane list and the three item lists this category has. The plane list
        /// refresh also closes the plane info panel.
        /// </summary>
        public void Refresh()
        {
            _Plane.Refresh();
            _Weapon.Refresh();
            if (_Material._RootT != null)
            { _Material.Refresh(); }
            else
            { _Bombbay.Refresh(); }
            if (_Engine._RootT != null)
            { _Engine.Refresh(); }
            else
            { _Bomb.Refresh(); }
        }
        /// <summary>
        /// categoryNum uses the positions set in SetUI. The button is activated and handed the
        /// InfoFrame so it can switch the visible list. Every list is then refreshed, not only the
        /// chosen one.
        /// </summary>
        public void Refresh(int categoryNum)
        { 
            a_CategoryB[categoryNum].Active(); 
            a_CategoryB[categoryNum].CategoryButtonChange();
            a_CategoryB[categoryNum].CategoryInfoChange(_RootT);
            Refresh();
        }
        /// <summary>
        /// Polls the category buttons. Example: with _LastCategoryNum at 0 and the Weapon button at
        /// position 1 now active, _LastCategoryNum becomes 1 and only _Weapon refreshes. Later
        /// calls do nothing while Weapon stays active.
        /// </summary>
        public void SetScroll()
        {
            //Category Button control
            for (int i = 0; i < a_CategoryB.Length; i++)
            {
                if (a_CategoryB[i].ActiveCheck())
                {
                    if (_LastCategoryNum != i)
                    {
                        _LastCategoryNum = i;
                        // Dispatches by the button's object name rather than its position, so
                        // Material and Bombbay, which share position 2, still reach their own
                        // lists.
                        switch (a_CategoryB[i]._ThisT.name)
                        {
                            case "Plane":
                                _Plane.Refresh();
                                break;
                            case "Weapon":
                                _Weapon.Refresh();
                                break;
                            case "Material":
                                _Material.Refresh();
                                break;
                            case "Engine":
                                _Engine.Refresh();
                                break;
                            case "Bombbay":
                                _Bombbay.Refresh();
                                break;
                            case "Bomb":
                                _Bomb.Refresh();
                                break;
                        }
                    }
                }
            }
        }
        public void TierUpgrade(UI_CustomButton button)
        {
            _Plane.TierUpgrade(button);
        }
        public void PlaneInfomation(UI_CustomButton button)
        { _Plane.PlaneInfomation(button); }
        public void ClosePlaneInfomation(UI_CustomButton button)
        { _Plane.ClosePlaneInfomation(button); }
        public void PreviousPlaneInfomation(UI_CustomButton button)
        { _Plane.PreviousPlaneInfomation(button); }
        public void NextPlaneInfomation(UI_CustomButton button)
        { _Plane.NextPlaneInfomation(button); }
        public void SelectItem(UI_CustomButton button)
        {
            //Set Item Upgrade UI
            int selectNum = 0;
            // Finds the visible item list. Checks run in this order and a later match overrides an
            // earlier one. Bombbay and Bomb map to 2 and 3 like Material and Engine. selectNum
            // stays 0, the Plane button, when no item list is visible.
            if (_Weapon._RootT != null && _Weapon._RootT.gameObject.activeSelf)
            { selectNum = 1; }
            if (_Material._RootT != null && _Material._RootT.gameObject.activeSelf)
            { selectNum = 2; }
            if (_Engine._RootT != null && _Engine._RootT.gameObject.activeSelf)
            { selectNum = 3; }
            if (_Bombbay._RootT != null && _Bombbay._RootT.gameObject.activeSelf)
            { selectNum = 2; }
            if (_Bomb._RootT != null && _Bomb._RootT.gameObject.activeSelf)
            { selectNum = 3; }
            // Re-selects that category button and refreshes every list before any cell is
            // highlighted, so the highlight is not undone by the refresh.
            Refresh(selectNum);

            //Set Plane Slot Active
            int num = _Plane.SelectItem(button);
            // For the active category button, the matching cell in its item list is highlighted
            // and scrolled to the top. With -1 no cell matches, because rows carry container
            // positions from 0 upward.
            for (int i = 0; i < a_CategoryB.Length; i++)
            {
                if (a_CategoryB[i].ActiveCheck())
                {
                    switch (a_CategoryB[i]._ThisT.name)
                    {
                        case "Weapon":
                            _Weapon.SelectItemRefresh(num);
                            break;
                        case "Material":
                            _Material.SelectItemRefresh(num);
                            break;
                        case "Engine":
                            _Engine.SelectItemRefresh(num);
                            break;
                        case "Bombbay":
                            _Bombbay.SelectItemRefresh(num);
                            break;
                        case "Bomb":
                            _Bomb.SelectItemRefresh(num);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Upgrades through the first visible item list, in the order shown. When no item list is
        /// visible nothing is upgraded, but the plane list is still refreshed.
        /// </summary>
        public void ItemUpgradeLevel(UI_CustomButton button)
        {
            if (_Weapon._RootT != null && _Weapon._RootT.gameObject.activeSelf)
            { _Weapon.UpgradeLevel(button); }
            else if (_Material._RootT != null && _Material._RootT.gameObject.activeSelf)
            { _Material.UpgradeLevel(button); }
            else if (_Engine._RootT != null && _Engine._RootT.gameObject.activeSelf)
            { _Engine.UpgradeLevel(button); }
            else if (_Bombbay._RootT != null && _Bombbay._RootT.gameObject.activeSelf)
            { _Bombbay.UpgradeLevel(button); }
            else if (_Bomb._RootT != null && _Bomb._RootT.gameObject.activeSelf)
            { _Bomb.UpgradeLevel(button); }

            // Plane rows show item level colours and affordability markers, which can change after
            // an upgrade spends budget. This refresh also closes the plane info panel.
            _Plane.Refresh();
        }
    }
    /// <summary>
    /// One plane row in the scroll list. It caches its widgets and the Slot_Data it shows, and
    /// reads that slot's fields anew on each Refresh.
    /// </summary>
    public struct PlaneSlotUI
    {
        //PlaneSlotUI
        public Transform _RootT;
        /// <summary>
        /// Every value the row shows is read from this slot. _SlotNumL's text is also read back by
        /// SetNewPlane to choose the value shown on the New Plane button.
        /// </summary>
        public Slot_Data _Slot_Data;
        //SlotNum
        public UILabel _SlotNumL;
        //NewPlane
        public UI_CustomButton _NewPlaneB;
        //PlaneButton
        public UISprite _IconS;
        public Localization_Method _NameLM;
        public UILabel _TierL;
        public UILabel _DpsL;
        public UILabel _HpL;
        public UILabel _PerHpL;
        public UILabel _DownL;
        //Arrow
        public UI_CustomButton _TierUpgradeB;
        public UISprite _TierEndS;
        public UI_CustomButton _PlaneInfomationB;
        //ItemButton
        public UI_CustomButton _WeaponB;
        public UISprite _WeaponUpgradeS;
        public UI_CustomButton _MaterialB;
        public UISprite _MaterialUpgradeS;
        public UI_CustomButton _EngineB;
        public UISprite _EngineUpgradeS;
        public UI_CustomButton _BombbayB;
        public UISprite _BombbayUpgradeS;
        public UI_CustomButton _BombB;
        public UISprite _BombUpgradeS;

        //Set Plane Slot
        public void SetUI(Transform rootT, Slot_Data slot_Data, int slotNum)
        {
            //Set PlaneSlotUI
            _RootT = rootT;
            _Slot_Data = slot_Data;
            // Binds widgets by the names of the row's direct children. Unknown names are ignored.
            // A missing name leaves its field null, and the later Refresh calls on that field then
            // throw.
            for (int slotUI = 0; slotUI < _RootT.childCount; slotUI++)
            {
                switch (_RootT.GetChild(slotUI).name)
                {
                    case "SlotNum":
                        _SlotNumL = _RootT.GetChild(slotUI).GetChild(0).GetComponent<UILabel>();
                        // slotNum is 1-based, as given by PlaneCategory.SetSlotUI, and this label
                        // text is what SetNewPlane later switches on.
                        _SlotNumL.text = slotNum.ToString();
                        break;
                    case "NewPlane":
                        _NewPlaneB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        break;
                    case "Icon":
                        _IconS = _RootT.GetChild(slotUI).GetComponent<UISprite>();
                        break;
                    case "Name":
                        _NameLM = _RootT.GetChild(slotUI).GetComponent<Localization_Method>();
                        break;
                    case "Tier":
                        _TierL = _RootT.GetChild(slotUI).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "DPS":
                        _DpsL = _RootT.GetChild(slotUI).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "HP":
                        // The HP child holds two labels found by name, where the other stat
                        // children use their first child.
                        _HpL = _RootT.GetChild(slotUI).FindChild("HP").GetComponent<UILabel>();
                        _PerHpL = _RootT.GetChild(slotUI).FindChild("PerHP").GetComponent<UILabel>();
                        break;
                    case "Down":
                        _DownL = _RootT.GetChild(slotUI).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "TierUpgrade":
                        _TierUpgradeB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        break;
                    case "TierEnd":
                        _TierEndS = _RootT.GetChild(slotUI).GetComponent<UISprite>();
                        break;
                    case "PlaneInfomation":
                        _PlaneInfomationB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        break;
                    case "Weapon":
                        _WeaponB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        _WeaponB.SetStatus();
                        // Each item button's "New" child sprite is its upgrade marker, shown by
                        // SetButton when the item's next level is affordable.
                        _WeaponUpgradeS = _RootT.GetChild(slotUI).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Material":
                        _MaterialB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        _MaterialB.SetStatus();
                        _MaterialUpgradeS = _RootT.GetChild(slotUI).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Engine":
                        _EngineB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        _EngineB.SetStatus();
                        _EngineUpgradeS = _RootT.GetChild(slotUI).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Bombbay":
                        _BombbayB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        _BombbayB.SetStatus();
                        _BombbayUpgradeS = _RootT.GetChild(slotUI).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Bomb":
                        _BombB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        _BombB.SetStatus();
                        _BombUpgradeS = _RootT.GetChild(slotUI).FindChild("New").GetComponent<UISprite>();
                        break;
                }
            }
        }
        /// <summary>
        /// Shows either the empty-slot state or the full plane state.
        /// </summary>
        public void Refresh()
        {
            //Set New Plane
            bool isEmpty = _Slot_Data._Plane_Data._PlaneResource.Equals("None");
            // A plane resource of "None" marks an empty slot. Only the slot number, line and New
            // Plane button are then shown, and the method returns before any plane or item field
            // is read.
            SetNewPlane(isEmpty);
            if (isEmpty)
            { return; }

            //Plane Information
            SetIcon(_Slot_Data._Plane_Data._PlanIconResource);
            SetName(_Slot_Data._Plane_Data._NameIndex);
            SetTier(_Slot_Data._CurrentTier_Data._Tier);
            SetDPS(_Slot_Data._Air_Method._PlaneStatus._Atk_Damage01, _Slot_Data._Air_Method._PlaneStatus._Atk_BurstSpeed01);
            SetHP(_Slot_Data._Air_Method._PlaneStatus._MaxHealth, _Slot_Data._Air_Method._PlaneStatus.CheckHealth());
            SetButton();
        }
        /// <summary>
        /// Toggles every child except SlotNum and Line.
        /// </summary>
        public void SetNewPlane(bool isEmpty)
        {
            //Set Active
            for (int slotUI = 0; slotUI < _RootT.childCount; slotUI++)
            {
                if (_RootT.GetChild(slotUI).name.Equals("SlotNum") || _RootT.GetChild(slotUI).name.Equals("Line"))
                { continue; }
                // This loop also sets the NewPlane child to !isEmpty. The next line must run after
                // it to give that button the opposite state, isEmpty.
                NGUITools.SetActive(_RootT.GetChild(slotUI).gameObject, !isEmpty, false);
            }
            _NewPlaneB.SetActiveGameObject(isEmpty);
            if (!_NewPlaneB.gameObject.activeSelf)
            { return; }

            //Set NewPlaneButton
            int unlockStage = 0;
            // The value comes from the slot label text: "1" gives 0, "2" gives 15, "3" gives 30,
            // "4" gives 10 and "5" gives 20. Any other text keeps 0. It is passed as the argument
            // for the button's text key.
            switch (_SlotNumL.text)
            {
                case "1":
                    unlockStage = 0;
                    break;
                case "2":
                    unlockStage = 15;
                    break;
                case "3":
                    unlockStage = 30;
                    break;
                case "4":
                    unlockStage = 10;
                    break;
                case "5":
                    unlockStage = 20;
                    break;
            }
            _NewPlaneB.TextChange("UI_COMMON_BTN_TEXT_03", unlockStage.ToString());
        }
        public void SetIcon(string icon)
        {
            _IconS.spriteName = icon;
            _IconS.MakePixelPerfect();
        }
        public void SetName(string name)
        {
            _NameLM.SetKey(name);
        }
        public void SetTier(int tier)
        {
            _TierL.text = tier.ToString();
        }
        /// <summary>
        /// Shows damage divided by burst speed, rounded to an int and formatted through Money_Data.
        /// For example, 30 damage with a burst speed of 0.5 gives 60.
        /// </summary>
        public void SetDPS(float damage, float burstSpeed)
        {
            Money_Data money = new Money_Data();
            money.Plus(Mathf.RoundToInt(damage * 1f / burstSpeed));
            _DpsL.text = money.ConvertText();
        }
        /// <summary>
        /// The full HP is rounded (1234.6 becomes 1234... no: 1235), and the rate is truncated to a
        /// percent: a rate of 0.756 gives (int)75.6, which is 75, shown as "(75%)".
        /// </summary>
        public void SetHP(float fullHP, float rate)
        {
            Money_Data money = new Money_Data();
            money.Plus(Mathf.RoundToInt(fullHP));
            _HpL.text = money.ConvertText();

            StringBuilder text = new StringBuilder("(");
            text.Append(((int)(rate * 100)).ToString());
            text.Append("%)");
            _PerHpL.text = text.ToString();
        }
        /// <summary>
        /// Fills the item buttons, then the retire countdown, then the tier upgrade control.
        /// </summary>
        public void SetButton()
        {
            //Set Item Active
            _WeaponB.SetActiveGameObject(_Slot_Data._WeaponNum >= 0);
            // A negative item index means the slot has nothing in that position. The button is
            // then hidden and the rest of the block skipped, so l_ItemContainer is never indexed
            // with a negative number.
            if (_Slot_Data._WeaponNum >= 0)
            {
                // The colour tier is the item level divided by 40 in integer division: levels 0 to
                // 39 give 0, and level 85 gives 2. ItemSlotUI.SetLevel uses the same division, so
                // a row and this button agree.
                _WeaponB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._WeaponNum]._PlaneItem_DataLevel / 40));
                // The name colour is derived from the first UIButton's default colour, read after
                // SetAllColor has run on this button.
                _WeaponB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_WeaponB._UIButton[0].defaultColor));
                _WeaponB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._WeaponNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);

                int itemLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemLevelCost(_Slot_Data._WeaponNum);
                // The marker is shown when the budget can pay the item's next level cost.
                NGUITools.SetActive(_WeaponUpgradeS.gameObject, Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(itemLevelCost), false);
            }
            _MaterialB.SetActiveGameObject(_Slot_Data._MaterialNum >= 0);
            if (_Slot_Data._MaterialNum >= 0)
            {
                _MaterialB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._MaterialNum]._PlaneItem_DataLevel / 40));
                _MaterialB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_MaterialB._UIButton[0].defaultColor));
                _MaterialB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._MaterialNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);

                int itemLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemLevelCost(_Slot_Data._MaterialNum);
                NGUITools.SetActive(_MaterialUpgradeS.gameObject, Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(itemLevelCost), false);
            }
            _EngineB.SetActiveGameObject(_Slot_Data._EngineNum >= 0);
            if (_Slot_Data._EngineNum >= 0)
            {
                _EngineB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._EngineNum]._PlaneItem_DataLevel / 40));
                _EngineB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_EngineB._UIButton[0].defaultColor));
                _EngineB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._EngineNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);

                int itemLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemLevelCost(_Slot_Data._EngineNum);
                NGUITools.SetActive(_EngineUpgradeS.gameObject, Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(itemLevelCost), false);
            }
            _BombbayB.SetActiveGameObject(_Slot_Data._BombbayNum >= 0);
            if (_Slot_Data._BombbayNum >= 0)
            {
                _BombbayB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombbayNum]._PlaneItem_DataLevel / 40));
                _BombbayB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_BombbayB._UIButton[0].defaultColor));
                _BombbayB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombbayNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);

                int itemLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemLevelCost(_Slot_Data._BombbayNum);
                NGUITools.SetActive(_BombbayUpgradeS.gameObject, Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(itemLevelCost), false);
            }
            _BombB.SetActiveGameObject(_Slot_Data._BombNum >= 0);
            if (_Slot_Data._BombNum >= 0)
            {
                _BombB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombNum]._PlaneItem_DataLevel / 40));
                _BombB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_BombB._UIButton[0].defaultColor));
                _BombB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);

                int itemLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemLevelCost(_Slot_Data._BombNum);
                NGUITools.SetActive(_BombUpgradeS.gameObject, Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(itemLevelCost), false);
            }

            //Set Upgrade Active
            bool isDownCheck = _Slot_Data._RetireTimer > 0;
            // While the retire timer is above zero, the Down group is shown with the rounded
            // seconds (12.4 shows "12s"). Both tier controls are hidden and the method returns
            // before any tier cost is computed.
            NGUITools.SetActive(_DownL.transform.parent.gameObject, isDownCheck, false);
            if (isDownCheck)
            {
                StringBuilder text = new StringBuilder(Mathf.RoundToInt(_Slot_Data._RetireTimer).ToString());
                text.Append("s");
                _DownL.text = text.ToString();
            }
            // Both are set from !isDownCheck. When the slot is not retiring, the lines after the
            // return set them again, so these two lines decide the result only in the retiring
            // case, where both end up hidden.
            _TierUpgradeB.SetActiveGameObject(!isDownCheck);
            NGUITools.SetActive(_TierEndS.gameObject, !isDownCheck, false);
            if (isDownCheck)
            { return; }

            //Set Upgrade Cost
            bool isNextPlaneCheck = _Slot_Data._NextTier_Data.Count > 0;
            // An empty next-tier list shows the TierEnd sprite instead of the button. Otherwise
            // the button shows the tier cost and is enabled according to whether the budget can
            // pay it.
            _TierUpgradeB.SetActiveGameObject(isNextPlaneCheck);
            NGUITools.SetActive(_TierEndS.gameObject, !isNextPlaneCheck, false);
            if (isNextPlaneCheck)
            {
                int uplaodCost = _Slot_Data.TierCost();
                _TierUpgradeB.TextChange("UI_COMMON_BTN_TEXT_02", Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(uplaodCost));
                _TierUpgradeB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(uplaodCost));
            }
        }
        /// <summary>
        /// Returns true for any of the row's three plane buttons. Callers learn which row owns the
        /// press, not which of the three buttons it was.
        /// </summary>
        public bool CheckButton(UI_CustomButton button)
        {
            if (button == _NewPlaneB)
            { return true; }
            if (button == _TierUpgradeB)
            { return true; }
            if (button == _PlaneInfomationB)
            { return true; }
            return false;
        }
        /// <summary>
        /// Returns the l_ItemContainer index stored for the pressed item button, or -1. A row whose
        /// field is -1 also returns -1, which PlaneCategory.SelectItem treats as no match before
        /// moving on to the next row.
        /// </summary>
        public int CheckSelectItem(UI_CustomButton button)
        {
            if (button == _WeaponB)
            { return _Slot_Data._WeaponNum; }
            if (button == _MaterialB)
            { return _Slot_Data._MaterialNum; }
            if (button == _EngineB)
            { return _Slot_Data._EngineNum; }
            if (button == _BombbayB)
            { return _Slot_Data._BombbayNum; }
            if (button == _BombB)
            { return _Slot_Data._BombNum; }
            return -1;
        }
    }
    /// <summary>
    /// The plane list of a category: a vertical scroll of PlaneSlotUI rows plus one PlaneInfomation
    /// panel that browses tiers.
    /// </summary>
    public struct PlaneCategory
    {
        //Root
        public Transform _RootT;
        //Scroll
        public UI_ScrollControl _PlaneScroll;
        /// <summary>
        /// Rows in the order they were added, so the row at position i shows slot number i + 1.
        /// </summary>
        public List<PlaneSlotUI> l_PlaneSlot;
        //PlaneInfomation
        public PlaneInfomation _PlaneInfomation;

        /// <summary>
        /// Must run before SetSlotUI, because it creates l_PlaneSlot and binds the scroll control
        /// that supplies new rows.
        /// </summary>
        public void SetUI(Transform rootT, int typeNum)
        {
            //Set Root
            _RootT = rootT;
            //Set object
            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "ScrollFrame_V":
                        _PlaneScroll = _RootT.GetChild(i).GetChild(0).GetComponent<UI_ScrollControl>();
                        _PlaneScroll.SetSetting();
                        break;
                    case "Info":
                        // The info panel gets the category's typeNum, which picks its tier table
                        // and best tier.
                        _PlaneInfomation = new PlaneInfomation();
                        _PlaneInfomation.SetUI(_RootT.GetChild(i), typeNum);
                        break;
                }
            }
            l_PlaneSlot = new List<PlaneSlotUI>();
        }
        /// <summary>
        /// Also hides the info panel, so each path that refreshes this list closes it: category
        /// switch, tier upgrade and item upgrade.
        /// </summary>
        public void Refresh()
        {
            SetScroll();
            NGUITools.SetActive(_PlaneInfomation._RootT.gameObject, false, false);
        }
        public void SetScroll()
        {
            // The list indexer returns a copy of each PlaneSlotUI struct. Refresh only writes to
            // widgets and not to struct fields, so calling it on the copy still updates the
            // screen.
            for (int i = 0; i < l_PlaneSlot.Count; i++)
            {
                l_PlaneSlot[i].Refresh();
            }
        }
        public void SetSlotUI(Slot_Data data)
        {
            PlaneSlotUI plane = new PlaneSlotUI();
            // AddChildList supplies the new row's transform, and the row is numbered before it is
            // appended.
            plane.SetUI(_PlaneScroll.AddChildList(), data, l_PlaneSlot.Count + 1);
            plane.Refresh();
            l_PlaneSlot.Add(plane);
        }
        public void TierUpgrade(UI_CustomButton button)
        {
            for (int i = 0; i < l_PlaneSlot.Count; i++)
            {
                if (l_PlaneSlot[i].CheckButton(button))
                {
                    // Advances the first row that owns the pressed button to its next tier and
                    // updates the saved best tier. The list refresh afterwards runs whether or not
                    // a row matched.
                    l_PlaneSlot[i]._Slot_Data.NextTierPlane();
                    Load_Manager._Load_Manager._LocalGame_Data.SetPlaneBestTier();
                    break;
                }
            }
            Refresh();
        }
        public void PlaneInfomation(UI_CustomButton button)
        {
            for (int i = 0; i < l_PlaneSlot.Count; i++)
            {
                if (l_PlaneSlot[i].CheckButton(button))
                {
                    // Opens the info panel at the row's current tier. Refresh(int) makes the panel
                    // visible.
                    _PlaneInfomation.Refresh(l_PlaneSlot[i]._Slot_Data._CurrentTier_Data._Tier);
                    break;
                }
            }
        }
        /// <summary>
        /// Close, Previous and Next all go to the panel's CheckButton, which tells them apart by
        /// which of its buttons was pressed.
        /// </summary>
        public void ClosePlaneInfomation(UI_CustomButton button)
        { _PlaneInfomation.CheckButton(button); }
        public void PreviousPlaneInfomation(UI_CustomButton button)
        { _PlaneInfomation.CheckButton(button); }
        public void NextPlaneInfomation(UI_CustomButton button)
        { _PlaneInfomation.CheckButton(button); }
        /// <summary>
        /// Returns the item index from the first row with a non-negative match, or -1 when none has
        /// one.
        /// </summary>
        public int SelectItem(UI_CustomButton button)
        {
            for (int i = 0; i < l_PlaneSlot.Count; i++)
            {
                int tempNum = l_PlaneSlot[i].CheckSelectItem(button);
                if (tempNum >= 0)
                { return tempNum; }
            }
            return -1;
        }
    }
    /// <summary>
    /// A panel that browses every tier of one plane type. It loads the data for each tier into its
    /// own Slot_Data and never touches a saved slot.
    /// </summary>
    public struct PlaneInfomation
    {
        //Root
        public Transform _RootT;
        public Slot_Data _Slot_Data;
        /// <summary>
        /// 0 selects the bomber tier table and best tier; any other value selects the fighter ones.
        /// </summary>
        public int _TypeNum;
        /// <summary>
        /// The tier being shown. Refresh(int) sets it, and the Previous and Next buttons step it by
        /// one.
        /// </summary>
        public int _TierNum;
        //Infomation
        public UI_CustomButton _BackB;
        public UILabel _TierCountL;
        public UI_CustomButton _PreviousB;
        public UI_CustomButton _NextB;
        public UISprite _IconS;
        public UISprite _LockS;
        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;
        //ItemButton
        public UI_CustomButton _WeaponB;
        public UISprite _WeaponUpgradeS;
        public UI_CustomButton _MaterialB;
        public UISprite _MaterialUpgradeS;
        public UI_CustomButton _EngineB;
        public UISprite _EngineUpgradeS;
        public UI_CustomButton _BombbayB;
        public UISprite _BombbayUpgradeS;
        public UI_CustomButton _BombB;
        public UISprite _BombUpgradeS;

        //Set UI
        public void SetUI(Transform rootT, int typeNum)
        {
            _RootT = rootT;
            // A fresh Slot_Data, separate from the saved slots, which Refresh fills for whichever
            // tier is being browsed.
            _Slot_Data = new Slot_Data();
            _TypeNum = typeNum;
            _TierNum = 0;

            //Set PlaneInfomation
            for (int infomation = 0; infomation < _RootT.childCount; infomation++)
            {
                switch (_RootT.GetChild(infomation).name)
                {
                    case "Back":
                        _BackB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        break;
                    case "TierCount":
                        _TierCountL = _RootT.GetChild(infomation).GetComponent<UILabel>();
                        break;
                    case "Previous":
                        _PreviousB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        break;
                    case "Next":
                        _NextB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        break;
                    case "Icon":
                        _IconS = _RootT.GetChild(infomation).GetComponent<UISprite>();
                        break;
                    case "Lock":
                        _LockS = _RootT.GetChild(infomation).GetComponent<UISprite>();
                        break;
                    case "Name":
                        _NameLM = _RootT.GetChild(infomation).GetComponent<Localization_Method>();
                        break;
                    case "Description":
                        _DescriptionLM = _RootT.GetChild(infomation).GetComponent<Localization_Method>();
                        break;
                    case "Weapon":
                        _WeaponB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        _WeaponB.SetStatus();
                        _WeaponUpgradeS = _RootT.GetChild(infomation).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Material":
                        _MaterialB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        _MaterialB.SetStatus();
                        _MaterialUpgradeS = _RootT.GetChild(infomation).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Engine":
                        _EngineB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        _EngineB.SetStatus();
                        _EngineUpgradeS = _RootT.GetChild(infomation).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Bombbay":
                        _BombbayB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        _BombbayB.SetStatus();
                        _BombbayUpgradeS = _RootT.GetChild(infomation).FindChild("New").GetComponent<UISprite>();
                        break;
                    case "Bomb":
                        _BombB = _RootT.GetChild(infomation).GetComponent<UI_CustomButton>();
                        _BombB.SetStatus();
                        _BombUpgradeS = _RootT.GetChild(infomation).FindChild("New").GetComponent<UISprite>();
                        break;
                }
            }
        }
        public void Refresh(int tierNum)
        {
            // Stores the tier first, because the parameterless Refresh reads _TierNum.
            _TierNum = tierNum;
            Refresh();
        }
        public void Refresh()
        {
            NGUITools.SetActive(_RootT.gameObject, true, false);
            // Loads the next-tier list and sets the current tier before SetTierData runs.
            // SetPlaneData reads _CurrentTier_Data._PlaneIndex only after SetTierData, and
            // SetPlaneItem runs last.
            _Slot_Data._NextTier_Data = Load_Manager._Load_Manager.SetPlaneTierData(_TypeNum, _TierNum);
            _Slot_Data._CurrentTier_Data._Tier = _TierNum;
            _Slot_Data.SetTierData(_TypeNum);
            _Slot_Data.SetPlaneData(_TypeNum, _Slot_Data._CurrentTier_Data._PlaneIndex);
            _Slot_Data.SetPlaneItem();

            //Set Data
            int maxTier = 0;
            // maxTier is the number of entries in the type's tier table.
            if (_TypeNum == 0)
            { maxTier = Load_Manager._Load_Manager.UB_SOPlane_Data.l_Data.Count; }
            else
            { maxTier = Load_Manager._Load_Manager.UF_SOPlane_Data.l_Data.Count; }
            int bestTier = 0;
            if (_TypeNum == 0)
            { bestTier = Load_Manager._Load_Manager._LocalGame_Data._BomberBestTier; }
            else
            { bestTier = Load_Manager._Load_Manager._LocalGame_Data._FighterBestTier; }

            //Set Plane
            _PreviousB.SetActiveGameObject(_TierNum > 1);
            // For example, with tier 1 of 10 the Previous button is hidden, Next is shown and the
            // label reads "1 / 10". At tier 10 Next is hidden, so the buttons can never step
            // outside 1 to maxTier.
            _NextB.SetActiveGameObject(_TierNum < maxTier);
            _TierCountL.text = _TierNum.ToString() + " / " + maxTier.ToString();
            _IconS.spriteName = _Slot_Data._Plane_Data._PlanIconResource;
            // The icon is shown only for tiers up to the best tier reached. The lock sprite takes
            // the opposite state, read from the icon just set.
            NGUITools.SetActive(_IconS.gameObject, _TierNum <= bestTier, false);
            NGUITools.SetActive(_LockS.gameObject, !_IconS.gameObject.activeSelf, false);
            _NameLM.SetKey(_Slot_Data._Plane_Data._NameIndex);
            _DescriptionLM.SetKey(_Slot_Data._Plane_Data._DescriptionIndex);

            //Set Item
            _WeaponB.SetActiveGameObject(_Slot_Data._WeaponNum >= 0);
            if (_Slot_Data._WeaponNum >= 0)
            {
                _WeaponB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._WeaponNum]._PlaneItem_DataLevel / 40));
                _WeaponB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_WeaponB._UIButton[0].defaultColor));
                _WeaponB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._WeaponNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);
                // Unlike plane rows, the info panel always hides the item upgrade markers.
                NGUITools.SetActive(_WeaponUpgradeS.gameObject, false, false);
            }
            _MaterialB.SetActiveGameObject(_Slot_Data._MaterialNum >= 0);
            if (_Slot_Data._MaterialNum >= 0)
            {
                _MaterialB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._MaterialNum]._PlaneItem_DataLevel / 40));
                _MaterialB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_MaterialB._UIButton[0].defaultColor));
                _MaterialB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._MaterialNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);
                NGUITools.SetActive(_MaterialUpgradeS.gameObject, false, false);
            }
            _EngineB.SetActiveGameObject(_Slot_Data._EngineNum >= 0);
            if (_Slot_Data._EngineNum >= 0)
            {
                _EngineB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._EngineNum]._PlaneItem_DataLevel / 40));
                _EngineB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_EngineB._UIButton[0].defaultColor));
                _EngineB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._EngineNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);
                NGUITools.SetActive(_EngineUpgradeS.gameObject, false, false);
            }
            _BombbayB.SetActiveGameObject(_Slot_Data._BombbayNum >= 0);
            if (_Slot_Data._BombbayNum >= 0)
            {
                _BombbayB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombbayNum]._PlaneItem_DataLevel / 40));
                _BombbayB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_BombbayB._UIButton[0].defaultColor));
                _BombbayB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombbayNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);
                NGUITools.SetActive(_BombbayUpgradeS.gameObject, false, false);
            }
            _BombB.SetActiveGameObject(_Slot_Data._BombNum >= 0);
            if (_Slot_Data._BombNum >= 0)
            {
                _BombB.SetAllColor(UI_Manager._UI_Manager.GetLevelColor(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombNum]._PlaneItem_DataLevel / 40));
                _BombB._NameLM.SetColor(UI_Manager._UI_Manager.GetTextColor(_BombB._UIButton[0].defaultColor));
                _BombB.TextChange(Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_Slot_Data._BombNum]._PlaneItem_Data._EquipmentNameIndex, string.Empty);
                NGUITools.SetActive(_BombUpgradeS.gameObject, false, false);
            }
        }
        /// <summary>
        /// Returns the highest current tier among the saved slots of this panel's type, or 0 when
        /// the slot array is empty.
        /// </summary>
        private int TopTierCheck()
        {
            int topTier = 0;
            if (_TypeNum == 0)
            {
                //Bomber
                for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot.Length; i++)
                {
                    if (topTier < Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._CurrentTier_Data._Tier)
                    { topTier = Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._CurrentTier_Data._Tier; }
                }
            }
            else
            {
                for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot.Length; i++)
                {
                    if (topTier < Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._CurrentTier_Data._Tier)
                    { topTier = Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._CurrentTier_Data._Tier; }
                }}
            return topTier;
        }
        /// <summary>
        /// Back hides the panel, and Previous and Next step the tier by one and refresh. No range
        /// check is done here; the limits come from Refresh hiding the button at either end. Any
        /// other button changes nothing.
        /// </summary>
        public void CheckButton(UI_CustomButton button)
        {
            if (button == _BackB)
            {
                NGUITools.SetActive(_RootT.gameObject, false, false);
                return;
            }
            if (button == _PreviousB)
            {
                _TierNum--;
                Refresh();
                return;
            }
            if (button == _NextB)
            {
                _TierNum++;
                Refresh();
                return;
            }
        }
    }
    /// <summary>
    /// One item row. _ItemNum indexes l_ItemContainer, and _ItemSlotNum is the row's position in
    /// its list.
    /// </summary>
    public struct ItemSlotUI
    {
        //Variable
        public Transform _RootT;
        public int _ItemSlotNum;
        public int _ItemNum;
        public TweenAlpha _SelectCellTA;
        //Level
        public UISprite _LevelS;
        public UILabel _LevelL;
        //Item
        public Localization_Method _NameLM;
        public Localization_Method _DescriptionLM;
        /// <summary>
        /// One indicator per saved plane slot, showing whether that slot has this item mounted.
        /// </summary>
        public UISprite[] a_MountedPlaneSlotS;
        public UISprite _IconS;
        public UI_CustomButton _UpgradeB;
        public UISprite _UpgradeEndS;

        /// <summary>
        /// Stores the numbers before binding widgets by child name. Unknown names are ignored.
        /// </summary>
        public void SetUI(Transform rootT, int itemSlotNum, int itemNum)
        {
            _RootT = rootT;
            SetNum(itemSlotNum, itemNum);
            for (int slotUI = 0; slotUI < _RootT.childCount; slotUI++)
            {
                switch (_RootT.GetChild(slotUI).name)
                {
                    case "SelectCell":
                        _SelectCellTA = _RootT.GetChild(slotUI).GetComponent<TweenAlpha>();
                        break;
                    case "Level":
                        _LevelS = _RootT.GetChild(slotUI).GetComponent<UISprite>();
                        _LevelL = _RootT.GetChild(slotUI).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Name":
                        _NameLM = _RootT.GetChild(slotUI).GetComponent<Localization_Method>();
                        break;
                    case "Description":
                        _DescriptionLM = _RootT.GetChild(slotUI).GetComponent<Localization_Method>();
                        break;
                    case "MountedPlaneSlot":
                        // Sized to the child count. Slot01 to Slot05 fill positions 0 to 4, and
                        // any other name leaves its position null.
                        a_MountedPlaneSlotS = new UISprite[_RootT.GetChild(slotUI).childCount];
                        for (int i = 0; i < _RootT.GetChild(slotUI).childCount; i++)
                        {
                            switch (_RootT.GetChild(slotUI).GetChild(i).name)
                            {
                                case "Slot01":
                                    a_MountedPlaneSlotS[0] = _RootT.GetChild(slotUI).GetChild(i).GetComponent<UISprite>();
                                    break;
                                case "Slot02":
                                    a_MountedPlaneSlotS[1] = _RootT.GetChild(slotUI).GetChild(i).GetComponent<UISprite>();
                                    break;
                                case "Slot03":
                                    a_MountedPlaneSlotS[2] = _RootT.GetChild(slotUI).GetChild(i).GetComponent<UISprite>();
                                    break;
                                case "Slot04":
                                    a_MountedPlaneSlotS[3] = _RootT.GetChild(slotUI).GetChild(i).GetComponent<UISprite>();
                                    break;
                                case "Slot05":
                                    a_MountedPlaneSlotS[4] = _RootT.GetChild(slotUI).GetChild(i).GetComponent<UISprite>();
                                    break;
                            }
                        }
                        break;
                    case "Icon":
                        _IconS = _RootT.GetChild(slotUI).GetComponent<UISprite>();
                        break;
                    case "Upgrade":
                        _UpgradeB = _RootT.GetChild(slotUI).GetComponent<UI_CustomButton>();
                        break;
                    case "UpgradeEnd":
                        _UpgradeEndS = _RootT.GetChild(slotUI).GetComponent<UISprite>();
                        break;
                }
            }
        }
        public void SetNum(int itemSlotNum, int itemNum)
        {
            _ItemSlotNum = itemSlotNum;
            _ItemNum = itemNum;
        }
        public void Refresh()
        {
            // Reads the container anew on each call, so the row reflects the current level and
            // cost.
            ItemContainer tempData = Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_ItemNum];
            SetLevel(tempData._PlaneItem_DataLevel);
            SetName(tempData._PlaneItem_Data._NameIndex);
            SetDescription(tempData);
            SetMountPlaneSlot(tempData);
            SetIcon(UI_Manager._UI_Manager.GetAtlasItem(tempData._PlaneItem_Data._Index.ToString()), tempData._PlaneItem_Data._ResourceIndex);
            SetUpgradeButton(tempData);
        }
        /// <summary>
        /// Takes the numbers from another row before refreshing, which lets the info view's cell
        /// mirror whichever list row was chosen.
        /// </summary>
        public void Refresh(ItemSlotUI itemSlot)
        {
            _ItemSlotNum = itemSlot._ItemSlotNum;
            _ItemNum = itemSlot._ItemNum;
            Refresh();
        }
        public void SetLevel(int level)
        {
            // The colour tier is the level divided by 40 in integer division. The label colour is
            // derived from the sprite colour just set, and the text reads "Lv" followed by the
            // level.
            _LevelS.color = UI_Manager._UI_Manager.GetLevelColor(level / 40);
            StringBuilder text = new StringBuilder("Lv");
            text.Append(level.ToString());
            _LevelL.color = UI_Manager._UI_Manager.GetTextColor(_LevelS.color);
            _LevelL.text = text.ToString();
        }
        public void SetName(string name)
        {
            _NameLM.SetKey(name);
        }
        public void SetDescription(ItemContainer data)
        {
            // bonus = base value + increase × (level − 1), using the first status entry. For
            // example, a base of 10, an increase of 2 and level 5 give 10 + 2 × 4 = 18, while
            // level 1 gives the base alone.
            float bonus = data._PlaneItem_Data.l_ItemStatus[0]._ItemStatusValue + data._PlaneItem_Data.l_ItemStatus[0]._IncreaseValue * (data._PlaneItem_DataLevel - 1);
            _DescriptionLM.SetKey(data._PlaneItem_Data.l_ItemStatus[0]._StatusNameIndex, bonus.ToString());
        }
        public void SetMountPlaneSlot(ItemContainer data)
        {
            //Set Length
            int maxSlotNum = 0;
            // An index from 100000 to 199999 divides to 1 and selects five indicators checked
            // against a_FighterSlot. Any other index selects three, checked against a_BomberSlot.
            // The loop assumes the chosen slot array has at least that many entries.
            if (data._PlaneItem_DataIndex / 100000 == 1)
            { maxSlotNum = 5; }
            else
            { maxSlotNum = 3; }

            for (int i = 0; i < a_MountedPlaneSlotS.Length; i++)
            {
                // Indicators past the slot count are hidden, and the checks below are skipped for
                // them.
                if (maxSlotNum <= i)
                {
                    NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, false, false);
                    continue;
                }
                switch (maxSlotNum)
                {
                    case 5:
                        // Each branch ends with break, which leaves the switch. A slot holding
                        // this item in any of its three positions shows its indicator in the
                        // active colour. A slot with no match gets the inactive colour, and its
                        // visibility is left as it was.
                        if (Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._WeaponNum == _ItemNum)
                        {
                            NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, true, false);
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(true);
                            break;
                        }
                        else if (Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._MaterialNum == _ItemNum)
                        {
                            NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, true, false);
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(true);
                            break;
                        }
                        else if (Load_Manager._Load_Manager._LocalGame_Data.a_FighterSlot[i]._EngineNum == _ItemNum)
                        {
                            NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, true, false);
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(true);
                            break;
                        }
                        else
                        {
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(false);
                            break;
                        }
                    case 3:
                        if (Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._WeaponNum == _ItemNum)
                        {
                            NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, true, false);
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(true);
                            break;
                        }
                        else if (Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._BombbayNum == _ItemNum)
                        {
                            NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, true, false);
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(true);
                            break;
                        }
                        else if (Load_Manager._Load_Manager._LocalGame_Data.a_BomberSlot[i]._BombNum == _ItemNum)
                        {
                            NGUITools.SetActive(a_MountedPlaneSlotS[i].gameObject, true, false);
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(true);
                            break;
                        }
                        else
                        {
                            a_MountedPlaneSlotS[i].color = UI_Manager._UI_Manager.GetActiveSlotNumColor(false);
                            break;
                        }
                }
            }
        }
        public void SetIcon(UIAtlas atlas, string spriteName)
        {
            _IconS.atlas = atlas;
            _IconS.spriteName = spriteName;
            _IconS.MakePixelPerfect();
        }
        /// <summary>
        /// An item whose level equals its upgrade limit shows the end sprite instead of the button.
        /// Otherwise the button shows the next level cost and is enabled according to whether the
        /// budget can pay it.
        /// </summary>
        public void SetUpgradeButton(ItemContainer data)
        {
            //Set UpgradeLevel Full
            if (data._PlaneItem_DataLevel == data._PlaneItem_Data._LimitUpgaradeCount)
            {
                _UpgradeB.SetActiveGameObject(false);
                NGUITools.SetActive(_UpgradeEndS.gameObject, true, false);
                return;
            }

            //Set Button
            int itemLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemLevelCost(_ItemNum);
            _UpgradeB.TextChange("UI_COMMON_BTN_TEXT_02", Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(itemLevelCost));
            _UpgradeB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.PurchaseCheck(itemLevelCost));
            NGUITools.SetActive(_UpgradeEndS.gameObject, false, false);
        }
        /// <summary>
        /// Restarts the highlight tween from the beginning on the row whose item number matches,
        /// and reports whether it matched.
        /// </summary>
        public bool SelectCell(int itemNum)
        {
            if (itemNum == _ItemNum)
            {
                _SelectCellTA.ResetToBeginning();
                _SelectCellTA.PlayForward();
                return true;
            }
            return false;
        }
        public bool CheckButton(UI_CustomButton button)
        {
            if (button == _UpgradeB)
            { return true; }
            return false;
        }        
    }
    /// <summary>
    /// One item list: a vertical scroll of ItemSlotUI rows bound to a single item kind in a
    /// category.
    /// </summary>
    public struct ItemCategory
    {
        //Root
        public Transform _RootT;
        //Scroll
        public UI_ScrollControl _ItemScroll;
        public List<ItemSlotUI> l_ItemSlot;

        public void SetUI(Transform rootT)
        {
            //Set Root
            _RootT = rootT;
            //Set object
            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "ScrollFrame_V":
                        _ItemScroll = _RootT.GetChild(i).GetChild(0).GetComponent<UI_ScrollControl>();
                        _ItemScroll.SetSetting();
                        break;
                }
            }
            l_ItemSlot = new List<ItemSlotUI>();
        }
        public void Refresh()
        {
            SetScroll();
        }
        public void SetScroll()
        {
            for (int i = 0; i < l_ItemSlot.Count; i++)
            {
                l_ItemSlot[i].Refresh();
            }
        }
        public void SelectItemRefresh(int itemNum)
        {
            for (int i = 0; i < l_ItemSlot.Count; i++)
            {
                if(l_ItemSlot[i].SelectCell(itemNum))
                {
                    // Scrolls the first matching row to the top and stops there. If no row
                    // matches, nothing is highlighted or scrolled.
                    _ItemScroll.SetSlotScroll(i, UI_ScrollControl.ScrollSortMode.Top);
                    return;
                }
            }
        }
        /// <summary>
        /// The new row's position is the current list count, and itemNum is its l_ItemContainer
        /// index.
        /// </summary>
        public void SetSlotUI(int itemNum)
        {
            ItemSlotUI item = new ItemSlotUI();
            item.SetUI(_ItemScroll.AddChildList(), l_ItemSlot.Count, itemNum);
            item.Refresh();
            l_ItemSlot.Add(item);
        }
        /// <summary>
        /// Raises the matching item's level by 1 through ItemLevelControl, then refreshes every
        /// row, since a shared budget change can alter which rows are affordable.
        /// </summary>
        public void UpgradeLevel(UI_CustomButton button)
        {
            for (int i = 0; i < l_ItemSlot.Count; i++)
            {
                if (l_ItemSlot[i].CheckButton(button))
                {
                    Load_Manager._Load_Manager._LocalGame_Data.ItemLevelControl(l_ItemSlot[i]._ItemNum, 1);
                    SetScroll();
                    return;
                }
            }
        }
    }    
    /// <summary>
    /// One variant row of an item. _VariantNum indexes both l_PlaneItemVariant_Data and
    /// l_PlaneItemVariant_DataLevel of the container at _ItemNum.
    /// </summary>
    public struct ItemVariantUI
    {
        public Transform _RootT;
        public int _ItemNum;
        public int _VariantNum;
        //Upgrade
        public UISprite _LevelS;
        public UILabel _LevelL;
        //PlaneName
        public UILabel _NameL;
        //Variant
        public UILabel _NotResearchL;
        public UILabel _DescriptionL;
        //Price
        public UILabel _UnlockPriceL;
        public UILabel _UpgradePriceL;
        //Button
        public UI_CustomButton _VariantUpgradeB;
        public UISprite _UpgradeEndS;

        public void SetUI(Transform rootT, int itemNum, int variantNum)
        {
            //Set Button Variable
            _RootT = rootT;
            _ItemNum = itemNum;
            _VariantNum = variantNum;
            for (int variantUI = 0; variantUI < _RootT.childCount; variantUI++)
            {
                switch (_RootT.GetChild(variantUI).name)
                {
                    case "Level":
                        _LevelS = _RootT.GetChild(variantUI).GetComponent<UISprite>();
                        _LevelL = _RootT.GetChild(variantUI).GetChild(0).GetComponent<UILabel>();
                        break;
                    case "Name":
                        _NameL = _RootT.GetChild(variantUI).GetComponent<UILabel>();
                        break;
                    case "NotResearch":
                        _NotResearchL = _RootT.GetChild(variantUI).GetComponent<UILabel>();
                        break;
                    case "Description":
                        _DescriptionL = _RootT.GetChild(variantUI).GetComponent<UILabel>();
                        break;
                    case "UnlockPrice":
                        _UnlockPriceL = _RootT.GetChild(variantUI).GetComponent<UILabel>();
                        break;
                    case "UpgradePrice":
                        _UpgradePriceL = _RootT.GetChild(variantUI).GetComponent<UILabel>();
                        break;
                    case "VariantUpgrade":
                        _VariantUpgradeB = _RootT.GetChild(variantUI).GetComponent<UI_CustomButton>();
                        break;
                    case "UpgradeEnd":
                        _UpgradeEndS = _RootT.GetChild(variantUI).GetComponent<UISprite>(); 
                        break;
                }
            }
        }
        /// <summary>
        /// Reads the container anew on each call. The NotResearch label is disabled here once the
        /// variant level is above 0.
        /// </summary>
        public void Refresh()
        {
            ItemContainer itemData = Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_ItemNum];

            //Set Upgrade Level
            int planeLevel = itemData.l_PlaneItemVariant_DataLevel[_VariantNum];
            // Passes the raw variant level to GetLevelColor. Item rows divide their level by 40
            // first.
            _LevelS.color = UI_Manager._UI_Manager.GetLevelColor(planeLevel);
            StringBuilder text = new StringBuilder("Lv");
            text.Append(planeLevel.ToString());
            _LevelL.text = text.ToString();

            //Set Plane Name
            _NameL.text = itemData.l_PlaneItemVariant_Data[_VariantNum]._NameIndex;

            //Set Plane Description
            if (itemData.l_PlaneItemVariant_DataLevel[_VariantNum] > 0)
            { _NotResearchL.enabled = false; }
            _DescriptionL.text = itemData.l_PlaneItemVariant_Data[_VariantNum]._DescriptionIndex;

            //Set Upgrade Cost and Button
            if (Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_ItemNum].l_PlaneItemVariant_DataLevel[_VariantNum] == 0)
            {
                // A variant at level 0 shows its unlock price and hides its upgrade price; any
                // higher level does the reverse.
                NGUITools.SetActive(_UnlockPriceL.gameObject, true, false);
                NGUITools.SetActive(_UpgradePriceL.gameObject, false, false);
            }
            else
            {
                NGUITools.SetActive(_UnlockPriceL.gameObject, false, false);
                NGUITools.SetActive(_UpgradePriceL.gameObject, true, false);
            }
            SetVariantUpgradeButton(itemData);
        }
        /// <summary>
        /// A variant at its maximum upgrade count shows the end sprite. Otherwise the button's cost
        /// and enabled state use _FameMD rather than the budget that items use.
        /// </summary>
        public void SetVariantUpgradeButton(ItemContainer data)
        {
            //Set UpgradeLevel Full
            if (data.l_PlaneItemVariant_DataLevel[_VariantNum] == data.l_PlaneItemVariant_Data[_VariantNum]._MaxUpgradeCount)
            {
                _VariantUpgradeB.SetActiveGameObject(false);
                NGUITools.SetActive(_UpgradeEndS.gameObject, true, false);
                return;
            }

            //Set Button
            int itemVariantLevelCost = Load_Manager._Load_Manager._LocalGame_Data.ItemVariantLevelCost(_ItemNum, _VariantNum);
            _VariantUpgradeB.TextChange("UI_COMMON_BTN_TEXT_09", Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText(itemVariantLevelCost));
            _VariantUpgradeB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._FameMD.PurchaseCheck(itemVariantLevelCost));
            NGUITools.SetActive(_UpgradeEndS.gameObject, false, false);
        }
        public bool CheckButton(UI_CustomButton button)
        {
            if (button == _VariantUpgradeB)
            { return true; }
            return false;
        }
    }
    /// <summary>
    /// An item detail view: one ItemSlotUI cell showing the chosen item, the fame amount and a
    /// scroll of that item's variants.
    /// </summary>
    public struct ItemInfoCategory
    {
        //Root
        public Transform _RootT;
        //Slot
        public ItemSlotUI _ItemSlot;
        public UILabel _FameL;
        public UILabel _FameCountL;
        //Variant
        public UI_ScrollControl _ItemVariantScroll;
        public List<ItemVariantUI> l_ItemVariant;

        public void SetUI(Transform rootT)
        {
            //Set Root
            _RootT = rootT;
            //Set object
            for (int i = 0; i < _RootT.childCount; i++)
            {
                switch (_RootT.GetChild(i).name)
                {
                    case "ItemCell":
                        // The cell starts with -1 for both numbers. Refresh must copy a real row
                        // in before anything reads _ItemSlot._ItemNum.
                        _ItemSlot.SetUI(_RootT.GetChild(i), -1, -1);
                        break;
                    case "Fame":
                        _FameL = _RootT.GetChild(i).GetComponent<UILabel>();
                        _FameCountL = _RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                        break;                  
                    case "ScrollFrame_V":
                        _ItemVariantScroll = _RootT.GetChild(i).GetChild(0).GetComponent<UI_ScrollControl>();
                        _ItemVariantScroll.SetSetting();
                        break;
                }
            }
            l_ItemVariant = new List<ItemVariantUI>();
        }
        /// <summary>
        /// Copies the chosen row into the cell and updates the fame text. With refreshScroll true,
        /// the variant rows are rebuilt for the item; otherwise the existing rows are only
        /// refreshed.
        /// </summary>
        public void Refresh(ItemSlotUI itemSlot, bool refreshScroll)
        {
            SetSlotUI(itemSlot);
            SetFame(Load_Manager._Load_Manager._LocalGame_Data._FameMD.ConvertText());

            if (refreshScroll)
            { SetItemVariantSlot(); }
            else
            { SetScroll(); }
        }
        public void SetSlotUI(ItemSlotUI itemSlot)
        {
            _ItemSlot.Refresh(itemSlot);
        }
        public void SetFame(string value)
        {
            _FameCountL.text = value;

            Vector3 temp = _FameL.transform.localPosition;
            // Shifts the fame label left by half the two labels' combined width so the pair sits
            // centred. For example, widths of 60 and 40 give an x of −50.
            temp.x = -(_FameL.width + _FameCountL.width) * 0.5f;
            _FameL.transform.localPosition = temp;
        }
        public void SetItemVariantSlot()
        {
            l_ItemVariant.Clear();
            _ItemVariantScroll.ClearChildList();
            ItemContainer temp = Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer[_ItemSlot._ItemNum];
            for (int i = 0; i < temp.l_PlaneItemVariant_Data.Count; i++)
            {
                // The list is cleared first, so l_ItemVariant.Count runs 0 to n − 1 and each new
                // row's variant number matches its loop position.
                SetSlotUI(_ItemSlot._ItemNum, l_ItemVariant.Count);
            }
        }
        public void SetSlotUI(int itemNum, int variantNum)
        {
            ItemVariantUI item = new ItemVariantUI();
            item.SetUI(_ItemVariantScroll.AddChildList(), itemNum, variantNum);
            item.Refresh();
            l_ItemVariant.Add(item);
        }
        /// <summary>
        /// Refreshes the existing variant rows in place without adding or removing any.
        /// </summary>
        public void SetScroll()
        { 
            for (int i = 0; i < l_ItemVariant.Count; i++)
            { l_ItemVariant[i].Refresh(); }
        }
    }
}
