/*
 * Runs a supply screen built on a Unity/NGUI transform tree. The constructor walks named children
 * once and caches their components in nested structs; later calls only re-read the shared game
 * data in Load_Manager and update text, sprites, button states and panel positions. UI_Supply
 * keeps the open top category and forwards each button callback to that category's sub-UI, which
 * usually picks its open sub-category through _LastCategoryNum. Calls that change data (buying,
 * using, unlocking, locking) go to the game data first and then refresh, so the screen shows
 * values read back after the change. Update must run repeatedly to notice sub-category switches
 * and the start or end of a discount. The nested types are structs held in fields, so calls
 * through a field change it in place, while an element read from a List is a copy.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 보급 과 관련 된 UI 입니다.
/// </summary>
[System.Serializable]
public class UI_Supply {

    //루트 Transform 을 담고 있습니다.
    public Transform _ThisT;
    /// <summary>
    /// Parent of the top-level category buttons; InitFrame finds a button here by its exact child
    /// name.
    /// </summary>
    public Transform _ButtonFrameT;
    /// <summary>
    /// Parent of the three category panels; the constructor matches its children by name, and
    /// InitFrame passes it to CategoryInfoChange.
    /// </summary>
    public Transform _InfoFrameT;

    //카테고리 별 UI
    public CategoryName _NowSelectedCartegory;
    /// <summary>
    /// These three are structs kept in fields, so method calls through them update the stored value
    /// rather than a temporary copy.
    /// </summary>
    public ForwardSupply _ForwardSupply;
    public Exterior _Exterior;
    public EnemyExterior _EnemyExterior;

    /// <summary>
    /// True until the first EventRefreshCheck call, which records the discount state and then
    /// clears this flag.
    /// </summary>
    bool _IsEventCheckFirst = true;
    /// <summary>
    /// Whether SupplyExteriorOrderDiscount was zero at the last check, so a later check can tell
    /// when that state flips.
    /// </summary>
    bool _EventEndCheck = false;

    /// <summary>
    /// Builds the UI in a fixed order. It finds the two frames, wires each category panel under
    /// InfoFrame, and only then adds the rear support slots, because the slot list and scroll are
    /// created inside RearSupport.SetUI.
    /// </summary>
    public UI_Supply(Transform rootT) {
        this._ThisT = rootT;
        this._ButtonFrameT = this._ThisT.FindChild("ButtonFrame");
        this._InfoFrameT = this._ThisT.FindChild("InfoFrame");
        // Starts on the forward supply category; this value decides where Update and every
        // forwarding method below send their work.
        this._NowSelectedCartegory = CategoryName.ForwardSupply;

        // Each struct starts with default fields, and SetUI fills them in the loop below. A panel
        // with no matching child keeps null references, and any later call on it would fail.
        this._ForwardSupply = new ForwardSupply();
        this._Exterior = new Exterior();
        this._EnemyExterior = new EnemyExterior();

        // Panels are matched by child name, so their order under InfoFrame does not matter and
        // other children are ignored. The panel named "Collection" feeds the EnemyExterior struct.
        for (int i = 0; i < this._InfoFrameT.childCount; i++) {
            switch (this._InfoFrameT.GetChild(i).name) {
                case "ForwardSupply":
                    this._ForwardSupply.SetUI(this._InfoFrameT.GetChild(i));
                    break;
                    case "Exterior":
                        this._Exterior.SetUI(this._InfoFrameT.GetChild(i));
                    break;
                    case "Collection":
                    this._EnemyExterior.SetUI(this._InfoFrameT.GetChild(i));
                    break;
            }
        }

        // Adds one rear support slot per entry in l_FieldCommunicationContainer. The loop index
        // becomes the slot number that RearSupportSlotUI.Refresh later uses to index that same
        // list, so both must keep the same order and count. For example, three entries give slots
        // 0, 1 and 2.
        for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_FieldCommunicationContainer.Count; i++) {
            this._ForwardSupply._RearSupport.SetSlotUI(i);
        }
    }

    /// <summary>
    /// 해당 UI 를 초기화 합니다.
    /// </summary>
    /// <param name="name">카테고리 버튼의 Name </param>
    public void InitFrame(string name) {
        // The name must match a child of ButtonFrame, and SetFrame below must receive the same
        // name. A name outside its three cases leaves _NowSelectedCartegory and the panels
        // unchanged.
        UI_CustomButton button = this._ButtonFrameT.FindChild(name).GetComponent<UI_CustomButton>();
        button.Active();
        button.CategoryButtonChange();
        button.CategoryInfoChange(this._InfoFrameT);

        // Runs after the button calls so the category's own refresh and its first sub-category
        // selection come last.
        this.SetFrame(name);
    }

    public void SetFrame(string name) {
        // Each case sets the category, refreshes everything in it, and then activates the first
        // sub-category button a_CategoryB[0], so a category always opens on its first tab. It
        // relies on index 0 being filled by SetCategoryButton.
        switch (name)
        {
            case "ForwardSupply":
                this._NowSelectedCartegory = CategoryName.ForwardSupply;
                // Refreshes both the order panel and the rear support list. OrderSupply.Refresh
                // also closes any open purchase popup.
                this._ForwardSupply.Refresh();
                this._ForwardSupply.a_CategoryB[0].Active();
                this._ForwardSupply.a_CategoryB[0].CategoryButtonChange();
                // Passes the parent of the order panel's root, the InfoFrame that holds all
                // forward supply sub-panels.
                this._ForwardSupply.a_CategoryB[0].CategoryInfoChange(this._ForwardSupply._OrderSupply._RootT.parent);
                break;
            case "Exterior":
                this._NowSelectedCartegory = CategoryName.Exterior;
                // Exterior.Refresh resets each of its five sub-panels to the top level (category
                // list, no preview) before redrawing them.
                this._Exterior.Refresh();
                this._Exterior.a_CategoryB[0].Active();
                this._Exterior.a_CategoryB[0].CategoryButtonChange();
                this._Exterior.a_CategoryB[0].CategoryInfoChange(this._Exterior._Camouflage._RootT.parent);
                break;
            case "Collection":
                // The "Collection" button and panel map to the EnemyExterior category.
                this._NowSelectedCartegory = CategoryName.EnemyExterior;
                this._EnemyExterior.Refresh();
                this._EnemyExterior.a_CategoryB[0].Active();
                this._EnemyExterior.a_CategoryB[0].CategoryButtonChange();
                this._EnemyExterior.a_CategoryB[0].CategoryInfoChange(this._EnemyExterior._Zeppelin._RootT.parent);
                break;
        }
    }

    /// <summary>
    /// 해당 UI 를 갱신 합니다.
    /// </summary>
    public void Update() {

        // Only the two exterior categories need per-call work; forward supply refreshes when it is
        // opened and after its own actions.
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                // EventRefreshCheck returns true on the first call and whenever the discount
                // switches between zero and non-zero. That forces the open exterior sub-category
                // to reset and redraw, which updates the discounted prices and badges in
                // FormSlotUI.
                this._Exterior.SetScroll(this.EventRefreshCheck());
                break;
            case CategoryName.EnemyExterior:
                // Unlike Exterior, EnemyExterior.SetScroll refreshes its open sub-category on
                // every call, not only when the tab changes.
                this._EnemyExterior.SetScroll();
                break;
        }
    }

    /// <summary>
    /// Trace: the first call stores whether the discount is zero and returns true. If the discount
    /// is 20, _EventEndCheck becomes false. Later calls return false while the discount stays
    /// non-zero. When it drops to 0, true differs from the stored false, so the flag flips to true
    /// and the method returns true once.
    /// </summary>
    bool EventRefreshCheck() {
        if (this._IsEventCheckFirst) {
            this._IsEventCheckFirst = false;
            // A discount of zero is treated as "no event"; only the zero or non-zero state is
            // tracked, so a change from 20 to 30 returns false.
            this._EventEndCheck = NTP_Manager._NTP_Manager.SupplyExteriorOrderDiscount() == 0;
            return true;
        } else {
            if (this._EventEndCheck != (NTP_Manager._NTP_Manager.SupplyExteriorOrderDiscount() == 0)) {
                // Flipping, instead of re-reading, keeps the stored state equal to the value just
                // compared.
                this._EventEndCheck = !this._EventEndCheck;
                return true;
            }
        }

        // Reached only when the zero or non-zero state is unchanged since the last call.
        return false;
    }

    /// <summary>
    /// 선택한 주문의 확인 팝업을 엽니다.
    /// </summary>
    /// <param name="button"></param>
    public void SelectOrder(UI_CustomButton button) {
        // The order callbacks go straight to forward supply without checking
        // _NowSelectedCartegory, since only that panel has these buttons.
        this._ForwardSupply._OrderSupply.SelectOrder(button);
    }

    public void BuyConform(UI_CustomButton button) {
        // Only the popup's Confirm button starts a purchase; any other button passed here leaves
        // an open popup as it is.
        this._ForwardSupply._OrderSupply.BuyConform(button);
    }

    public void CancelConform() {
        this._ForwardSupply._OrderSupply.CloseOrderCheckPopup();
    }

    public void BuyRearSupport(UI_CustomButton button) {
        // The button is matched against each rear support slot's order button before anything is
        // spent.
        this._ForwardSupply._RearSupport.BuyRearSupport(button);
    }

    public void AutoFireSwitch() {
        // Toggles the stored auto-fire setting and redraws every slot, so the Use/Used pair on the
        // auto-fire slot swaps.
        this._ForwardSupply._RearSupport.AutoFireSwitch();
    }

    public void SelectCategory(UI_CustomButton button) {
        // The forwarding methods below share one pattern: the ForwardSupply case is empty, and a
        // callback reaches only the categories that have that button. Exterior category calls go
        // directly to the camouflage panel, because only it has a category list.
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior._Camouflage.SelectCategory(button);
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.SelectCategory(button);
                break;
        }
    }

    /// <summary>
    /// Opens a named exterior sub-category such as "Bullet"; the other categories have no such
    /// tabs.
    /// </summary>
    public void SelectEnforcementCategory(string categoryName) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.SelectEnforcementCategory(categoryName);
                break;
            case CategoryName.EnemyExterior:
                break;
        }
    }

    /// <summary>
    /// Only camouflage categories can be bought as a whole. The purchase itself happens inside
    /// CategorySlotUI.CheckButton.
    /// </summary>
    public void CategoryBuy(UI_CustomButton button) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior._Camouflage.CategoryBuy(button);
                break;
            case CategoryName.EnemyExterior:
                break;
        }
    }

    /// <summary>
    /// Toggles the owned-only filter. In Exterior only the camouflage list has a filter; in
    /// EnemyExterior the open sub-category's filter is toggled.
    /// </summary>
    public void FilterChange() {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior._Camouflage.FilterChange();
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.FilterChange();
                break;
        }
    }

    /// <summary>
    /// Goes back from a category's item list to the category list of the open panel.
    /// </summary>
    public void ReturnCategory() {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior._Camouflage.ReturnCategory();
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.ReturnCategory();
                break;
        }
    }

    /// <summary>
    /// Buying is forwarded only for Exterior; enemy exterior items have no purchase buttons.
    /// </summary>
    public void GetExterior(UI_CustomButton button) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.GetExterior(button);
                break;
            case CategoryName.EnemyExterior:
                break;
        }
    }

    /// <summary>
    /// Exterior picks the handler from its last active tab, and EnemyExterior routes this through
    /// EnemyForm.CheckButton.
    /// </summary>
    public void UseExterior(UI_CustomButton button) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.UseExterior(button);
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.UseExterior(button);
                break;
        }
    }

    /// <summary>
    /// Same routing as UseExterior; the panel decides by which button was pressed, not by which
    /// callback fired.
    /// </summary>
    public void UnuseExterior(UI_CustomButton button) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.UnuseExterior(button);
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.UnuseExterior(button);
                break;
        }
    }

    /// <summary>
    /// Elite bonus lock buttons exist only on exterior form slots; Exterior routes this through
    /// each sub-panel's CheckButton.
    /// </summary>
    public void LockExteriorEliteBonusChange(UI_CustomButton button) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.LockExteriorEliteBonusChange(button);
                break;
            case CategoryName.EnemyExterior:
                break;
        }
    }

    /// <summary>
    /// Opens the preview for the list slot that owns the button; the panel index is kept so the
    /// Previous and Next handlers can step from it.
    /// </summary>
    public void SelectPreview(UI_CustomButton button) {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.SelectPreview(button);
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.SelectPreview(button);
                break;
        }
    }

    /// <summary>
    /// Steps the preview back one list item. It relies on the Left button being hidden at the first
    /// item, so the index does not go below zero.
    /// </summary>
    public void PreviousSlotPreview() {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.PreviousSlotPreview();
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.PreviousSlotPreview();
                break;
        }
    }

    /// <summary>
    /// Steps the preview forward one list item. It relies on the Right button being hidden at the
    /// last item.
    /// </summary>
    public void NextPreview() {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.NextPreview();
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.NextPreview();
                break;
        }
    }

    /// <summary>
    /// Leaves the preview and slides the panel back to the item list.
    /// </summary>
    public void ReturnPreview() {
        switch (this._NowSelectedCartegory)
        {
            case CategoryName.ForwardSupply:
                break;
            case CategoryName.Exterior:
                this._Exterior.ReturnPreview();
                break;
            case CategoryName.EnemyExterior:
                this._EnemyExterior.ReturnPreview();
                break;
        }
    }

    /// <summary>
    /// 전방 보급 카테고리 UI 입니다.
    /// </summary>
    public struct ForwardSupply {
        /// <summary>
        /// Root of the forward supply panel, holding "ScrollFrame_H" (tab buttons) and "InfoFrame"
        /// (sub-panels).
        /// </summary>
        public Transform _RootT;

        /// <summary>
        /// Index in a_CategoryB of the last tab seen active; -1 means none seen yet, so the first
        /// active tab counts as a change.
        /// </summary>
        public int _LastCategoryNum;
        /// <summary>
        /// Tab buttons at fixed indices: 0 = OrderSupply, 1 = RearSupport.
        /// </summary>
        public UI_CustomButton[] a_CategoryB;

        public OrderSupply _OrderSupply;
        public RearSupport _RearSupport;

        /// <summary>
        /// Wires the tab buttons and the two sub-panels from the panel's named children.
        /// </summary>
        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            // Set to -1 so SetScroll treats whichever tab is active first as a new selection.
            this._LastCategoryNum = -1;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "ScrollFrame_H":
                        this.SetCategoryButton(this._RootT.GetChild(i));
                        break;
                    case "InfoFrame":
                        this.SetCategory(this._RootT.GetChild(i));
                        break;
                }
            }
        }

        public void SetCategoryButton(Transform rootT) {
            // The buttons sit three levels below the scroll frame, each through the first child,
            // so that hierarchy must not change.
            rootT = rootT.GetChild(0).GetChild(0).GetChild(0);
            // The array is sized by child count but filled by name. Every child must carry one of
            // the listed names, and there must be at least two children, or a slot stays null or
            // the index is out of range.
            this.a_CategoryB = new UI_CustomButton[rootT.childCount];

            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "OrderSupply":
                        this.a_CategoryB[0] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "RearSupport":
                        this.a_CategoryB[1] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                }
            }
        }

        /// <summary>
        /// Creates each sub-panel struct only when its named child exists, then lets it wire its
        /// own components.
        /// </summary>
        public void SetCategory(Transform rootT) {
            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "OrderSupply":
                        this._OrderSupply = new OrderSupply();
                        this._OrderSupply.SetUI(rootT.GetChild(i));
                        break;
                    case "RearSupport":
                        this._RearSupport = new RearSupport();
                        this._RearSupport.SetUI(rootT.GetChild(i));
                        break;
                }
            }
        }

        /// <summary>
        /// Redraws both sub-panels. The order panel also closes its popup.
        /// </summary>
        public void Refresh() {
            this._OrderSupply.Refresh();
            this._RearSupport.Refresh();
        }

        /// <summary>
        /// Redraws a sub-panel only when its tab becomes the active one. For example, switching
        /// from tab 0 to tab 1 sets _LastCategoryNum to 1 and refreshes RearSupport once; later
        /// calls with tab 1 still active do nothing.
        /// </summary>
        public void SetScroll() {
            for (int i = 0; i < this.a_CategoryB.Length; i++) {
                if (this.a_CategoryB[i].ActiveCheck())
                {
                    if (this._LastCategoryNum != i)
                    {
                        this._LastCategoryNum = i;

                        // Dispatches on the button's transform name, so tab names must match the
                        // sub-panel cases exactly.
                        switch (this.a_CategoryB[i]._ThisT.name)
                        {
                            case "OrderSupply":
                                this._OrderSupply.Refresh();
                                break;
                            case "RearSupport":
                                this._RearSupport.Refresh();
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The order panel shows a description and speaker from supply script data, six order cells
    /// with purchase buttons, and a confirmation popup.
    /// </summary>
    public struct OrderSupply {
        public Transform _RootT;

        /// <summary>
        /// Localized text components whose keys come from SupplyScript_Data on each Refresh.
        /// </summary>
        public Localization_Method _DescriptionLM;
        public Localization_Method _WhoLM;

        /// <summary>
        /// The confirmation popup; its _OrderType carries the chosen cell index from SelectOrder to
        /// the purchase call.
        /// </summary>
        public OrderCheckPopup _OrderCheckPopup;

        /// <summary>
        /// Wires components by child name and gives each order cell's purchase button a
        /// localization key chosen by platform.
        /// </summary>
        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "Description":
                        this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "Who":
                        this._WhoLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "OrderInfo":
                        // On iPhone builds and in the macOS editor the six cells use cost keys 07
                        // to 12; everywhere else they use 01 to 06.
                        if (Application.platform == RuntimePlatform.IPhonePlayer ||
                                Application.platform == RuntimePlatform.OSXEditor)
                        {
                            // The six cells are looked up by fixed names, OrderCell01 to
                            // OrderCell06, so list index j matches the cell number minus one.
                            List<UI_CustomButton> p = new List<UI_CustomButton>();
                            p.Add(this._RootT.GetChild(i).Find("OrderCell01").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            p.Add(this._RootT.GetChild(i).Find("OrderCell02").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            p.Add(this._RootT.GetChild(i).Find("OrderCell03").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            p.Add(this._RootT.GetChild(i).Find("OrderCell04").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            p.Add(this._RootT.GetChild(i).Find("OrderCell05").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            p.Add(this._RootT.GetChild(i).Find("OrderCell06").Find("PurchaseButton").GetComponent<UI_CustomButton>());

                            for (int j = 0; j < p.Count; j++)
                            {
                                // Builds a two-digit key. For j = 0, realNum is 7, which gets a
                                // leading zero: "UI_SUPPLY_ORDER_COST_TEXT_07". For j = 3, realNum
                                // is 10, so no zero is added: "UI_SUPPLY_ORDER_COST_TEXT_10".
                                StringBuilder localizationKeyBuilder = new StringBuilder("UI_SUPPLY_ORDER_COST_TEXT_");
                                int realNum = 7 + j;
                                if (realNum < 10)
                                {
                                    localizationKeyBuilder.Append("0");
                                }

                                localizationKeyBuilder.Append(realNum.ToString());
                                // The key is stored in the button's _Name for use elsewhere; it is
                                // not applied to a label here.
                                p[j]._Name = localizationKeyBuilder.ToString();

                                // When the platform's store option check fails, every purchase
                                // button is shown as not possible.
                                if (!Platform_Manager._Platform_Manager.IsStoreOptionCheck())
                                {
                                    p[j].SetPossibleButton(false);
                                }
                            }
                        }
                        else
                        {
                            // Same wiring for every other platform, using keys 01 to 06.
                            List<UI_CustomButton> l = new List<UI_CustomButton>();
                            l.Add(this._RootT.GetChild(i).Find("OrderCell01").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            l.Add(this._RootT.GetChild(i).Find("OrderCell02").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            l.Add(this._RootT.GetChild(i).Find("OrderCell03").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            l.Add(this._RootT.GetChild(i).Find("OrderCell04").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            l.Add(this._RootT.GetChild(i).Find("OrderCell05").Find("PurchaseButton").GetComponent<UI_CustomButton>());
                            l.Add(this._RootT.GetChild(i).Find("OrderCell06").Find("PurchaseButton").GetComponent<UI_CustomButton>());

                            for (int j = 0; j < l.Count; j++)
                            {
                                StringBuilder localizationKeyBuilder = new StringBuilder("UI_SUPPLY_ORDER_COST_TEXT_");
                                // Here j = 0 gives "UI_SUPPLY_ORDER_COST_TEXT_01" and j = 5 gives
                                // "UI_SUPPLY_ORDER_COST_TEXT_06".
                                int realNum = 1 + j;
                                if (realNum < 10)
                                {
                                    localizationKeyBuilder.Append("0");
                                }

                                localizationKeyBuilder.Append(realNum.ToString());
                                l[j]._Name = localizationKeyBuilder.ToString();

                                if (!Platform_Manager._Platform_Manager.IsStoreOptionCheck())
                                {
                                    l[j].SetPossibleButton(false);
                                }
                            }
                        }
                        break;
                    // The popup is wired here and then hidden at once.
                    case "CheckPopup":
                        this._OrderCheckPopup = new OrderCheckPopup();
                        this._OrderCheckPopup.SetUI(this._RootT.GetChild(i));
                        // CheckButton with null and _OrderType -1 (set in SetUI) takes the early
                        // branch and deactivates the popup.
                        this._OrderCheckPopup.CheckButton(null);
                        break;
                }
            }
        }

        /// <summary>
        /// Reloads the script data on each refresh, so the description and speaker may change
        /// between visits.
        /// </summary>
        public void Refresh() {
            SupplyScript_Data data = Load_Manager._Load_Manager.SetSupplyScriptData();
            // The fields read from the data are used as localization keys, not as displayed text.
            this._DescriptionLM.SetKey(data._TextKor);
            this._WhoLM.SetKey(data._NameKor);

            // Any popup left open is closed whenever the panel refreshes.
            this.CloseOrderCheckPopup();
        }

        /// <summary>
        /// Maps the pressed button's parent cell name to an order index 0 to 5 and opens the popup
        /// for it. A button outside the six cells does nothing.
        /// </summary>
        public void SelectOrder(UI_CustomButton button) {
            // Uses the parent's name, so the purchase button must sit directly under its
            // OrderCellNN object.
            switch (button._ThisT.parent.name)
            {
                case "OrderCell01":
                    this._OrderCheckPopup.Refresh(0);
                    break;
                case "OrderCell02":
                    this._OrderCheckPopup.Refresh(1);
                    break;
                case "OrderCell03":
                    this._OrderCheckPopup.Refresh(2);
                    break;
                case "OrderCell04":
                    this._OrderCheckPopup.Refresh(3);
                    break;
                case "OrderCell05":
                    this._OrderCheckPopup.Refresh(4);
                    break;
                case "OrderCell06":
                    this._OrderCheckPopup.Refresh(5);
                    break;
            }
        }

        /// <summary>
        /// The button press is checked by the popup, which compares it with its Confirm button.
        /// </summary>
        public void BuyConform(UI_CustomButton button) {
            this._OrderCheckPopup.CheckButton(button);
        }

        /// <summary>
        /// Resets the order index to -1 and hides the popup, so a stray CheckButton afterwards
        /// takes the early branch.
        /// </summary>
        public void CloseOrderCheckPopup() {
            this._OrderCheckPopup.Close();
        }
    }

    /// <summary>
    /// Confirmation popup for one order; it is shown by Refresh and hidden by Close or by
    /// CheckButton while no order is set.
    /// </summary>
    public struct OrderCheckPopup {
        public Transform _RootT;

        /// <summary>
        /// Index of the order cell being confirmed, 0 to 5, or -1 while closed; it is passed as is
        /// to Platform_InAppPurchase.
        /// </summary>
        public int _OrderType;

        public Localization_Method _Description01LM;
        public Localization_Method _Description02LM;

        public UI_CustomButton _ConfirmB;

        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            // -1 until an order is chosen; CheckButton hides the popup while it is negative.
            this._OrderType = -1;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "Description01":
                        this._Description01LM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "Description02":
                        this._Description02LM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                        break;
                    case "Confirm":
                        this._ConfirmB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the popup and stores the order index before choosing its texts.
        /// </summary>
        public void Refresh(int orderType) {
            NGUITools.SetActive(this._RootT.gameObject, true, false);
            this._OrderType = orderType;
            // Keys follow the order index. For order n, Description01 uses 3n + 1, and
            // Description02 uses 3n + 2, or 3n + 3 on iPhone and in the macOS editor. For example,
            // n = 2 gives 07 and then 08, or 09 on iPhone. An index outside 0 to 5 shows the popup
            // without changing its texts.
            switch (this._OrderType)
            {
                case 0:
                    this._Description01LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_01");
                    if (Application.platform == RuntimePlatform.IPhonePlayer || 
                        Application.platform == RuntimePlatform.OSXEditor) {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_03");
                    }
                    else
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_02");
                    }
                    break;
                case 1:
                    this._Description01LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_04");
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.OSXEditor)
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_06");
                    }
                    else
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_05");
                    }
                    break;
                case 2:
                    this._Description01LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_07");
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.OSXEditor)
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_09");
                    }
                    else
                    {
                    this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_08");
                    }
                    break;
                case 3:
                    this._Description01LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_10");
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.OSXEditor)
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_12");
                    }
                    else
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_11");
                    }
                    break;
                case 4:
                    this._Description01LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_13");
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.OSXEditor)
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_15");
                    }
                    else
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_14");
                    }
                    break;
                case 5:
                    this._Description01LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_16");
                    if (Application.platform == RuntimePlatform.IPhonePlayer ||
                        Application.platform == RuntimePlatform.OSXEditor)
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_18");
                    }
                    else
                    {
                        this._Description02LM.SetKey("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_17");
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles a press while the popup is in use. Confirm buys; any other button leaves the
        /// popup as it is.
        /// </summary>
        public void CheckButton(UI_CustomButton button) {
            // Guard for the closed state: with no order chosen, the popup is only hidden, so the
            // null call from OrderSupply.SetUI hides it.
            if (this._OrderType < 0)
            {
                NGUITools.SetActive(this._RootT.gameObject, false, false);
                return;
            }

            // Reference comparison with the cached Confirm button; other buttons from the popup
            // fall through.
            if (button == this._ConfirmB)
            {
                // Starts the platform in-app purchase with the 0-based order index, then closes
                // the popup so a second Confirm cannot reuse the index.
                Platform_Manager._Platform_Manager.Platform_InAppPurchase(this._OrderType);
                UI_Manager._UI_Manager.PauseSkip();
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Clearing the index before hiding keeps CheckButton from buying while the popup is
        /// closed.
        /// </summary>
        public void Close() {
            this._OrderType = -1;
            NGUITools.SetActive(this._RootT.gameObject, false, false);
        }

    }

    /// <summary>
    /// Rear support list: one slot row per field communication entry, built by UI_Supply's
    /// constructor through SetSlotUI.
    /// </summary>
    public struct RearSupport {
        public Transform _RootT;

        public UI_ScrollControl _RearSupportScroll;
        /// <summary>
        /// Slot structs in list order; slot i displays l_FieldCommunicationContainer[i].
        /// </summary>
        public List<RearSupportSlotUI> l_RearSupportSlot;

        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "ScrollFrame_V":
                        // The scroll control sits one level below "ScrollFrame_V", and the slot
                        // list is created here, so SetSlotUI works only after this child has been
                        // found.
                        this._RearSupportScroll = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_ScrollControl>();
                        this._RearSupportScroll.SetSetting();
                        this.l_RearSupportSlot = new List<RearSupportSlotUI>();
                        break;
                }
            }
        }

        /// <summary>
        /// Refresh and SetScroll both redraw every slot from the current data.
        /// </summary>
        public void Refresh() {
            this.SetScroll();
        }

        /// <summary>
        /// The List indexer returns a copy of each slot struct; that is enough here, because
        /// Refresh writes only to the cached UI components.
        /// </summary>
        public void SetScroll() {
            for (int i = 0; i < this.l_RearSupportSlot.Count; i++) {
                this.l_RearSupportSlot[i].Refresh();
            }
        }

        /// <summary>
        /// Adds a scroll child, wires and draws it, and then stores the struct. Add stores a copy,
        /// which holds the same component references.
        /// </summary>
        public void SetSlotUI(int slotNum) {
            RearSupportSlotUI slot = new RearSupportSlotUI();
            slot.SetUI(this._RearSupportScroll.AddChildList(), slotNum);
            slot.Refresh();
            this.l_RearSupportSlot.Add(slot);
        }

        /// <summary>
        /// Finds the slot whose order button was pressed. The first match spends on that entry, and
        /// every slot is redrawn afterwards either way.
        /// </summary>
        public void BuyRearSupport(UI_CustomButton button) {
            for (int i = 0; i < this.l_RearSupportSlot.Count; i++)
            {
                if (this.l_RearSupportSlot[i].CheckButton(button))
                {
                    // Passes the slot number, which equals the entry's index in
                    // l_FieldCommunicationContainer.
                    Load_Manager._Load_Manager._LocalGame_Data.UseFieldCommunication(this.l_RearSupportSlot[i]._SlotNum);
                    break;
                }
            }

            // Redrawing all slots keeps the order buttons' enabled state in step with the
            // remaining balance after a purchase.
            this.Refresh();
        }

        public void AutoFireSwitch() {
            Load_Manager._Load_Manager._LocalGame_Data.SetAutoFire();
            this.Refresh();
        }

        /// <summary>
        /// One rear support row: icon, name, description, an optional info line, and buttons that
        /// depend on whether the entry is used.
        /// </summary>
        public struct RearSupportSlotUI {
            public Transform _RootT;
            /// <summary>
            /// Index into l_FieldCommunicationContainer that this row displays.
            /// </summary>
            public int _SlotNum;
            public int _Index;

            public UISprite _IconS;
            public Localization_Method _NameLM;
            public Localization_Method _DescriptionLM;
            public Localization_Method _InfoLM;
            public UILabel _InfoDataL;

            public UI_CustomButton _OrderB;

            public UISprite _GetS;

            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;

            /// <summary>
            /// Stores the slot number and wires components by child name. Children without a
            /// matching name are ignored.
            /// </summary>
            public void SetUI(Transform rootT, int slotNum) {
                this._RootT = rootT;
                this._SlotNum = slotNum;

                this._Index = 0;

                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        case "Icon":
                            this._IconS = this._RootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Info":
                            this._InfoLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            // The "Info" child holds the localized caption, and its first child
                            // holds the value label.
                            this._InfoDataL = this._RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                            break;
                        case "Order":
                            this._OrderB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Get":
                            this._GetS = this._RootT.GetChild(i).GetComponent<UISprite>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Re-reads the entry every time, so the row follows changes made by
            /// UseFieldCommunication and SetAutoFire.
            /// </summary>
            public void Refresh() {
                FieldCommunicationContainer data = Load_Manager._Load_Manager._LocalGame_Data.l_FieldCommunicationContainer[this._SlotNum];
                this.SetIcon(data._FieldCommunication_Data._ResourceIndex);
                this.SetName(data._FieldCommunication_Data._NameIndex);
                this.SetDescription(data._FieldCommunication_Data._DescriptionIndex);
                // The entry's _Index chooses the info line and the button layout.
                this.SetInfo(data._Index);
                this.SetButton(data._Index, data._IsUsed, data._FieldCommunication_Data._CostOrder);
            }

            public void SetIcon(string icon) {
                this._IconS.spriteName = icon;
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                // The top-left pivot is set after the key, on every redraw.
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// Only indices 1, 5, 6 and 7 show an info line; any other index hides it.
            /// </summary>
            public void SetInfo(int index) {
                switch (index)
                {
                    default:
                        NGUITools.SetActive(this._InfoLM.gameObject, false, false);
                        break;
                    case 1:
                        NGUITools.SetActive(this._InfoLM.gameObject, true, false);
                        this._InfoLM.SetKey("UI_SUPPLY_FIELDCOMMUNICATION_TEXT_01");
                        // Index 1 shows the ads timer from the game data, formatted by
                        // SetTimerText.
                        this._InfoDataL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(Load_Manager._Load_Manager._LocalGame_Data._AdsContainer._Timer);
                        this._InfoDataL.color = new Color(0.54509807f, 0.7411765f, 0.23137255f);
                        break;
                    case 5:
                        NGUITools.SetActive(this._InfoLM.gameObject, true, false);
                        this._InfoLM.SetKey("UI_SUPPLY_FIELDCOMMUNICATION_TEXT_02");
                        // Indices 5, 6 and 7 show the default fight reward multiplied by 100, 500
                        // or 1000, formatted by the budget type. For example, a reward of 12 shows
                        // the formatted value of 1200 for index 5 and 12000 for index 7.
                        this._InfoDataL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward() * 100);
                        this._InfoDataL.color = new Color(0.9529412f, 0.65882355f, 0.16078432f);
                        break;
                    case 6:
                        NGUITools.SetActive(this._InfoLM.gameObject, true, false);
                        this._InfoLM.SetKey("UI_SUPPLY_FIELDCOMMUNICATION_TEXT_02");
                        this._InfoDataL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward() * 500);
                        this._InfoDataL.color = new Color(0.9529412f, 0.65882355f, 0.16078432f);
                        break;
                    case 7:
                        NGUITools.SetActive(this._InfoLM.gameObject, true, false);
                        this._InfoLM.SetKey("UI_SUPPLY_FIELDCOMMUNICATION_TEXT_02");
                        this._InfoDataL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(Load_Manager._Load_Manager._LocalGame_Data.EnemyFightDefaultReward() * 1000);
                        this._InfoDataL.color = new Color(0.9529412f, 0.65882355f, 0.16078432f);
                        break;
                }
            }

            /// <summary>
            /// Used entries hide the order button. Entry index 2 then shows a Use/Used pair that
            /// follows the auto-fire flag; any other index shows the "Get" sprite. Unused entries
            /// show the order button, enabled only if the cost can be paid.
            /// </summary>
            public void SetButton(int index, bool isUsed, int cost) {
                if (isUsed)
                {
                    this._OrderB.SetActiveGameObject(false);
                    NGUITools.SetActive(this._GetS.gameObject, true, false);

                    // The Get sprite was turned on just above and is turned off again for the
                    // auto-fire entry.
                    if (index == 2) {
                        NGUITools.SetActive(this._GetS.gameObject, false, false);
                        bool get = Load_Manager._Load_Manager._LocalGame_Data.GetAutoFire();
                        // Use is shown while auto-fire is off and Used while it is on, so exactly
                        // one of the two is visible.
                        this._UseB.SetActiveGameObject(!get);
                        this._UsedB.SetActiveGameObject(get);
                    } else {
                        NGUITools.SetActive(this._GetS.gameObject, true, false);
                        this._UseB.SetActiveGameObject (false);
                        this._UsedB.SetActiveGameObject(false);
                    }
                }
                else
                {
                    // PurchaseCheck against the entry's order cost decides whether the button can
                    // be pressed; the label shows the same cost.
                    this._OrderB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(cost));
                    this._OrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(cost));
                    NGUITools.SetActive(this._GetS.gameObject, false, false);
                    this._UseB.SetActiveGameObject(false);
                    this._UsedB.SetActiveGameObject(false);
                }
            }

            /// <summary>
            /// Reference equality with the cached order button is the only test; Use and Used
            /// presses do not match here.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                return this._OrderB == button;
            }
        }
    }

    /// <summary>
    /// Exterior UI 입니다.
    /// </summary>
    public struct Exterior {
        /// <summary>
        /// Root of the exterior panel; holds the tab buttons and five sub-panels (camouflage plus
        /// four Form panels).
        /// </summary>
        public Transform _RootT;

        /// <summary>
        /// Index of the last tab seen active, or -1 before the first scan.
        /// </summary>
        public int _LastCategoryNum;
        public UI_CustomButton[] a_CategoryB;

        public Camouflage _Camouflage;
        /// <summary>
        /// Four Form panels share one type; each one loads its own item list by using its root
        /// transform's name as the type key.
        /// </summary>
        public Form _FighterSquadron;
        public Form _BomberSquadron;
        public Form _Bullet;
        public Form _Contrail;

        /// <summary>
        /// Wires the tab buttons and sub-panels by name, the same way as ForwardSupply.
        /// </summary>
        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            this._LastCategoryNum = -1;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "ScrollFrame_H":
                        this.SetCategoryButton(this._RootT.GetChild(i));
                        break;
                    case "InfoFrame":
                        this.SetCategory(this._RootT.GetChild(i));
                        break;
                }
            }
        }

        public void SetCategoryButton(Transform rootT) {
            // Tab buttons are three levels down, each through the first child.
            rootT = rootT.GetChild(0).GetChild(0).GetChild(0);
            // Indices are fixed: 0 = Camouflage, 1 = FighterSquadron, 2 = BomberSquadron, 3 =
            // Bullet, 4 = Contrail. The container needs at least five children, each named one of
            // these.
            this.a_CategoryB = new UI_CustomButton[rootT.childCount];

            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "Camouflage":
                        this.a_CategoryB[0] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "FighterSquadron":
                        this.a_CategoryB[1] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "BomberSquadron":
                        this.a_CategoryB[2] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Bullet":
                        this.a_CategoryB[3] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "Contrail":
                        this.a_CategoryB[4] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                }
            }
        }

        /// <summary>
        /// Creates each sub-panel only if its named child exists. The Form panels build their item
        /// lists inside SetUI.
        /// </summary>
        public void SetCategory(Transform rootT) {
            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "Camouflage":
                        this._Camouflage = new Camouflage();
                        this._Camouflage.SetUI(rootT.GetChild(i));
                        break;
                    case "FighterSquadron":
                        this._FighterSquadron = new Form();
                        this._FighterSquadron.SetUI(rootT.GetChild(i));
                        break;
                    case "BomberSquadron":
                        this._BomberSquadron = new Form();
                        this._BomberSquadron.SetUI(rootT.GetChild(i));
                        break;
                    case "Bullet":
                        this._Bullet = new Form();
                        this._Bullet.SetUI(rootT.GetChild(i));
                        break;
                    case "Contrail":
                        this._Contrail = new Form();
                        this._Contrail.SetUI(rootT.GetChild(i));
                        break;
                }
            }
        }

        /// <summary>
        /// Resets every sub-panel to its top level and redraws it, so reopening the category never
        /// shows an old preview or filter.
        /// </summary>
        public void Refresh() {
            this._Camouflage.ResetRefresh();
            this._Camouflage.Refresh();
            this._FighterSquadron.ResetRefresh();
            this._FighterSquadron.Refresh();
            this._BomberSquadron.ResetRefresh();
            this._BomberSquadron.Refresh();
            this._Bullet.ResetRefresh();
            this._Bullet.Refresh();
            this._Contrail.ResetRefresh();
            this._Contrail.Refresh();
        }

        /// <summary>
        /// When isReset is false, the active tab is found by scanning, and a change counts as a
        /// reset. When isReset is already true (a discount flip), the scan is skipped and the last
        /// known tab is redrawn.
        /// </summary>
        public void SetScroll(bool isReset) {
            if (!isReset)
            {
                for (int i = 0; i < this.a_CategoryB.Length; i++)
                {
                    if (this.a_CategoryB[i].ActiveCheck())
                    {
                        // If more than one button reports active, the last one in array order
                        // wins.
                        if (this._LastCategoryNum != i) {
                            this._LastCategoryNum = i;
                            isReset = true;
                        }
                    }
                }
            }

            // The -1 check covers the first Update call: EventRefreshCheck returns true before any
            // tab has been scanned, so nothing is redrawn until a later call finds the active tab.
            if (isReset && this._LastCategoryNum > -1) {
                switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
                {
                    case "Camouflage":
                        this._Camouflage.ResetRefresh();
                        this._Camouflage.Refresh();
                        break;
                    case "FighterSquadron":
                        this._FighterSquadron.ResetRefresh();
                        this._FighterSquadron.Refresh();
                        break;
                    case "BomberSquadron":
                        this._BomberSquadron.ResetRefresh();
                        this._BomberSquadron.Refresh();
                        break;
                    case "Bullet":
                        this._Bullet.ResetRefresh();
                        this._Bullet.Refresh();
                        break;
                    case "Contrail":
                        this._Contrail.ResetRefresh();
                        this._Contrail.Refresh();
                        break;
                }
            }
        }

        public void CheckButton(UI_CustomButton button) {

        }

        /// <summary>
        /// Finds the tab whose GameObject name equals categoryName, activates it and shows that
        /// sub-panel's InfoFrame. Only the first match is used.
        /// </summary>
        public void SelectEnforcementCategory(string categoryName) {
            for (int i = 0; i < this.a_CategoryB.Length; i++) {
                // Component.name is the GameObject name, so this compares against the same names
                // that SetCategoryButton matched.
                if (this.a_CategoryB[i].name.Equals(categoryName))
                {
                    this.a_CategoryB[i].Active();
                    this.a_CategoryB[i].CategoryButtonChange();
                    switch (categoryName)
                    {
                        case "Camouflage":
                            // Each case passes the parent of the sub-panel root, the shared
                            // InfoFrame.
                            this.a_CategoryB[i].CategoryInfoChange(this._Camouflage._RootT.parent);
                            break;
                        case "FighterSquadron":
                            this.a_CategoryB[i].CategoryInfoChange(this._FighterSquadron._RootT.parent);
                            break;
                        case "BomberSquadron":
                            this.a_CategoryB[i].CategoryInfoChange(this._BomberSquadron._RootT.parent);
                            break;
                        case "Bullet":
                            this.a_CategoryB[i].CategoryInfoChange(this._Bullet._RootT.parent);
                            break;
                        case "Contrail":
                            this.a_CategoryB[i].CategoryInfoChange(this._Contrail._RootT.parent);
                            break;
                    }
                    // Stops after the first matching tab.
                    break;
                }
            }
        }

        /// <summary>
        /// These handlers index a_CategoryB with _LastCategoryNum, so they assume SetScroll has
        /// already recorded an active tab (index 0 or above).
        /// </summary>
        public void SelectPreview(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.SelectPreview(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.SelectPreview(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.SelectPreview(button);
                    break;
                case "Bullet":
                    this._Bullet.SelectPreview(button);
                    break;
                case "Contrail":
                    this._Contrail.SelectPreview(button);
                    break;
            }
        }

        public void PreviousSlotPreview() {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.PreviousSlotPreview();
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.PreviousSlotPreview();
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.PreviousSlotPreview();
                    break;
                case "Bullet":
                    this._Bullet.PreviousSlotPreview();
                    break;
                case "Contrail":
                    this._Contrail.PreviousSlotPreview();
                    break;
            }
        }

        public void NextPreview() {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.NextPreview();
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.NextPreview();
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.NextPreview();
                    break;
                case "Bullet":
                    this._Bullet.NextPreview();
                    break;
                case "Contrail":
                    this._Contrail.NextPreview();
                    break;
            }
        }

        public void ReturnPreview() {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.ReturnPreview();
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.ReturnPreview();
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.ReturnPreview();
                    break;
                case "Bullet":
                    this._Bullet.ReturnPreview();
                    break;
                case "Contrail":
                    this._Contrail.ReturnPreview();
                    break;
            }
        }

        /// <summary>
        /// Camouflage has a dedicated purchase handler. The Form panels use CheckButton, which
        /// performs whichever action belongs to the pressed button.
        /// </summary>
        public void GetExterior(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.GetExterior(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.CheckButton(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.CheckButton(button);
                    break;
                case "Bullet":
                    this._Bullet.CheckButton(button);
                    break;
                case "Contrail":
                    this._Contrail.CheckButton(button);
                    break;
            }
        }

        /// <summary>
        /// Same split: camouflage uses its own handler, and Form panels identify the action from
        /// the button.
        /// </summary>
        public void UseExterior(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.UseExterior(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.CheckButton(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.CheckButton(button);
                    break;
                case "Bullet":
                    this._Bullet.CheckButton(button);
                    break;
                case "Contrail":
                    this._Contrail.CheckButton(button);
                    break;
            }
        }

        /// <summary>
        /// Same split as UseExterior.
        /// </summary>
        public void UnuseExterior(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.UnuseExterior(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.CheckButton(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.CheckButton(button);
                    break;
                case "Bullet":
                    this._Bullet.CheckButton(button);
                    break;
                case "Contrail":
                    this._Contrail.CheckButton(button);
                    break;
            }
        }

        /// <summary>
        /// Camouflage has no elite bonus, so its CheckButton does nothing; the Form panels toggle
        /// or change the bonus through CheckButton.
        /// </summary>
        public void LockExteriorEliteBonusChange(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Camouflage":
                    this._Camouflage.CheckButton(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.CheckButton(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.CheckButton(button);
                    break;
                case "Bullet":
                    this._Bullet.CheckButton(button);
                    break;
                case "Contrail":
                    this._Contrail.CheckButton(button);
                    break;
            }
        }
    }

    /// <summary>
    /// Camouflage UI 입니다.
    /// </summary>
    public struct Camouflage {
        /// <summary>
        /// Root of the camouflage panel; SetScroll moves this root sideways between the category
        /// list, the item list and the preview.
        /// </summary>
        public Transform _RootT;

        /// <summary>
        /// Index of the open decal category in l_CategorySlot, or -1 while the category list is
        /// shown.
        /// </summary>
        public int _LastSelectCategoryNum;

        public UI_ScrollControl _CategorySlotScroll;
        /// <summary>
        /// One struct per decal category, in the order of _SOPlaneDecalCategory_Data.l_Data.
        /// </summary>
        public List<CategorySlotUI> l_CategorySlot;

        /// <summary>
        /// World positions recorded once in SetUI. SetScroll shifts the root left by the x of the
        /// Info or Preview child.
        /// </summary>
        public Vector3 _OriginPos;
        public Vector3 _InfoPos;
        public Vector3 _PreviewPos;

        /// <summary>
        /// When true, the item list shows owned decals only; the NoneFilter and GetFilter buttons
        /// show the opposite states of this flag.
        /// </summary>
        public bool _IsFilterOn;
        public UI_CustomButton _NoneFilterB;
        public UI_CustomButton _GetFilterB;

        public UI_ScrollControl _CamouflageScroll;
        /// <summary>
        /// Decal rows of the open category, rebuilt by SetSlotUI whenever the category or the
        /// filter changes.
        /// </summary>
        public List<CamouflageSlotUI> l_CamouflageSlot;

        /// <summary>
        /// Position of the previewed row in l_CamouflageSlot, or -1 while no preview is open.
        /// </summary>
        public int _LastSelectedListNum;
        public Preview _Preview;

        /// <summary>
        /// Records the origin position, builds the category list, and wires the filter buttons,
        /// item scroll and preview.
        /// </summary>
        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            // Taken before any shift, so SetScroll can always return the root to this spot.
            this._OriginPos = this._RootT.position;
            this._LastSelectCategoryNum = -1;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "Category":
                        this._CategorySlotScroll = this._RootT.GetChild(i).GetChild(0).GetChild(0).GetComponent<UI_ScrollControl>();
                        this._CategorySlotScroll.SetSetting();
                        this.l_CategorySlot = new List<CategorySlotUI>();
                        // The category rows are built at once; the item rows wait until a category
                        // is chosen.
                        this.SetCategory();
                        break;
                    case "Info":
                        // The Info child's world position is captured before any shift, and its x
                        // is used as the slide distance.
                        this._InfoPos = this._RootT.GetChild(i).transform.position;
                        this._IsFilterOn = false;
                        this._NoneFilterB = this._RootT.GetChild(i).FindChild("NoneFilter").GetComponent<UI_CustomButton>();
                        // Filter off: NoneFilter hidden and GetFilter shown; FilterChange and
                        // ResetRefresh keep this pairing.
                        this._NoneFilterB.SetActiveGameObject(this._IsFilterOn);
                        this._GetFilterB = this._RootT.GetChild(i).FindChild("GetFilter").GetComponent<UI_CustomButton>();
                        this._GetFilterB.SetActiveGameObject(!this._IsFilterOn);
                        this._CamouflageScroll = this._RootT.GetChild(i).FindChild("ScrollFrame_V").GetChild(0).GetComponent<UI_ScrollControl>();
                        this._CamouflageScroll.SetSetting();
                        this.l_CamouflageSlot = new List<CamouflageSlotUI>();
                        break;
                    case "Preview":
                        // -1 here means the panel starts without a preview.
                        this._LastSelectedListNum = -1;
                        this._Preview.SetUI(this._RootT.GetChild(i));
                        // The Preview child's world x becomes the slide distance for the preview
                        // state.
                        this._PreviewPos = this._Preview._RootT.position;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears old scroll children and rows first, so calling this again does not duplicate
        /// categories.
        /// </summary>
        public void SetCategory() {
            this._CategorySlotScroll.ClearChildList();
            this.l_CategorySlot.Clear();
            // One row per decal category, with category number i used as the index into l_Data.
            for (int i = 0; i < Load_Manager._Load_Manager._SOPlaneDecalCategory_Data.l_Data.Count; i++) {
                CategorySlotUI slot = new CategorySlotUI();
                slot.SetUI(this._CategorySlotScroll.AddChildList(), i);
                slot.Refresh();
                this.l_CategorySlot.Add(slot);
            }
        }

        /// <summary>
        /// Returns to the category list, filter off and no preview. The item rows are left in place
        /// until the next SetSlotUI.
        /// </summary>
        public void ResetRefresh() {
            this._LastSelectCategoryNum = -1;
            this._IsFilterOn = false;
            this._NoneFilterB.SetActiveGameObject(this._IsFilterOn);
            this._GetFilterB.SetActiveGameObject(!this._IsFilterOn);
            this._LastSelectedListNum = -1;
        }

        public void Refresh() {
            this.SetScroll();
        }

        /// <summary>
        /// Three layouts. With no category, the root sits at its origin and the category rows are
        /// redrawn. With a category but no preview, it shifts left by the Info x. With a preview,
        /// it shifts left by the Preview x. For example, origin x 0 and Info x 3 place the root at
        /// x -3.
        /// </summary>
        public void SetScroll() {
            if (this._LastSelectCategoryNum < 0)
            {
                this._RootT.position = this._OriginPos;

                for (int i = 0; i < this.l_CategorySlot.Count; i++)
                {
                    this.l_CategorySlot[i].Refresh();
                }
            }
            else
            {
                // Both item states redraw the item rows, so prices and Use/Used states stay
                // current behind the preview.
                if (this._LastSelectedListNum < 0)
                {
                    this._RootT.position = this._OriginPos + (Vector3.left * this._InfoPos.x);
                }
                else
                {
                    this._RootT.position = this._OriginPos + (Vector3.left * this._PreviewPos.x);
                }

                for (int i = 0; i < this.l_CamouflageSlot.Count; i++)
                {
                    this.l_CamouflageSlot[i].Refresh();
                }
            }
        }

        /// <summary>
        /// Rebuilds the item rows for the open category. With the filter on, decals whose container
        /// entry is not owned are skipped. It needs _LastSelectCategoryNum to be a valid index.
        /// </summary>
        public void SetSlotUI() {
            this._CamouflageScroll.ClearChildList();
            this.l_CamouflageSlot.Clear();
            // l_CategoryDecalNum holds indices into l_DecalContainer, so each row's slot number is
            // a container index and not a position in this list.
            for (int i = 0; i < this.l_CategorySlot[this._LastSelectCategoryNum].l_CategoryDecalNum.Count; i++) {
                // Example: a category with decals 4, 7 and 9, where only 7 is owned, gives three
                // rows with the filter off and one row (7) with it on.
                if (this._IsFilterOn && !Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[this.l_CategorySlot[this._LastSelectCategoryNum].l_CategoryDecalNum[i]]._IsGet)
                {
                    continue;
                }

                CamouflageSlotUI slot = new CamouflageSlotUI();
                slot.SetUI(this._CamouflageScroll.AddChildList(), this.l_CategorySlot[this._LastSelectCategoryNum].l_CategoryDecalNum[i]);
                slot.Refresh();
                this.l_CamouflageSlot.Add(slot);
            }
        }

        /// <summary>
        /// Flips the filter, swaps which filter button is shown, rebuilds the rows and redraws. The
        /// preview index is kept unchanged.
        /// </summary>
        public void FilterChange() {
            this._IsFilterOn = !this._IsFilterOn;
            this._NoneFilterB.SetActiveGameObject(this._IsFilterOn);
            this._GetFilterB.SetActiveGameObject(!this._IsFilterOn);
            // The rebuild must come before Refresh, or the redraw would still use the old rows.
            this.SetSlotUI();
            this.Refresh();
        }

        /// <summary>
        /// ResetRefresh followed by Refresh puts the root back at its origin and redraws the
        /// categories.
        /// </summary>
        public void ReturnCategory() {
            this.ResetRefresh();
            this.Refresh();
        }

        /// <summary>
        /// Uses CategorySlotUI.CheckButton. Its order-button branch also buys the whole category,
        /// so passing that button here both buys and opens it.
        /// </summary>
        public void SelectCategory(UI_CustomButton button) {
            for (int i = 0; i < this.l_CategorySlot.Count; i++)
            {
                // The first matching category becomes the open one and its item rows are rebuilt;
                // with no match, only the redraw below runs.
                if (this.l_CategorySlot[i].CheckButton(button))
                {
                    this._LastSelectCategoryNum = i;
                    this.SetSlotUI();
                    break;
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// Any purchase happens inside CheckButton when the button is the row's order button; the
        /// loop only stops at the first match before the redraw.
        /// </summary>
        public void CategoryBuy(UI_CustomButton button) {
            for (int i = 0; i < this.l_CategorySlot.Count; i++) {
                if (this.l_CategorySlot[i].CheckButton(button))
                {
                    break;
                }
            }

            this.Refresh();
        }

        public void CheckButton(UI_CustomButton button) {

        }

        /// <summary>
        /// Returns the list position of the row that owns the button, or -1 if no row does, for
        /// example a button on the preview panel.
        /// </summary>
        int SearchSlotNum(UI_CustomButton button) {
            int getNum = -1;

            for (int i = 0; i < this.l_CamouflageSlot.Count; i++)
            {
                if (this.l_CamouflageSlot[i].CheckButton(button))
                {
                    getNum = i;
                    break;
                }
            }

            return getNum;
        }

        /// <summary>
        /// The first item has no previous one; Preview hides its Left button when this is true.
        /// </summary>
        bool IsSlotFirst() {
            return this._LastSelectedListNum == 0;
        }

        /// <summary>
        /// True at the last row. With no rows and no selection, -1 == 0 - 1 also gives true.
        /// </summary>
        bool IsSlotEnd() {
            return this._LastSelectedListNum == this.l_CamouflageSlot.Count - 1;
        }

        /// <summary>
        /// Opens the preview for the pressed row. If the button belongs to no row, the index
        /// becomes -1 and nothing else changes.
        /// </summary>
        public void SelectPreview(UI_CustomButton button) {
            this._LastSelectedListNum = this.SearchSlotNum(button);
            if (this._LastSelectedListNum < 0)
            {
                return;
            }

            int slotNum = this.l_CamouflageSlot[this._LastSelectedListNum]._SlotNum;
            // The preview receives the decal container index and whether this row is first or
            // last, so it can hide Left or Right.
            this._Preview.Refresh(slotNum, this.IsSlotFirst(), this.IsSlotEnd());

            // The redraw shifts the root to the preview position because _LastSelectedListNum is
            // now 0 or above.
            this.Refresh();
        }

        /// <summary>
        /// Moves to the previous row and redraws only the preview; the root stays in the preview
        /// position.
        /// </summary>
        public void PreviousSlotPreview() {
            this._LastSelectedListNum--;
            this._Preview.Refresh(this.l_CamouflageSlot[this._LastSelectedListNum]._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
        }

        /// <summary>
        /// Moves to the next row; the Right button is hidden on the last row, which keeps the index
        /// inside the list.
        /// </summary>
        public void NextPreview() {
            this._LastSelectedListNum++;
            this._Preview.Refresh(this.l_CamouflageSlot[this._LastSelectedListNum]._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
        }

        /// <summary>
        /// Clearing the index makes SetScroll slide back to the item list position.
        /// </summary>
        public void ReturnPreview() {
            this._LastSelectedListNum = -1;
            this.Refresh();
        }

        /// <summary>
        /// A button found in a row buys that row's decal and redraws the panel. A button found in
        /// no row is taken as the preview's button, and the previewed decal is bought.
        /// </summary>
        public void GetExterior(UI_CustomButton button) {
            int slot = this.SearchSlotNum(button);
            // Preview path: only the preview is redrawn, using the stored slot number and the
            // current row position for its arrow buttons.
            if (slot < 0)
            {
                Load_Manager._Load_Manager._LocalGame_Data.GetCamoflage(this._Preview._SlotNum);
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            // Converts the row position into the decal container index before calling the game
            // data.
            slot = this.l_CamouflageSlot[slot]._SlotNum;
            Load_Manager._Load_Manager._LocalGame_Data.GetCamoflage(slot);
            this.Refresh();
        }

        /// <summary>
        /// Same two paths as GetExterior: a row button uses that row's decal, and any other button
        /// uses the previewed decal.
        /// </summary>
        public void UseExterior(UI_CustomButton button) {
            int slot = this.SearchSlotNum(button);
            if (slot < 0)
            {
                Load_Manager._Load_Manager._LocalGame_Data.UseCamoflage(this._Preview._SlotNum);
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            slot = this.l_CamouflageSlot[slot]._SlotNum;
            Load_Manager._Load_Manager._LocalGame_Data.UseCamoflage(slot);
            this.Refresh();
        }

        /// <summary>
        /// Same two paths for taking a decal off.
        /// </summary>
        public void UnuseExterior(UI_CustomButton button) {
            int slot = this.SearchSlotNum(button);
            if (slot < 0)
            {
                Load_Manager._Load_Manager._LocalGame_Data.UnuseCamoflage(this._Preview._SlotNum);
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            slot = this.l_CamouflageSlot[slot]._SlotNum;
            Load_Manager._Load_Manager._LocalGame_Data.UnuseCamoflage(slot);
            this.Refresh();
        }

        /// <summary>
        /// One decal category row: flag, discount badge, name, owned count, description, a view
        /// button, and either a buy-all price or an "owned" marker.
        /// </summary>
        public struct CategorySlotUI {
            public Transform _RootT;
            public int _CategoryNum;
            /// <summary>
            /// Indices into l_DecalContainer whose decal belongs to this category, filled once in
            /// SetUI.
            /// </summary>
            public List<int> l_CategoryDecalNum;

            public UISprite _FlagS;
            public UILabel _DiscountL;
            public Localization_Method _NameLM;
            public UILabel _CountL;
            public Localization_Method _DescriptionLM;

            public UI_CustomButton _ViewCategoryB;

            public GameObject _OrderG;
            public UI_CustomButton _OrderB;
            public GameObject _GetG;

            /// <summary>
            /// Collects the category's decals before wiring, so Refresh can count and price them at
            /// once.
            /// </summary>
            public void SetUI(Transform rootT, int categoryNum) {
                this._RootT = rootT;
                this._CategoryNum = categoryNum;
                this.l_CategoryDecalNum = new List<int>();
                // Runs only here, so decals added to the container later are not picked up by this
                // row.
                this.SetCategoryDecalNum();

                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        case "Flag":
                            this._FlagS = this._RootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Discount":
                            this._DiscountL = this._RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                            break;
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Count":
                            this._CountL = this._RootT.GetChild(i).GetComponent<UILabel>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "ViewCategory":
                            this._ViewCategoryB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "AllBuyPrice":
                            this._OrderG = this._RootT.GetChild(i).gameObject;
                            this._OrderB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "Get":
                            this._GetG = this._RootT.GetChild(i).gameObject;
                            break;
                    }
                }
            }

            /// <summary>
            /// Keeps each container index whose decal category type equals this category's _Index.
            /// For example, if decals 0 and 3 have the same type as the category's _Index, the list
            /// becomes [0, 3].
            /// </summary>
            public void SetCategoryDecalNum() {
                for (int i = 0; i < Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer.Count; i++)
                {
                    if (Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[i]._PlaneDecal_Data._CategoryType == Load_Manager._Load_Manager._SOPlaneDecalCategory_Data.l_Data[this._CategoryNum]._Index)
                    {
                        this.l_CategoryDecalNum.Add(i);
                    }
                }
            }

            /// <summary>
            /// Counts owned decals and sums the default order price of the unowned ones, applies
            /// the category discount, and draws the row from the results.
            /// </summary>
            public void Refresh() {
                PlaneDecalCategory_Data data = Load_Manager._Load_Manager._SOPlaneDecalCategory_Data.l_Data[this._CategoryNum];
                
                int getCount = 0;
                int cost = 0;
                for (int i = 0; i < this.l_CategoryDecalNum.Count; i++)
                {
                    // Owned decals add to the count and are left out of the price.
                    if (Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[this.l_CategoryDecalNum[i]]._IsGet)
                    {
                        getCount++;
                        continue;
                    }

                    cost += Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[this.l_CategoryDecalNum[i]]._PlaneDecal_Data._DefaultOrders;
                }

                // Example: unowned decals at 100 and 200 with a discount of 0.2 give
                // RoundToInt(300 × 0.8) = 240.
                cost = Mathf.RoundToInt(cost * (1f - data._Discount));
                // "All owned" is taken from a total cost of zero, so any category whose remaining
                // price rounds to 0 shows as fully owned, including an empty one.
                bool allGetCheck = cost == 0;

                this.SetFlag(data._NationResourceIndex);
                this.SetDiscount(allGetCheck, data._Discount);
                this.SetName(data._NameIndex);
                this.SetCount(getCount);
                this.SetDescription(data._DescriptionIndex);
                this.SetButton(allGetCheck, cost);
            }

            public void SetFlag(string nation) {
                this._FlagS.spriteName = nation;
            }

            /// <summary>
            /// The badge's parent object is hidden once everything is owned; otherwise the label
            /// shows the discount as a percentage, for example 0.2 becomes "-20%".
            /// </summary>
            public void SetDiscount(bool allGetCheck, float discount) {
                // The parent holds the badge, so both the label and its background follow this
                // flag.
                NGUITools.SetActive(this._DiscountL.transform.parent.gameObject, !allGetCheck, false);
                if (allGetCheck)
                {
                    return;
                }

                StringBuilder message = new StringBuilder("-");
                message.Append(discount * 100f);
                message.Append("%");
                this._DiscountL.text = message.ToString();
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            /// <summary>
            /// Builds "(owned/total)"; for example, 2 of 5 decals give "(2/5)".
            /// </summary>
            public void SetCount(int getCount) {
                StringBuilder message = new StringBuilder();
                message.Append("(");
                message.Append(getCount.ToString());
                message.Append("/");
                message.Append(this.l_CategoryDecalNum.Count.ToString());
                message.Append(")");
                this._CountL.text = message.ToString();
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// An empty category disables its view button and hides both the price and the owned
            /// marker. Otherwise exactly one of the two is shown, depending on allGetCheck.
            /// </summary>
            public void SetButton(bool allGetCheck, int cost) {
                if (this.l_CategoryDecalNum.Count == 0) {
                    this._ViewCategoryB.SetPossibleButton(false);
                    this._OrderG.SetActive(false);
                    this._GetG.SetActive(false);
                } else {
                    this._ViewCategoryB.SetPossibleButton(true);
                    this._OrderG.SetActive(!allGetCheck);
                    this._GetG.SetActive(allGetCheck);
                    
                    // The price button is set up only when it is visible; it is enabled only if
                    // the discounted total can be paid.
                    if (!allGetCheck)
                    {
                        bool purchaseCheck = Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(cost);
                        this._OrderB.SetPossibleButton(purchaseCheck);
                        this._OrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(cost));
                    }
                }
            }

            /// <summary>
            /// True for this row's view or order button. The order button also buys every decal in
            /// the category, so callers that only search for a row still trigger the purchase.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._ViewCategoryB == button)
                {
                    return true;
                }
                
                if (this._OrderB == button)
                {
                    // Passes both the category number and its decal indices, so the game data
                    // knows which decals to unlock.
                    Load_Manager._Load_Manager._LocalGame_Data.GetCamoflageCagegory(this._CategoryNum, this.l_CategoryDecalNum);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// One decal row: name, description, a preview button, and either a price button or a
        /// Use/Used pair.
        /// </summary>
        public struct CamouflageSlotUI {
            public Transform _RootT;
            /// <summary>
            /// Index into l_DecalContainer for this row's decal.
            /// </summary>
            public int _SlotNum;

            public Localization_Method _NameLM;
            public Localization_Method _DescriptionLM;

            public UI_CustomButton _PreviewB;

            public GameObject _OrderG;
            public UI_CustomButton _OrderB;
            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;

            public void SetUI(Transform rootT, int slotNum) {
                this._RootT = rootT;
                this._SlotNum = slotNum;
                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Preview":
                            this._PreviewB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "UnlockPrice":
                            this._OrderG = this._RootT.GetChild(i).gameObject;
                            this._OrderB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Re-reads the decal entry on each redraw, so ownership and the selected decal stay
            /// current.
            /// </summary>
            public void Refresh() {
                DecalContainer data = Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[this._SlotNum];
                this.SetName(data._PlaneDecal_Data._NameIndex);
                this.SetDescription(data._PlaneDecal_Data._DescriptionIndex);
                this.SetButton(data);
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// Owned decals hide the price and show Used only for the decal equal to
            /// _SelectedDecalNum, Use for the others. Unowned decals show the price, enabled only
            /// if it can be paid.
            /// </summary>
            public void SetButton(DecalContainer data) {
                if (data._IsGet)
                {
                    // Only one decal can match _SelectedDecalNum, so at most one owned row shows
                    // Used.
                    bool usedCheck = Load_Manager._Load_Manager._LocalGame_Data._SelectedDecalNum == this._SlotNum;
                    this._OrderG.SetActive(false);
                    NGUITools.SetActive(this._UseB.gameObject, !usedCheck, false);
                    NGUITools.SetActive(this._UsedB.gameObject, usedCheck, false);
                }
                else
                {
                    this._OrderG.SetActive(true);
                    this._OrderB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(data._PlaneDecal_Data._DefaultOrders));
                    this._OrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(data._PlaneDecal_Data._DefaultOrders));
                    NGUITools.SetActive(this._UseB.gameObject, false, false);
                    NGUITools.SetActive(this._UsedB.gameObject, false, false);
                }
            }

            /// <summary>
            /// Has no side effects: any of the row's four buttons identifies the row. Camouflage
            /// then decides what to do from which callback was called.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._PreviewB == button)
                {
                    return true;
                }

                if (this._OrderB == button)
                {
                    return true;
                }

                if (this._UseB == button)
                {
                    return true;
                }

                if (this._UsedB == button)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Camouflage preview: a 3D model whose material gets the chosen decal, arrow buttons to
        /// step through the list, and the same buy and Use/Used buttons as a row.
        /// </summary>
        public struct Preview {
            public Transform _RootT;
            /// <summary>
            /// Index into l_DecalContainer of the decal being shown; the Camouflage handlers use it
            /// when the pressed button belongs to no row.
            /// </summary>
            public int _SlotNum;

            public Renderer _Renderer;
            public Texture _LightMap;

            public UI_CustomButton _LeftB;
            public UI_CustomButton _RightB;

            public Localization_Method _NameLM;
            public Localization_Method _DescriptionLM;

            public GameObject _OrderG;
            public UI_CustomButton _OrderB;
            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;
            
            public void SetUI(Transform rootT) {
                this._RootT = rootT;
                this._SlotNum = 0;
                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        // The model renderer is found by this exact child name, and its light map
                        // is looked up once here using the renderer's name.
                        case "F_US_P-51":
                            this._Renderer = this._RootT.GetChild(i).GetComponent<Renderer>();
                            this._LightMap = Load_Manager._Load_Manager.SelectLightMap(this._Renderer.name);
                            break;
                        case "Left":
                            this._LeftB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Right":
                            this._RightB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "UnlockPrice":
                            this._OrderG = this._RootT.GetChild(i).gameObject;
                            this._OrderB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Stores the decal index first, because SetButton compares it with the selected decal,
            /// and then redraws the material, arrows, texts and buttons.
            /// </summary>
            public void Refresh(int slotNum, bool leftEnd, bool rightEnd) {
                this._SlotNum = slotNum;
                DecalContainer data = Load_Manager._Load_Manager._LocalGame_Data.l_DecalContainer[this._SlotNum];
                this.SetMeaterial(data._PlaneDecal_Data._ResourceIndex);
                this.SetHandle(leftEnd, rightEnd);
                this.SetName(data._PlaneDecal_Data._NameIndex);
                this.SetDescription(data._PlaneDecal_Data._DescriptionIndex);
                this.SetButton(data);
            }

            /// <summary>
            /// Renderer.materials returns a copy of the material array, so the edited array is
            /// assigned back at the end.
            /// </summary>
            public void SetMeaterial(string materialIndex) {
                // Only material slot 0 is changed: its main texture, layout texture and fog color.
                Material[] materials = this._Renderer.materials;
                materials[0].SetTexture("_MainTex", Load_Manager._Load_Manager.SelectDecalMap(materialIndex));
                materials[0].SetTexture("_LayoutTexture", Load_Manager._Load_Manager.SelectLightMap(this._Renderer.name));
                materials[0].SetColor("_FogColor", Load_Manager._Load_Manager._LocalGame_Data.GetDayColor());
                // Writing the array back applies the changes to this renderer.
                this._Renderer.materials = materials;
            }

            /// <summary>
            /// leftEnd hides Left and rightEnd hides Right, which keeps the Previous and Next
            /// handlers inside the list.
            /// </summary>
            public void SetHandle(bool leftEnd, bool rightEnd) {
                this._LeftB.SetActiveGameObject(!leftEnd);
                this._RightB.SetActiveGameObject(!rightEnd);
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// Same rule as CamouflageSlotUI.SetButton, applied to the previewed decal.
            /// </summary>
            public void SetButton(DecalContainer data) {
                if (data._IsGet)
                {
                    bool usedCheck = Load_Manager._Load_Manager._LocalGame_Data._SelectedDecalNum == _SlotNum;
                    this._OrderG.SetActive(false);
                    NGUITools.SetActive(this._UseB.gameObject, !usedCheck, false);
                    NGUITools.SetActive(this._UsedB.gameObject, usedCheck, false);
                }
                else
                {
                    this._OrderG.SetActive(true);
                    this._OrderB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(data._PlaneDecal_Data._DefaultOrders));
                    this._OrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(data._PlaneDecal_Data._DefaultOrders));
                    NGUITools.SetActive(this._UseB.gameObject, false, false);
                    NGUITools.SetActive(this._UsedB.gameObject, false, false);
                }
            }

            /// <summary>
            /// True for the preview's own action buttons; it is not called by the handlers shown
            /// here.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._OrderB == button)
                {
                    return true;
                }

                if (this._UseB == button)
                {
                    return true;
                }

                if (this._UsedB == button)
                {
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// One exterior item panel (fighter, bomber, bullet or contrail), with no category level: an
    /// item list, a quest point line and a preview, and a root that slides between the list and the
    /// preview.
    /// </summary>
    public struct Form {
        public Transform _RootT;

        /// <summary>
        /// World positions captured in SetUI; the root moves left by the Preview x while a preview
        /// is open.
        /// </summary>
        public Vector3 _OriginPos;
        public Vector3 _PreviewPos;

        public Localization_Method _QuestPointLM;

        public UI_ScrollControl _FormScroll;
        public List<FormSlotUI> l_FormSlot;

        /// <summary>
        /// List position of the previewed row, or -1 when the list is shown.
        /// </summary>
        public int _LastSelectedListNum;
        public Preview _Preview;

        /// <summary>
        /// Wires the list and preview and then builds the rows. The root's name picks which custom
        /// items this panel lists.
        /// </summary>
        public void SetUI(Transform rootT) {
            this._RootT = rootT;

            // Captured before any shift so SetScroll can return to it.
            this._OriginPos = this._RootT.position;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "Category":
                        this._QuestPointLM = this._RootT.GetChild(i).FindChild("QuestPoint").GetComponent<Localization_Method>();
                        this._FormScroll = this._RootT.GetChild(i).FindChild("ScrollFrame_V").GetChild(0).GetComponent<UI_ScrollControl>();
                        this._FormScroll.SetSetting();
                        this.l_FormSlot = new List<FormSlotUI>();
                        break;
                    case "Preview":
                        this._LastSelectedListNum = -1;
                        this._Preview.SetUI(this._RootT.GetChild(i));
                        this._PreviewPos = this._Preview._RootT.position;
                        break;
                }
            }

            // Runs after the loop, because it needs the scroll and list created in the "Category"
            // branch.
            this.SetSlotUI();
        }

        /// <summary>
        /// Only the preview index is reset; the rows stay as built.
        /// </summary>
        public void ResetRefresh() {
            this._LastSelectedListNum = -1;
        }

        /// <summary>
        /// Refreshes the quest point line with the formatted balance, then repositions the root and
        /// redraws the rows.
        /// </summary>
        public void Refresh() {
            this._QuestPointLM.SetKey("UI_SUPPLY_CUSTOM_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.ConvertText());
            this.SetScroll();
        }

        /// <summary>
        /// Two layouts: the origin while no preview is open, or shifted left by the Preview x while
        /// one is.
        /// </summary>
        public void SetScroll() {
            if (this._LastSelectedListNum < 0)
            {
                this._RootT.position = this._OriginPos;
            }
            else {
                this._RootT.position = this._OriginPos + (Vector3.left * this._PreviewPos.x);
            }

            for (int i = 0; i < this.l_FormSlot.Count; i++)
            {
                this.l_FormSlot[i].Refresh();
            }
        }

        /// <summary>
        /// Asks the custom container for the item list keyed by this panel's root name, such as
        /// "Bullet", and builds one row per returned value.
        /// </summary>
        public void SetSlotUI() {
            // Each value becomes a row's slot number, which FormSlotUI uses as an index into
            // _SOPlaneCustom_Data.l_Data.
            List<int> l_Data = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomTypeList(this._RootT.name);
            this._FormScroll.ClearChildList();
            this.l_FormSlot.Clear();
            for (int i = 0; i < l_Data.Count; i++) {
                FormSlotUI slot = new FormSlotUI();
                slot.SetUI(this._FormScroll.AddChildList(), l_Data[i]);
                slot.Refresh();
                this.l_FormSlot.Add(slot);
            }
        }

        /// <summary>
        /// Performs the action behind a button. Preview buttons come first and redraw only the
        /// preview; otherwise the first row whose CheckButton matches has already acted, and the
        /// whole panel is redrawn.
        /// </summary>
        public void CheckButton(UI_CustomButton button) {
            // Preview.CheckButton changes the data itself, so the preview is redrawn straight
            // after with the same slot.
            if (this._Preview.CheckButton(button))
            {
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            // Row CheckButton calls also perform the action, so the first match has already
            // changed the data before Refresh.
            for (int i = 0; i < this.l_FormSlot.Count; i++) {
                if (this.l_FormSlot[i].CheckButton(button))
                {
                    this.Refresh();
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the row's CheckButton, which performs the action for any action button. Only a
        /// preview button press leaves the data unchanged.
        /// </summary>
        int SearchSlotNum(UI_CustomButton button) {
            int getNum = -1;

            for (int i = 0; i < this.l_FormSlot.Count; i++)
            {
                if (this.l_FormSlot[i].CheckButton(button))
                {
                    getNum = i;
                    break;
                }
            }

            return getNum;
        }

        bool IsSlotFirst() {
            return this._LastSelectedListNum == 0;
        }

        /// <summary>
        /// True at the last row. With no rows and no selection, -1 equals 0 - 1, so this also gives
        /// true.
        /// </summary>
        bool IsSlotEnd() {
            return this._LastSelectedListNum == this.l_FormSlot.Count - 1;
        }

        /// <summary>
        /// Opens the preview for the row that owns the button. If no row matches, the index becomes
        /// -1 and the method returns.
        /// </summary>
        public void SelectPreview(UI_CustomButton button) {
            this._LastSelectedListNum = this.SearchSlotNum(button);
            if (this._LastSelectedListNum < 0)
            {
                return;
            }

            int slotNum = this.l_FormSlot[this._LastSelectedListNum]._SlotNum;
            this._Preview.Refresh(slotNum, this.IsSlotFirst(), this.IsSlotEnd());

            this.Refresh();
        }

        /// <summary>
        /// Relies on Left being hidden at the first row so the index stays at 0 or above.
        /// </summary>
        public void PreviousSlotPreview() {
            this._LastSelectedListNum--;
            this._Preview.Refresh(this.l_FormSlot[this._LastSelectedListNum]._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
        }

        public void NextPreview() {
            this._LastSelectedListNum++;
            this._Preview.Refresh(this.l_FormSlot[this._LastSelectedListNum]._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
        }

        /// <summary>
        /// Clearing the index slides the root back to the list and redraws it.
        /// </summary>
        public void ReturnPreview() {
            this._LastSelectedListNum = -1;
            this.Refresh();
        }

        /// <summary>
        /// One exterior item row: name, description, elite bonus line and lock buttons, a preview
        /// button, purchase buttons in orders and in quest points, an elite bonus change button,
        /// Use/Used, and a discount badge.
        /// </summary>
        public struct FormSlotUI {
            public Transform _RootT;
            /// <summary>
            /// Index into _SOPlaneCustom_Data.l_Data, as returned by GetCustomTypeList.
            /// </summary>
            public int _SlotNum;

            public Localization_Method _NameLM;
            public Localization_Method _DescriptionLM;

            public UI_CustomButton _EliteBonusLockB;
            public UI_CustomButton _EliteBonusUnLockB;
            public Localization_Method _EliteBonusLM;

            public UI_CustomButton _PreviewB;

            public GameObject _OrderG;
            public UI_CustomButton _OrderB;
            public GameObject _QuestPointG;
            public UI_CustomButton _QuestPointB;
            public GameObject _EliteBonusChangeG;
            public UI_CustomButton _EliteBonusChangeB;
            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;
            
            public GameObject _DiscountG;
            public UILabel _DiscountL;

            /// <summary>
            /// Wires components by child name. The buttons nested in a price object are taken from
            /// that object's first child.
            /// </summary>
            public void SetUI(Transform rootT, int slotNum) {
                this._RootT = rootT;
                this._SlotNum = slotNum;

                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "EliteBonusLock":
                            this._EliteBonusLockB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "EliteBonusUnLock":
                            this._EliteBonusUnLockB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "EliteBonus":
                            this._EliteBonusLM = this._RootT.GetChild(i).GetChild(0).GetComponent<Localization_Method>();
                            break;
                        case "Preview":
                            this._PreviewB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "UnlockOrderPrice":
                            this._OrderG = this._RootT.GetChild(i).gameObject;
                            this._OrderB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "UnlockQuestPointPrice":
                            this._QuestPointG = this._RootT.GetChild(i).gameObject;
                            this._QuestPointB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "EliteBonusChange":
                            this._EliteBonusChangeG = this._RootT.GetChild(i).gameObject;
                            this._EliteBonusChangeB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Discount":
                            this._DiscountG = this._RootT.GetChild(i).gameObject;
                            this._DiscountL = this._RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Reads the static custom data, asks the container for the item's type, and passes
            /// that type to the elite bonus line and the buttons.
            /// </summary>
            public void Refresh() {
                PlaneCustom_Data data = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[this._SlotNum];

                this.SetName(data._NameIndex);
                this.SetDescription(data._DescriptionIndex);
                // Types checked by this code: 11 and 21 map to the bullet and contrail selections,
                // and 31 and 32 to the fighter and bomber selections. Any type of 30 or above also
                // gets elite bonus handling.
                int type = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomTypeByIndex(data._Index);
                this.SetEliteBonus(type);
                this.SetButton(data, type);
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// Only types of 30 or above show an elite bonus; lower types leave the line untouched.
            /// </summary>
            public void SetEliteBonus(int type) {
                if (type < 30)
                {
                    return;
                }

                // A negative link number means no bonus has been set yet. The line then shows a
                // gray placeholder key chosen by type.
                int linkNum = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomEliteBonusLinkNum(this._SlotNum);
                if (linkNum < 0)
                {
                    this._EliteBonusLM.SetColor(new Color(0.5529412f, 0.5529412f, 0.5529412f));
                    // Only types 31 and 32 have placeholder keys; any other type keeps its
                    // previous key but still turns gray.
                    switch (type)
                    {
                        case 31:
                            this._EliteBonusLM.SetKey("UI_SUPPLY_FIGHTER_STATUS_TEXT_00");
                            break;
                        case 32:
                            this._EliteBonusLM.SetKey("UI_SUPPLY_BOMBER_STATUS_TEXT_00");
                            break;
                    }
                }
                else
                {
                    // With a bonus set, the key comes from the linked status data and the bonus
                    // value is passed as the parameter, shown in the default color.
                    this._EliteBonusLM.SetKey(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetPlaneCustomStatusData(linkNum), 
                        Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomEliteBonusStatus(linkNum));
                    this._EliteBonusLM.SetColor(Color.white);
                }

                // The pivot is set after either branch so both layouts align the same way.
                this._EliteBonusLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// Owned items show Use or Used, plus elite bonus controls when the type is 30 or
            /// above. Unowned items show both purchase options and a discount badge when the order
            /// price is reduced.
            /// </summary>
            public void SetButton(PlaneCustom_Data data, int type) {
                bool getCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetByIndex(data._Index);

                if (getCheck)
                {
                    NGUITools.SetActive(this._DiscountG, false, false);
                    // Types below 30 have no elite bonus controls to update.
                    if (type < 30)
                    {

                    }
                    else {
                        // Exactly one of Lock and Unlock is shown, reflecting the current lock
                        // state.
                        bool lockCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsEliteBonusLockBySlotNum(this._SlotNum);
                        this._EliteBonusLockB.SetActiveGameObject(lockCheck);
                        this._EliteBonusUnLockB.SetActiveGameObject(!lockCheck);
                        // Changing the bonus costs a fixed 350 orders. The button is enabled only
                        // when the bonus is unlocked and 350 can be paid, and the label always
                        // shows 350.
                        this._EliteBonusChangeB.SetPossibleButton(!lockCheck && Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(350));
                        this._EliteBonusChangeB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(350));
                        this._EliteBonusChangeG.SetActive(true);
                    }

                    // Stays false for any type other than 11, 21, 31 or 32, so such items always
                    // show Use.
                    bool usedCheck = false;
                    switch (type)
                    {
                        case 11:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBulletCustomIndex == data._Index;
                            break;
                        case 21:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedContrailCustomIndex == data._Index;
                            break;
                        case 31:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex == data._Index;
                            break;
                        case 32:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex == data._Index;
                            break;
                    }
                    // An owned item needs no price buttons.
                    this._OrderG.SetActive(false);
                    this._QuestPointG.SetActive(false);
                    this._UseB.SetActiveGameObject(!usedCheck);
                    this._UsedB.SetActiveGameObject(usedCheck);
                }
                else
                {
                    // OrderDiscount returns the price after any current discount; it is used for
                    // both the check and the label.
                    int priceDiscount = data.OrderDiscount();
                    // The badge is shown only when the discounted price differs from
                    // _DefaultOrders. With no discount the prices match and the badge stays
                    // hidden.
                    NGUITools.SetActive(this._DiscountG, priceDiscount != data._DefaultOrders, false);
                    // The badge text comes from the NTP discount value. For example, a discount of
                    // 30 gives "-30%".
                    StringBuilder discountText = new StringBuilder("-");
                    discountText.Append(NTP_Manager._NTP_Manager.SupplyExteriorOrderDiscount().ToString());
                    discountText.Append("%");
                    this._DiscountL.text = discountText.ToString();

                    // Types of 30 or above hide all elite bonus controls until the item is owned.
                    if (type < 30)
                    {

                    }
                    else {
                        this._EliteBonusLockB.SetActiveGameObject(false);
                        this._EliteBonusUnLockB.SetActiveGameObject(false);
                        this._EliteBonusChangeG.SetActive(false);
                    }

                    this._OrderG.SetActive(true);
                    this._OrderB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(priceDiscount));
                    this._OrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(priceDiscount));
                    this._QuestPointG.SetActive(true);
                    // The quest point price uses _DefaultPrice with no discount, while the order
                    // price above is discounted.
                    this._QuestPointB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.PurchaseCheck(data._DefaultPrice));
                    this._QuestPointB.TextChange("UI_COMMON_BTN_TEXT_04", Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.ConvertTextNormal(data._DefaultPrice));
                    this._UseB.SetActiveGameObject(false);
                    this._UsedB.SetActiveGameObject(false);
                }
            }

            /// <summary>
            /// Matches the pressed button against this row and performs its action on the custom
            /// container. It returns true for any of the row's buttons, so callers also use it to
            /// find the row.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._PreviewB == button)
                {
                    return true;
                }

                // Lock and Unlock share one toggle, because only one of them is visible at a time.
                if (this._EliteBonusLockB == button || this._EliteBonusUnLockB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.ChangeEliteBonusLock(this._SlotNum);
                    return true;
                }

                if (this._OrderB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomByOrder(this._SlotNum);
                   return true;
                }

                if (this._QuestPointB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomByQuestPoint(this._SlotNum);
                    return true;
                }

                if (this._EliteBonusChangeB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.ChangeEliteBonusByOrder(this._SlotNum);
                    return true;
                }

                if (this._UseB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UseCustom(this._SlotNum);
                    return true;
                }

                if (this._UsedB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UnuseCustom(this._SlotNum);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Exterior item preview: a still image for types above 30, or a camera effect with a
        /// shared image for the others, plus arrows and the same buy and Use/Used buttons as a row.
        /// </summary>
        public struct Preview {
            public Transform _RootT;
            public int _SlotNum;
            public PreviewCamera_Method _PreviewCamera_Method;
            public UITexture _ImageT;
            public UI_CustomButton _LeftB;
            public UI_CustomButton _RightB;
            
            public Localization_Method _NameLM;
            public Localization_Method _DescriptionLM;
            
            public GameObject _OrderG;
            public UI_CustomButton _OrderB;
            public GameObject _QuestPointG;
            public UI_CustomButton _QuestPointB;
            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;

            public void SetUI(Transform rootT) {
                this._RootT = rootT;
                this._SlotNum = 0;

                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        case "PreviewCamRoot":
                            this._PreviewCamera_Method = this._RootT.GetChild(i).GetComponent<PreviewCamera_Method>();
                            break;
                        case "Image":
                            this._ImageT = this._RootT.GetChild(i).GetComponent<UITexture>();
                            break;
                        case "Left":
                            this._LeftB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Right":
                            this._RightB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "UnlockOrderPrice":
                            this._OrderG = this._RootT.GetChild(i).gameObject;
                            this._OrderB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "UnlockQuestPointPrice":
                            this._QuestPointG = this._RootT.GetChild(i).gameObject;
                            this._QuestPointB = this._RootT.GetChild(i).GetChild(0).GetComponent<UI_CustomButton>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Stores the slot first, because CheckButton uses it to identify the item, then
            /// chooses how to show the item by its type.
            /// </summary>
            public void Refresh(int slotNum, bool leftEnd, bool rightEnd) {
                this._SlotNum = slotNum;
                PlaneCustom_Data data = Load_Manager._Load_Manager._SOPlaneCustom_Data.l_Data[this._SlotNum];
                int type = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomTypeByIndex(data._Index);

                // Types above 30 use their own preview image. Type 30 and below take the camera
                // path.
                if (type > 30)
                {
                    this._ImageT.mainTexture = Load_Manager._Load_Manager.SelectCustomImage(data._PreviewResourceIndex);
                }
                else {
                    // Type 11 gets a weapon effect and every other type a trail effect, each using
                    // the first entry of l_ResourceIndex.
                    if (type == 11)
                    {
                        this._PreviewCamera_Method.SetWeaponEff(data.l_ResourceIndex[0]);
                    }
                    else
                    {
                        this._PreviewCamera_Method.SetTrailEff(data.l_ResourceIndex[0]);
                    }

                    // Camera previews share one fixed texture name, "CustomPreview".
                    this._ImageT.mainTexture = Load_Manager._Load_Manager.SelectCustomImage("CustomPreview");
                }

                this.SetHandle(leftEnd, rightEnd);
                this.SetName(data._NameIndex);
                this.SetDescription(data._DescriptionIndex);
                this.SetButton(data, type);
            }

            public void SetHandle(bool leftEnd, bool rightEnd) {
                this._LeftB.SetActiveGameObject(!leftEnd);
                this._RightB.SetActiveGameObject(!rightEnd);
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// Same purchase and Use/Used rules as FormSlotUI.SetButton, without the discount badge
            /// or elite bonus controls.
            /// </summary>
            public void SetButton(PlaneCustom_Data data, int type) {
                bool getCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetByIndex(data._Index);

                if (getCheck)
                {
                    bool usedCheck = false;
                    switch (type)
                    {
                        case 11:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBulletCustomIndex == data._Index;
                            break;
                        case 21:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedContrailCustomIndex == data._Index;
                            break;
                        case 31:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedFighterCustomIndex == data._Index;
                            break;
                        case 32:
                            usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer._SelectedBomberCustomIndex == data._Index;
                            break;
                    }
                    this._OrderG.SetActive(false);
                    this._QuestPointG.SetActive(false);
                    NGUITools.SetActive(this._UseB.gameObject, !usedCheck, false);
                    NGUITools.SetActive(this._UsedB.gameObject, usedCheck, false);
                }
                else
                {
                    int priceDiscount = data.OrderDiscount();
                    this._OrderG.SetActive(true);
                    this._OrderB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._OrderMD.PurchaseCheck(priceDiscount));
                    this._OrderB.TextChange("UI_COMMON_BTN_TEXT_01", Load_Manager._Load_Manager._LocalGame_Data._OrderMD.ConvertTextNormal(priceDiscount));
                    this._QuestPointG.SetActive(true);
                    this._QuestPointB.SetPossibleButton(Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.PurchaseCheck(data._DefaultPrice));
                    this._QuestPointB.TextChange("UI_COMMON_BTN_TEXT_04", Load_Manager._Load_Manager._LocalGame_Data._QuestPointMD.ConvertTextNormal(data._DefaultPrice));
                    NGUITools.SetActive(this._UseB.gameObject, false, false);
                    NGUITools.SetActive(this._UsedB.gameObject, false, false);
                }
            }

            /// <summary>
            /// Performs the matching action for the previewed slot and returns true.
            /// Form.CheckButton then redraws the preview with the same slot.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._OrderB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomByOrder(this._SlotNum);
                    return true;
                }

                if (this._QuestPointB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.GetCustomByQuestPoint(this._SlotNum);
                    return true;
                }

                if (this._UseB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UseCustom(this._SlotNum);
                    return true;
                }

                if (this._UsedB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UnuseCustom(this._SlotNum);
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Root of the enemy exterior panel, with three EnemyForm sub-panels picked by tab.
    /// </summary>
    public struct EnemyExterior {
        public Transform _RootT;
        
        /// <summary>
        /// Index of the last tab seen active, or -1 before the first scan. The handlers below index
        /// a_CategoryB with it, so they need one scan first.
        /// </summary>
        public int _LastCategoryNum;
        public UI_CustomButton[] a_CategoryB;
        public EnemyForm _Zeppelin;
        public EnemyForm _FighterSquadron;
        public EnemyForm _BomberSquadron;

        /// <summary>
        /// Wires tabs and sub-panels the same way as the other categories.
        /// </summary>
        public void SetUI(Transform rootT) {
            this._RootT = rootT;
            this._LastCategoryNum = -1;

            for (int i = 0; i < this._RootT.childCount; i++) {
                switch (this._RootT.GetChild(i).name) {
                    case "ScrollFrame_H":
                        this.SetCategoryButton(this._RootT.GetChild(i));
                        break;
                    case "InfoFrame":
                        this.SetCategory(this._RootT.GetChild(i));
                        break;
                }
            }
        }

        /// <summary>
        /// Indices are fixed: 0 = Zeppelin, 1 = FighterSquadron, 2 = BomberSquadron. The container
        /// needs at least three children with these names.
        /// </summary>
        public void SetCategoryButton(Transform rootT) {
            rootT = rootT.GetChild(0).GetChild(0).GetChild(0);
            this.a_CategoryB = new UI_CustomButton[rootT.childCount];

            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "Zeppelin":
                        this.a_CategoryB[0] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "FighterSquadron":
                        this.a_CategoryB[1] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                    case "BomberSquadron":
                        this.a_CategoryB[2] = rootT.GetChild(i).GetComponent<UI_CustomButton>();
                        break;
                }
            }
        }

        /// <summary>
        /// Each sub-panel gets a fixed item type. CategorySlotUI keeps only entries whose _Index /
        /// 1000 equals it, so 1, 3 and 2 select the Zeppelin, fighter and bomber entries.
        /// </summary>
        public void SetCategory(Transform rootT) {
            for (int i = 0; i < rootT.childCount; i++) {
                switch (rootT.GetChild(i).name) {
                    case "Zeppelin":
                        this._Zeppelin = new EnemyForm();
                        // Item type 1: entries with _Index from 1000 to 1999 fall into this panel.
                        this._Zeppelin.SetUI(rootT.GetChild(i), 1);
                        break;
                    case "FighterSquadron":
                        this._FighterSquadron = new EnemyForm();
                        this._FighterSquadron.SetUI(rootT.GetChild(i), 3);
                        break;
                    case "BomberSquadron":
                        this._BomberSquadron = new EnemyForm();
                        this._BomberSquadron.SetUI(rootT.GetChild(i), 2);
                        break;
                }
            }
        }

        /// <summary>
        /// Resets every sub-panel to its category list and redraws it.
        /// </summary>
        public void Refresh() {
            this._Zeppelin.ResetRefresh();
            this._Zeppelin.Refresh();
            this._FighterSquadron.ResetRefresh();
            this._FighterSquadron.Refresh();
            this._BomberSquadron.ResetRefresh();
            this._BomberSquadron.Refresh();
        }

        /// <summary>
        /// Records the active tab on every call and then redraws that tab's panel each time, even
        /// when nothing has changed.
        /// </summary>
        public void SetScroll() {
            for (int i = 0; i < this.a_CategoryB.Length; i++) {
                if (this.a_CategoryB[i].ActiveCheck())
                {
                    if (this._LastCategoryNum != i)
                    {
                        this._LastCategoryNum = i;
                    }
                }
            }

            // Guards the first calls, before any tab has reported active.
            if (this._LastCategoryNum > -1) {
                switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
                {
                    case "Zeppelin":
                        this._Zeppelin.Refresh();
                        break;
                    case "FighterSquadron":
                        this._FighterSquadron.Refresh();
                        break;
                    case "BomberSquadron":
                        this._BomberSquadron.Refresh();
                        break;
                }
            }
        }

        public void CheckButton(UI_CustomButton button) {
            
        }

        /// <summary>
        /// Picks the sub-panel from the recorded tab; the preview handlers below pick it by which
        /// panel root is active instead.
        /// </summary>
        public void FilterChange() {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Zeppelin":
                    this._Zeppelin.FilterChange();
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.FilterChange();
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.FilterChange();
                    break;
            }
        }

        public void ReturnCategory() {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Zeppelin":
                    this._Zeppelin.ReturnCategory();
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.ReturnCategory();
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.ReturnCategory();
                    break;
            }
        }

        /// <summary>
        /// Opens a category in the open sub-panel.
        /// </summary>
        public void SelectCategory(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Zeppelin":
                    this._Zeppelin.SelectCategory(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.SelectCategory(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.SelectCategory(button);
                    break;
            }
        }

        /// <summary>
        /// Chooses by which sub-panel root is active, in the order Zeppelin, fighter, bomber; the
        /// first active one wins.
        /// </summary>
        public void SelectPreview(UI_CustomButton button) {
            if (this._Zeppelin._RootT.gameObject.activeSelf)
            {
                this._Zeppelin.SelectPreview(button);
            }
            else if (this._FighterSquadron._RootT.gameObject.activeSelf)
            {
                this._FighterSquadron.SelectPreview(button);
            }
            else if (this._BomberSquadron._RootT.gameObject.activeSelf)
            {
                this._BomberSquadron.SelectPreview(button);
            }
        }

        public void PreviousSlotPreview() {
            if (this._Zeppelin._RootT.gameObject.activeSelf)
            {
                this._Zeppelin.PreviousSlotPreview();
            }
            else if (this._FighterSquadron._RootT.gameObject.activeSelf)
            {
                this._FighterSquadron.PreviousSlotPreview();
            }
            else if (this._BomberSquadron._RootT.gameObject.activeSelf)
            {
                this._BomberSquadron.PreviousSlotPreview();
            }
        }

        public void NextPreview() {
            if (this._Zeppelin._RootT.gameObject.activeSelf)
            {
                this._Zeppelin.NextPreview();
            }
            else if (this._FighterSquadron._RootT.gameObject.activeSelf)
            {
                this._FighterSquadron.NextPreview();
            }
            else if (this._BomberSquadron._RootT.gameObject.activeSelf)
            {
                this._BomberSquadron.NextPreview();
            }
        }

        public void ReturnPreview() {
            if (this._Zeppelin._RootT.gameObject.activeSelf)
            {
                this._Zeppelin.ReturnPreview();
            }
            else if (this._FighterSquadron._RootT.gameObject.activeSelf)
            {
                this._FighterSquadron.ReturnPreview();
            }
            else if (this._BomberSquadron._RootT.gameObject.activeSelf)
            {
                this._BomberSquadron.ReturnPreview();
            }
        }

        /// <summary>
        /// Use and Unuse both go to CheckButton, which works out the action from the pressed
        /// button.
        /// </summary>
        public void UseExterior(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Zeppelin":
                    this._Zeppelin.CheckButton(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.CheckButton(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.CheckButton(button);
                    break;
            }
        }

        public void UnuseExterior(UI_CustomButton button) {
            switch (this.a_CategoryB[this._LastCategoryNum]._ThisT.name)
            {
                case "Zeppelin":
                    this._Zeppelin.CheckButton(button);
                    break;
                case "FighterSquadron":
                    this._FighterSquadron.CheckButton(button);
                    break;
                case "BomberSquadron":
                    this._BomberSquadron.CheckButton(button);
                    break;
            }
        }
    }

    /// <summary>
    /// One enemy exterior sub-panel: category rows for one item type, the entries of the open
    /// category with an owned-only filter, and a preview. The root slides between the three views.
    /// </summary>
    public struct EnemyForm {
        public Transform _RootT;

        public Vector3 _OriginPos;
        public Vector3 _InfoPos;
        public Vector3 _PreviewPos;

        public int _ItemType;
        /// <summary>
        /// List index of the open category in l_CategorySlot, or -1 while categories are shown. Row
        /// i holds category type i + 1.
        /// </summary>
        public int _LastSelectCategoryType;

        public UI_ScrollControl _CategorySlotScroll;
        public List<CategorySlotUI> l_CategorySlot;

        public bool _IsFilterOn;
        public UI_CustomButton _NoneFilterB;
        public UI_CustomButton _GetFilterB;

        public UI_ScrollControl _FormScroll;
        public List<FormSlotUI> l_FormSlot;

        public int _LastSelectedListNum;
        public Preview _Preview;

        /// <summary>
        /// Records the origin and builds the category rows for the given item type, then wires the
        /// filter, entry scroll and preview.
        /// </summary>
        public void SetUI(Transform rootT, int itemType) {
            this._RootT = rootT;
            this._OriginPos = this._RootT.position;
            // -1 starts the panel on its category list.
            this._LastSelectCategoryType = -1;

            for (int i = 0; i < this._RootT.childCount; i++)
            {
                switch (this._RootT.GetChild(i).name)
                {
                    case "Category":
                        // The category scroll is under "Category" > "ScrollFrame_V", and the entry
                        // scroll is under "Info" > "ScrollFrame_V".
                        this._CategorySlotScroll = this._RootT.GetChild(i).FindChild("ScrollFrame_V").GetChild(0).GetComponent<UI_ScrollControl>();
                        this._CategorySlotScroll.SetSetting();
                        this.l_CategorySlot = new List<CategorySlotUI>();
                        this.SetCategory(itemType);
                        break;
                    case "Info":
                        this._InfoPos = this._RootT.GetChild(i).transform.position;
                        this._IsFilterOn = false;
                        this._NoneFilterB = this._RootT.GetChild(i).FindChild("NoneFilter").GetComponent<UI_CustomButton>();
                        this._NoneFilterB.SetActiveGameObject(this._IsFilterOn);
                        this._GetFilterB = this._RootT.GetChild(i).FindChild("GetFilter").GetComponent<UI_CustomButton>();
                        this._GetFilterB.SetActiveGameObject(!this._IsFilterOn);
                        this._FormScroll = this._RootT.GetChild(i).FindChild("ScrollFrame_V").GetChild(0).GetComponent<UI_ScrollControl>();
                        this._FormScroll.SetSetting();
                        this.l_FormSlot = new List<FormSlotUI>();
                        break;
                    case "Preview":
                        this._LastSelectedListNum = -1;
                        this._Preview.SetUI(this._RootT.GetChild(i));
                        this._PreviewPos = this._Preview._RootT.position;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the category rows from scratch, one per category returned for this item type.
        /// </summary>
        public void SetCategory(int itemType) {
            this._CategorySlotScroll.ClearChildList();
            this.l_CategorySlot.Clear();
            // The loop limit calls SetEnemyPlaneCustomCategoryData on each pass, so every pass
            // works from the current result.
            for (int i = 0; i < Load_Manager._Load_Manager.SetEnemyPlaneCustomCategoryData(itemType).Count; i++)
            {
                CategorySlotUI slot = new CategorySlotUI();
                // Category types start at 1, so row i covers type i + 1; for example, three
                // categories give types 1, 2 and 3.
                slot.SetUI(this._CategorySlotScroll.AddChildList(), itemType, i + 1);
                slot.Refresh();
                this.l_CategorySlot.Add(slot);
            }
        }

        /// <summary>
        /// Returns to the category list with the filter off and no preview.
        /// </summary>
        public void ResetRefresh() {
            this._LastSelectCategoryType = -1;
            this._IsFilterOn = false;
            this._NoneFilterB.SetActiveGameObject(this._IsFilterOn);
            this._GetFilterB.SetActiveGameObject(!this._IsFilterOn);
            this._LastSelectedListNum = -1;
        }

        public void Refresh() {
            this.SetScroll();
        }

        /// <summary>
        /// Same three layouts as Camouflage.SetScroll: the category list at the origin, the entries
        /// shifted by the Info x, and the preview shifted by the Preview x.
        /// </summary>
        public void SetScroll() {
            if (this._LastSelectCategoryType < 0)
            {
                this._RootT.position = this._OriginPos;

                for (int i = 0; i < this.l_CategorySlot.Count; i++)
                {
                    this.l_CategorySlot[i].Refresh();
                }
            }
            else
            {
                if (this._LastSelectedListNum < 0)
                {
                    this._RootT.position = this._OriginPos + (Vector3.left * this._InfoPos.x);
                }
                else
                {
                    this._RootT.position = this._OriginPos + (Vector3.left * this._PreviewPos.x);
                }

                for (int i = 0; i < this.l_FormSlot.Count; i++)
                {
                    this.l_FormSlot[i].Refresh();
                }
            }
        }

        /// <summary>
        /// Rebuilds the entry rows of the open category. With the filter on, entries the player
        /// does not own are skipped.
        /// </summary>
        public void SetSlotUI() {
            this._FormScroll.ClearChildList();
            this.l_FormSlot.Clear();
            // Needs _LastSelectCategoryType to be a valid list index; SelectCategory sets it
            // before calling this.
            for (int i = 0; i < this.l_CategorySlot[this._LastSelectCategoryType].l_CategoryCustomNum.Count; i++) {
                int customNum = this.l_CategorySlot[this._LastSelectCategoryType].l_CategoryCustomNum[i];
                // Ownership is checked by the entry's _Index, while the row stores the list index
                // customNum.
                if (this._IsFilterOn && !Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetEnemyCustom(Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[customNum]._Index))
                {
                    continue;
                }

                FormSlotUI slot = new FormSlotUI();
                slot.SetUI(this._FormScroll.AddChildList(), customNum);
                slot.Refresh();
                this.l_FormSlot.Add(slot);
            }
        }

        /// <summary>
        /// Toggles the filter, swaps the filter buttons, rebuilds the rows and then redraws them.
        /// </summary>
        public void FilterChange() {
            this._IsFilterOn = !this._IsFilterOn;
            this._NoneFilterB.SetActiveGameObject(this._IsFilterOn);
            this._GetFilterB.SetActiveGameObject(!this._IsFilterOn);
            this.SetSlotUI();
            this.Refresh();
        }

        public void ReturnCategory() {
            this.ResetRefresh();
            this.Refresh();
        }

        /// <summary>
        /// Opens the first category whose view button matches; the redraw runs either way.
        /// </summary>
        public void SelectCategory(UI_CustomButton button) {
            for (int i = 0; i < this.l_CategorySlot.Count; i++)
            {
                if (this.l_CategorySlot[i].CheckButton(button))
                {
                    // Stores the list position, not the category type; position 0 holds type 1.
                    this._LastSelectCategoryType = i;
                    this.SetSlotUI();
                    break;
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// Enemy category rows have no purchase button, so this only finds a match and redraws.
        /// </summary>
        public void CategoryBuy(UI_CustomButton button) {
            for (int i = 0; i < this.l_CategorySlot.Count; i++) {
                if (this.l_CategorySlot[i].CheckButton(button))
                {
                    break;
                }
            }

            this.Refresh();
        }

        /// <summary>
        /// The preview is checked first, then the rows. A matching row has already changed the data
        /// through its CheckButton, and the panel is redrawn.
        /// </summary>
        public void CheckButton(UI_CustomButton button) {
            if (this._Preview.CheckButton(button))
            {
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            for (int i = 0; i < this.l_FormSlot.Count; i++) {
                if (this.l_FormSlot[i].CheckButton(button))
                {
                    this.Refresh();
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the list position of the row owning the button, or -1. Row CheckButton also
        /// performs Use and Unuse, so a search with those buttons acts as well.
        /// </summary>
        int SearchSlotNum(UI_CustomButton button) {
            int getNum = -1;

            for (int i = 0; i < this.l_FormSlot.Count; i++)
            {
                if (this.l_FormSlot[i].CheckButton(button))
                {
                    getNum = i;
                    break;
                }
            }

            return getNum;
        }

        bool IsSlotFirst() {
            return this._LastSelectedListNum == 0;
        }

        bool IsSlotEnd() {
            return this._LastSelectedListNum == this.l_FormSlot.Count - 1;
        }

        /// <summary>
        /// Opens the preview for the row owning the button, or returns early when no row matches.
        /// </summary>
        public void SelectPreview(UI_CustomButton button) {
            this._LastSelectedListNum = this.SearchSlotNum(button);
            if (this._LastSelectedListNum < 0)
            {
                return;
            }

            int slotNum = this.l_FormSlot[this._LastSelectedListNum]._SlotNum;
            this._Preview.Refresh(slotNum, this.IsSlotFirst(), this.IsSlotEnd());

            this.Refresh();
        }

        /// <summary>
        /// Steps back one entry; Left is hidden at position 0, which keeps the index valid.
        /// </summary>
        public void PreviousSlotPreview() {
            this._LastSelectedListNum--;
            this._Preview.Refresh(this.l_FormSlot[this._LastSelectedListNum]._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
        }

        public void NextPreview() {
            this._LastSelectedListNum++;
            this._Preview.Refresh(this.l_FormSlot[this._LastSelectedListNum]._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
        }

        public void ReturnPreview() {
            this._LastSelectedListNum = -1;
            this.Refresh();
        }

        /// <summary>
        /// Uses the decal calls of the game data with enemy list indices, following the same
        /// preview and row paths as Camouflage.UseExterior.
        /// </summary>
        public void UseExterior(UI_CustomButton button) {
            int slot = this.SearchSlotNum(button);
            if (slot < 0)
            {
                Load_Manager._Load_Manager._LocalGame_Data.UseCamoflage(this._Preview._SlotNum);
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            slot = this.l_FormSlot[slot]._SlotNum;
            Load_Manager._Load_Manager._LocalGame_Data.UseCamoflage(slot);
            this.Refresh();
        }

        /// <summary>
        /// Same two paths as UseExterior, calling UnuseCamoflage.
        /// </summary>
        public void UnuseExterior(UI_CustomButton button) {
            int slot = this.SearchSlotNum(button);
            if (slot < 0)
            {
                Load_Manager._Load_Manager._LocalGame_Data.UnuseCamoflage(this._Preview._SlotNum);
                this._Preview.Refresh(this._Preview._SlotNum, this.IsSlotFirst(), this.IsSlotEnd());
                return;
            }

            slot = this.l_FormSlot[slot]._SlotNum;
            Load_Manager._Load_Manager._LocalGame_Data.UnuseCamoflage(slot);
            this.Refresh();
        }

        /// <summary>
        /// One enemy category row: flag, name, owned count, description and a view button.
        /// </summary>
        public struct CategorySlotUI {
            public Transform _RootT;
            public int _ItemType;
            public int _CategoryType;
            public List<int> l_CategoryCustomNum;

            public UISprite _FlagS;
            public Localization_Method _NameLM;
            public UILabel _CountL;
            public Localization_Method _DescriptionLM;

            public UI_CustomButton _ViewCategoryB;

            /// <summary>
            /// Collects the entries that match both this item type and this category type, then
            /// wires components by name.
            /// </summary>
            public void SetUI(Transform rootT, int itemType, int categoryType) {
                this._RootT = rootT;
                this._ItemType = itemType;
                this._CategoryType = categoryType;
                this.l_CategoryCustomNum = new List<int>();
                for (int i = 0; i < Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data.Count; i++)
                {
                    // Integer division picks the thousands part; for example, _Index 3012 gives 3
                    // and matches only item type 3.
                    if (Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[i]._Index / 1000 != itemType)
                    {
                        continue;
                    }

                    // Within the item type, only entries with this category type are kept.
                    if (Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[i]._CategoryType != this._CategoryType)
                    {
                        continue;
                    }

                    this.l_CategoryCustomNum.Add(i);
                }

                for (int i = 0; i < this._RootT.childCount; i++)
                {
                    switch (this._RootT.GetChild(i).name)
                    {
                        case "Flag":
                            this._FlagS = this._RootT.GetChild(i).GetComponent<UISprite>();
                            break;
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Count":
                            this._CountL = this._RootT.GetChild(i).GetComponent<UILabel>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "ViewCategory":
                            this._ViewCategoryB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Counts the owned entries of this category and redraws the row from the category
            /// data.
            /// </summary>
            public void Refresh() {
                // Looks up the category record by item type and category type together.
                EnemyPlaneCustomCategory_Data data = Load_Manager._Load_Manager.SetEnemyPlaneCustomCategoryData(this._ItemType, this._CategoryType);

                int getCount = 0;
                for (int i = 0; i < this.l_CategoryCustomNum.Count; i++) {
                    if (Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetEnemyCustom(Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[this.l_CategoryCustomNum[i]]._Index))
                    {
                        getCount++;
                    }
                }

                this.SetFlag(data._NationResourceIndex);
                this.SetName(data._NameIndex);
                this.SetCount(getCount);
                this.SetDescription(data._DescriptionIndex);
                this.SetButton();
            }

            public void SetFlag(string nation) {
                this._FlagS.spriteName = nation;
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            /// <summary>
            /// Builds "(owned/total)"; for example, 1 of 4 gives "(1/4)".
            /// </summary>
            public void SetCount(int getCount) {
                StringBuilder message = new StringBuilder();
                message.Append("(");
                message.Append(getCount.ToString());
                message.Append("/");
                message.Append(this.l_CategoryCustomNum.Count.ToString());
                message.Append(")");
                this._CountL.text = message.ToString();
            }

            public void SetDescription(string description) {
                this._DescriptionLM.SetKey(description);
                this._DescriptionLM._TextL.pivot = UIWidget.Pivot.TopLeft;
            }

            /// <summary>
            /// The view button is enabled only when the category has at least one entry.
            /// </summary>
            public void SetButton() {
                this._ViewCategoryB.SetPossibleButton(this.l_CategoryCustomNum.Count > 0);
            }

            /// <summary>
            /// Only the view button counts; this row has no purchase action.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._ViewCategoryB == button)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// One enemy entry row: its name colored by state, a "not owned" label, a preview button
        /// and Use/Used.
        /// </summary>
        public struct FormSlotUI {
            public Transform _RootT;
            public int _SlotNum;

            public Localization_Method _NameLM;
            public Localization_Method _IsGetLM;
            public UI_CustomButton _PreviewB;
            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;

            public void SetUI(Transform rootT, int slotNum) {
                this._RootT = rootT;
                this._SlotNum = slotNum;

                for (int i = 0; i < this._RootT.childCount; i++)
                {
                    switch (this._RootT.GetChild(i).name)
                    {
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "IsGet":
                            this._IsGetLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Preview":
                            this._PreviewB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Reads ownership and use by the entry's _Index and passes both flags to each part of
            /// the row.
            /// </summary>
            public void Refresh() {
                EnemyPlaneCustom_Data data = Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[this._SlotNum];

                bool getCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetEnemyCustom(data._Index);
                bool usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsUsedEnemyCustom(data._Index);
                this.SetName(data._NameIndex, getCheck, usedCheck);
                this.SetIsGet(getCheck);
                this.SetButton(getCheck, usedCheck);
            }

            /// <summary>
            /// The name color has three states: owned and in use, owned and not in use, and not
            /// owned; each uses a fixed color.
            /// </summary>
            public void SetName(string name, bool isGet, bool isUsedCheck) {
                this._NameLM.SetKey(name);

                Color color = new Color();
                if (isGet)
                {
                    if (isUsedCheck)
                    {
                        color = new Color(1, 0.34901962f, 0.34901962f);
                    }
                    else {
                        color = new Color(0.9137255f, 0.91764706f, 0.9254902f);
                    }
                }
                else
                {
                    color = new Color(0.5568628f, 0.5568628f, 0.5568628f);
                }

                this._NameLM.SetColor(color);
            }

            /// <summary>
            /// Owned entries hide the label; otherwise it is shown with the not-owned key and
            /// color.
            /// </summary>
            public void SetIsGet(bool isGet) {
                if (isGet)
                {
                    NGUITools.SetActive(this._IsGetLM.gameObject, false, false);
                }
                else {
                    NGUITools.SetActive(this._IsGetLM.gameObject, true, false);
                    this._IsGetLM.SetKey(isGet ? "UI_HISTORICAL_COMMON_INFO_TEXT_02" : "UI_HISTORICAL_COMMON_INFO_TEXT_03");
                    this._IsGetLM.SetColor(isGet ? new Color(0.9137255f, 0.91764706f, 0.9254902f) : new Color(0.5568628f, 0.5568628f, 0.5568628f));
                    this._IsGetLM._TextL.pivot = UIWidget.Pivot.TopLeft;
                }
            }

            /// <summary>
            /// Owned and in use: Use hidden, Used enabled. Owned and not in use: Use enabled, Used
            /// hidden. Not owned: Use disabled and Used hidden.
            /// </summary>
            public void SetButton(bool isGet, bool isUsedCheck) {
                if (isGet)
                {
                    if (isUsedCheck)
                    {
                        this._UseB.SetActiveGameObject(false);
                        this._UsedB.SetPossibleButton(true);
                    }
                    else {
                        this._UseB.SetPossibleButton(true);
                        this._UsedB.SetActiveGameObject(false);
                    }
                }
                else {
                    this._UseB.SetPossibleButton(false);
                    this._UsedB.SetActiveGameObject(false);
                }
            }

            /// <summary>
            /// Use and Used pass the row's list index to the container; the preview button only
            /// identifies the row.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._PreviewB == button)
                {
                    return true;
                }

                if (this._UseB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UseEnemyCustom(this._SlotNum);
                    return true;
                }

                if (this._UsedB == button) {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UnuseEnemyCustom(this._SlotNum);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Enemy entry preview: image, arrows, name, ownership text and description, and Use/Used.
        /// </summary>
        public struct Preview {
            public Transform _RootT;
            public int _SlotNum;

            public UITexture _ImageT;
            public UI_CustomButton _LeftB;
            public UI_CustomButton _RightB;
            
            public Localization_Method _NameLM;
            public Localization_Method _IsGetLM;
            public Localization_Method _DescriptionLM;
            
            public UI_CustomButton _UseB;
            public UI_CustomButton _UsedB;

            public void SetUI(Transform rootT) {
                this._RootT = rootT;
                this._SlotNum = 0;
                for (int i = 0; i < this._RootT.childCount; i++) {
                    switch (this._RootT.GetChild(i).name) {
                        case "Image":
                            this._ImageT = this._RootT.GetChild(i).GetComponent<UITexture>();
                            break;
                        case "Left":
                            this._LeftB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Right":
                            this._RightB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Name":
                            this._NameLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "IsGet":
                            this._IsGetLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Description":
                            this._DescriptionLM = this._RootT.GetChild(i).GetComponent<Localization_Method>();
                            break;
                        case "Use":
                            this._UseB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                        case "Used":
                            this._UsedB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                            break;
                    }
                }
            }

            /// <summary>
            /// Stores the slot first, because CheckButton passes it to the container, then redraws
            /// the image and texts from the entry data.
            /// </summary>
            public void Refresh(int slotNum, bool leftEnd, bool rightEnd) {
                this._SlotNum = slotNum;
                EnemyPlaneCustom_Data data = Load_Manager._Load_Manager._SOEnemyPlaneCustom_Data.l_Data[this._SlotNum];
                // The image comes from the entry's preview resource; there is no camera path for
                // enemy entries.
                this._ImageT.mainTexture = Load_Manager._Load_Manager.SelectEnemyCustomImage(data._PreviewResourceIndex);
                this.SetHandle(leftEnd, rightEnd);
                this.SetName(data._NameIndex);
                this.SetIsGet(Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetEnemyCustom(data._Index));
                this.SetButton(data);
            }

            public void SetHandle(bool leftEnd, bool rightEnd) {
                this._LeftB.SetActiveGameObject(!leftEnd);
                this._RightB.SetActiveGameObject(!rightEnd);
            }

            public void SetName(string name) {
                this._NameLM.SetKey(name);
            }

            /// <summary>
            /// Both the ownership label and the description switch keys and colors by ownership.
            /// </summary>
            public void SetIsGet(bool isGet) {
                this._IsGetLM.SetKey(isGet ? "UI_HISTORICAL_COMMON_INFO_TEXT_02" : "UI_HISTORICAL_COMMON_INFO_TEXT_03");
                this._IsGetLM.SetColor(isGet ? new Color(0.9137255f, 0.91764706f, 0.9254902f) : new Color(0.5568628f, 0.5568628f, 0.5568628f));

                this._DescriptionLM.SetKey(isGet ? "UI_HISTORICAL_COMMON_INFO_TEXT_04" : "UI_HISTORICAL_COMMON_INFO_TEXT_01");
                this._DescriptionLM.SetColor(isGet ? new Color(0.9137255f, 0.91764706f, 0.9254902f) : new Color(1, 0.34901962f, 0.34901962f));
            }

            /// <summary>
            /// Same three button states as FormSlotUI.SetButton, read again from the container.
            /// </summary>
            public void SetButton(EnemyPlaneCustom_Data data) {
                bool getCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsGetEnemyCustom(data._Index);

                if (getCheck)
                {
                    bool usedCheck = Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.IsUsedEnemyCustom(data._Index);
                    if (usedCheck)
                    {
                        this._UseB.SetActiveGameObject(false);
                        this._UsedB.SetPossibleButton(true);
                    }
                    else {
                        this._UseB.SetPossibleButton(true);
                        this._UsedB.SetActiveGameObject(false);
                    }
                }
                else {
                    this._UseB.SetPossibleButton(false);
                    this._UsedB.SetActiveGameObject(false);
                }
            }

            /// <summary>
            /// Passes the previewed list index to the container; EnemyForm then redraws the
            /// preview.
            /// </summary>
            public bool CheckButton(UI_CustomButton button) {
                if (this._UseB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UseEnemyCustom(this._SlotNum);
                    return true;
                }

                if (this._UsedB == button)
                {
                    Load_Manager._Load_Manager._LocalGame_Data._CustomContainer.UnuseEnemyCustom(this._SlotNum);
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Holds the open top-level category. SetFrame maps the "Collection" button name to
    /// EnemyExterior.
    /// </summary>
    public enum CategoryName {
        ForwardSupply,
        Exterior,
        EnemyExterior,
    }
}
