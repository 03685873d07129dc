/*
 * Tests of the hangar (Storage) and shop (Supply) screens, run against a scene hierarchy built by
 * hand in a compact path-and-mark notation. Scene makes the UI root with UI_Manager and the audio
 * managers; StorageFrame and SupplyFrame then add each screen's buttons, labels and scroll lists
 * under the category frame, with every button naming its UI_Manager method. Press imitates a wired
 * click: the button activates, UI_Manager.StartMethod queues the named method, and Frame steps the
 * engine and calls the private StorageUI and SupplyUI passes by reflection. Tests give the game
 * exact amounts of budget, Orders or quest points, so the spent amounts can be checked as a
 * remainder, and they read the rows the scroll lists made from their templates.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static MenuScreen;

// The hangar (Storage) and shop (Supply) screens: each button pressed as its prefab wires it, through UI_Manager's method.
public class StorageAndSupplyScreenTests
{
    /// <summary>
    /// Upgrading slot 0 to its next tier, and then through every remaining tier, must cost exactly
    /// the listed upgrade costs and must replace the row's upgrade button with TierEnd at the last
    /// tier.
    /// </summary>
    [Fact]
    public void StorageTierUpgrade_PutsTheNextTiersPlaneInTheSlotForItsBudget_AndIsRefusedWithoutIt()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform fighter = StorageFrame(ui).Find("InfoFrame/Fighter");
            Slot_Data slot = g.Game.a_FighterSlot[0];
            PlaneTier_Data next = slot._NextTier_Data[0];
            // The budget given is exactly the upgrade cost, so a successful upgrade must leave it
            // at "0" and the button must be disabled afterwards.
            g.Game._BudgetMD.Plus(next._TierUpgradeCost);
            Press(ui, ui.transform.Find("MainFrame/Storage"));
            Transform row = Row(fighter, "InfoFrame/Plane/ScrollFrame_V", 0);
            Assert.True(Enabled(Find(row, "TierUpgrade")));
            // The cost label uses the budget's own ConvertText format, so the check compares it
            // with that same formatting.
            Assert.Equal(g.Game._BudgetMD.ConvertText(next._TierUpgradeCost), Shown(row, "TierUpgrade/Cost"));

            Press(ui, row.Find("TierUpgrade"));
            Assert.Equal(next._Tier, slot._CurrentTier_Data._Tier);
            Assert.Equal(next._PlaneIndex, slot._Plane_Data._Index);
            Assert.Equal("0", g.Game._BudgetMD.ConvertTextNormal());
            Assert.Equal(next._Tier, g.Game._FighterBestTier);
            Assert.Equal(next._Tier.ToString(), Shown(row, "Tier/L"));
            Assert.Equal(Localization_Method.GetText(slot._Plane_Data._NameIndex), Shown(row, "Name"));
            Assert.False(Enabled(Find(row, "TierUpgrade")));

            // up the line to its last tier, where the button gives way to TierEnd
            PlaneTier_Data[] rest = g.Load.UF_SOPlaneTier_Data.l_Data.Select(t => t.l_SortByTier[0]).Skip(next._Tier).ToArray();
            // The budget again covers exactly the summed costs, so reaching the last tier must
            // spend all of it.
            g.Game._BudgetMD.Plus(rest.Sum(t => t._TierUpgradeCost));
            foreach (PlaneTier_Data tier in rest)
                Press(ui, row.Find("TierUpgrade"));
            Assert.Equal(rest.Last()._PlaneIndex, slot._Plane_Data._Index);
            Assert.Equal("0", g.Game._BudgetMD.ConvertTextNormal());
            Assert.False(row.Find("TierUpgrade").gameObject.activeSelf);
            Assert.True(row.Find("TierEnd").gameObject.activeSelf);
        }
    }

    /// <summary>
    /// A weapon level-up on slot 0's weapon costs ItemLevelCost, raises the level to 1, clears the
    /// plane row's New marker, and shows the next level's cost.
    /// </summary>
    [Fact]
    public void StorageItemUpgrade_RaisesThePartALevelForItsBudget_AndShowsTheNextCost()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform fighter = StorageFrame(ui).Find("InfoFrame/Fighter");
            // The part index is the weapon number slot 0 carries; the same index is used for
            // l_ItemContainer and ItemLevelCost.
            int part = g.Game.a_FighterSlot[0]._WeaponNum;
            int cost = g.Game.ItemLevelCost(part);
            // One unit more than the cost is given, so a single upgrade leaves the budget at
            // exactly "1".
            g.Game._BudgetMD.Plus(cost + 1);
            Press(ui, ui.transform.Find("MainFrame/Storage"));
            // Tab presses pass the InfoFrame so the Weapon page is shown before its list is read.
            Press(ui, fighter.Find("ScrollFrame_H/View/Grid/Tabs/Weapon"), fighter.Find("InfoFrame"));
            Transform row = Row(fighter, "InfoFrame/Weapon/ScrollFrame_V", 0), plane = Row(fighter, "InfoFrame/Plane/ScrollFrame_V", 0);
            // The New marker on the plane row starts on before any upgrade and is checked again
            // after it.
            Assert.True(plane.Find("Weapon/New").gameObject.activeSelf);

            Press(ui, row.Find("Upgrade"));
            Assert.Equal(1, g.Game.l_ItemContainer[part]._PlaneItem_DataLevel);
            Assert.Equal("1", g.Game._BudgetMD.ConvertTextNormal());
            Assert.Equal("Lv1", Shown(row, "Level/L"));
            Assert.Equal(g.Game._BudgetMD.ConvertText(g.Game.ItemLevelCost(part)), Shown(row, "Upgrade/Cost"));
            // With 1 left, the button for the next level is disabled.
            Assert.False(Enabled(Find(row, "Upgrade")));
            Assert.False(plane.Find("Weapon/New").gameObject.activeSelf);
        }
    }

    // A slot still locked shows the stage that unlocks it; loaded at that stage, the slot holds a tier 1 plane.
    [Fact]
    public void StorageNewPlane_ALockedSlotShowsItsStage_AndHoldsAPlaneOnceTheGameIsLoadedAtIt()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform storage = StorageFrame(ui);
            Press(ui, ui.transform.Find("MainFrame/Storage"));
            // Rows are taken by position, so indexes 3 and 4 are the fourth and fifth fighter
            // slots.
            Transform fourth = Row(storage, "InfoFrame/Fighter/InfoFrame/Plane/ScrollFrame_V", 3);
            Transform fifth = Row(storage, "InfoFrame/Fighter/InfoFrame/Plane/ScrollFrame_V", 4);
            Assert.True(fourth.Find("NewPlane").gameObject.activeSelf);
            Assert.False(fourth.Find("Icon").gameObject.activeSelf);
            // The locked slot's cost label holds the stage that unlocks it: 10 for the fourth slot
            // and 20 for the fifth.
            Assert.Equal("10", Shown(fourth, "NewPlane/Cost"));

            g.Game._StageNum = 10;
            // The stage is set, saved, then loaded again, so the slot is unlocked by the load path
            // rather than by this assignment alone.
            g.Load.EmergencySave();
            g.Load.LoadEmergencyData();
            // Pressing the Fighter side again makes the screen rebuild its rows from the reloaded
            // slots.
            Press(ui, storage.Find("ButtonFrame/Fighter"));
            Slot_Data slot = g.Game.a_FighterSlot[3];
            Assert.Equal(1, slot._CurrentTier_Data._Tier);
            Assert.False(fourth.Find("NewPlane").gameObject.activeSelf);
            Assert.Equal("1", Shown(fourth, "Tier/L"));
            Assert.Equal(Localization_Method.GetText(slot._Plane_Data._NameIndex), Shown(fourth, "Name"));
            // At stage 10 only the fourth slot opens; the fifth still waits for stage 20.
            Assert.True(fifth.Find("NewPlane").gameObject.activeSelf);
            Assert.Equal("20", Shown(fifth, "NewPlane/Cost"));
        }
    }

    // The tier browser opens on the slot's tier, pages through the tiers (those above the best tier reached locked) and closes.
    [Fact]
    public void StoragePlaneInfo_PagesThroughTheTiers_LockingThoseNotReached()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform plane = StorageFrame(ui).Find("InfoFrame/Fighter/InfoFrame/Plane");
            Transform info = plane.Find("Info");
            // The total in "n / total" is the number of plane data entries.
            int tiers = g.Load.UF_SOPlane_Data.l_Data.Count;
            Press(ui, ui.transform.Find("MainFrame/Storage"));
            Assert.False(info.gameObject.activeSelf);

            Press(ui, Row(plane, "ScrollFrame_V", 0).Find("PlaneInfomation"));
            Assert.True(info.gameObject.activeSelf);
            // The browser opens on the slot's own tier 1, so Previous is hidden and the plane is
            // shown unlocked.
            Assert.Equal("1 / " + tiers, Shown(info, "TierCount"));
            Assert.False(info.Find("Previous").gameObject.activeSelf);
            Assert.True(info.Find("Icon").gameObject.activeSelf);
            Assert.False(info.Find("Lock").gameObject.activeSelf);

            Press(ui, info.Find("Next"));
            Assert.Equal("2 / " + tiers, Shown(info, "TierCount"));
            Assert.Equal(Localization_Method.GetText(g.Load.SetPlaneData(1, g.Load.SetPlaneTierData(1, 2)[0]._PlaneIndex)._NameIndex), Shown(info, "Name"));
            Assert.True(info.Find("Previous").gameObject.activeSelf);
            // Tier 2 is above the best tier reached, so its icon gives way to the lock.
            Assert.False(info.Find("Icon").gameObject.activeSelf);
            Assert.True(info.Find("Lock").gameObject.activeSelf);

            Press(ui, info.Find("Previous"));
            Assert.Equal("1 / " + tiers, Shown(info, "TierCount"));
            Press(ui, info.Find("Back"));
            Assert.False(info.gameObject.activeSelf);
        }
    }

    // Billing answers unpaid unless the test pays the purchase: the Orders come only then, and are saved.
    [Fact]
    public void SupplyOrderPack_GivesNothingUnpaid_AndItsOrdersOncePaid()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform order = SupplyFrame(ui).Find("InfoFrame/ForwardSupply/InfoFrame/OrderSupply");
            // The check popup is shared by all order cells; it opens on a purchase tap and closes
            // on Confirm.
            Transform popup = order.Find("CheckPopup");
            AndroidInAppPurchaseManager billing = AndroidInAppPurchaseManager.Client;
            Press(ui, ui.transform.Find("MainFrame/Supply"));
            Press(ui, order.Find("OrderInfo/OrderCell03/PurchaseButton"));
            Assert.True(popup.gameObject.activeSelf);
            Assert.Equal(Localization_Method.GetText("UI_SUPPLY_ORDER_DESCRIPTION_TEXT_07"), Shown(popup, "Description01"));

            Press(ui, popup.Find("Confirm"));
            // Confirm sends a billing request for the third cell's product and closes the popup,
            // but gives no Orders while billing reports the purchase unpaid.
            Assert.Equal("order_03", billing.l_PurchaseRequest.Last());
            Assert.False(popup.gameObject.activeSelf);
            Assert.Equal("0", g.Game._OrderMD.ConvertTextNormal());

            // Once this product is marked paid, the same two presses complete the purchase.
            billing.SetPurchasePaid("order_03");
            Press(ui, order.Find("OrderInfo/OrderCell03/PurchaseButton"));
            Press(ui, popup.Find("Confirm"));
            // The Orders expected are the third cell's product count (index 2), formatted by Text
            // the same way the game formats them.
            string orders = Text(Platform_Manager._Platform_Manager.a_OrderProductCount[2]);
            Assert.Equal(orders, g.Game._OrderMD.ConvertTextNormal());
            // The purchase is also written to the BT_SGD save, so the Orders are not only in
            // memory.
            Assert.Equal(orders, ES2.Load<SaveGame_Data>("BT_SGD")._OrderMD.ConvertTextNormal());
        }
    }

    // Field communication 1 gives every ad buff; 2 unlocks auto fire, which its row then switches off and on.
    [Fact]
    public void SupplyRearSupport_BuysTheAdBuffsAndAutoFireWithOrders_AndSwitchesAutoFire()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform rows = SupplyFrame(ui).Find("InfoFrame/ForwardSupply/InfoFrame/RearSupport");
            // The Orders given are exactly the cost of the first two field communications, so
            // buying both must leave "0".
            g.Game._OrderMD.Plus(g.Game.l_FieldCommunicationContainer.Take(2).Sum(f => f._FieldCommunication_Data._CostOrder));
            Press(ui, ui.transform.Find("MainFrame/Supply"));
            Transform ads = Row(rows, "ScrollFrame_V", 0), autoFire = Row(rows, "ScrollFrame_V", 1);
            Assert.False(autoFire.Find("Used").gameObject.activeSelf);

            Press(ui, ads.Find("Order"));
            // Every ad buff level must be 2 after the first row's order, and the row must show the
            // running timer through the game's own SetTimerText.
            Assert.All(g.Game._AdsContainer.a_Level, level => Assert.Equal(2, level));
            Assert.True(g.Game._AdsContainer._Timer > 0);
            Assert.Equal(g.Game.SetTimerText(g.Game._AdsContainer._Timer), Shown(ads, "Info/Data"));

            Press(ui, autoFire.Find("Order"));
            Assert.Equal("0", g.Game._OrderMD.ConvertTextNormal());
            Assert.True(g.Game.CheckAutoFire());
            // Once bought, auto fire's Order button gives way to Used, and Used and Use then
            // switch it off and on again.
            Assert.False(autoFire.Find("Order").gameObject.activeSelf);
            Assert.True(autoFire.Find("Used").gameObject.activeSelf);
            // The fifth rear support row's Order is disabled once all Orders are spent.
            Assert.False(Enabled(Find(Row(rows, "ScrollFrame_V", 4), "Order")));

            Press(ui, autoFire.Find("Used"));
            Assert.False(g.Game.CheckAutoFire());
            Assert.True(autoFire.Find("Use").gameObject.activeSelf);
            Press(ui, autoFire.Find("Use"));
            Assert.True(g.Game.CheckAutoFire());
        }
    }

    // A decal bought with Orders from its category, used and unused, and counted owned in its category; a bullet custom
    // bought with quest points, used and unused.
    [Fact]
    public void SupplyExterior_BuysADecalWithOrdersAndACustomWithQuestPoints_UsedAndUnused()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform supply = SupplyFrame(ui), exterior = supply.Find("InfoFrame/Exterior");
            Transform camouflage = exterior.Find("InfoFrame/Camouflage");
            PlaneCustom_Data bullet = g.Load._SOPlaneCustom_Data.l_Data[0];
            // Orders cover exactly the first decal's price and quest points cover exactly the
            // first bullet custom's price, so both purchases must bring their totals to "0".
            g.Game._OrderMD.Plus(g.Game.l_DecalContainer[0]._PlaneDecal_Data._DefaultOrders);
            g.Game._QuestPointMD.Plus(bullet._DefaultPrice);
            OpenExterior(ui, supply);
            Transform category = Row(camouflage, "Category/ScrollFrame_V", 0);
            // The category row counts owned decals out of those with category type 1, which this
            // category is taken to be; nothing is owned yet, hence (0/n).
            int decals = g.Game.l_DecalContainer.Count(d => d._PlaneDecal_Data._CategoryType == 1);
            Assert.Equal("(0/" + decals + ")", Shown(category, "Count"));

            Press(ui, category.Find("ViewCategory"));
            Transform decal = Row(camouflage, "Info/ScrollFrame_V", 0);
            Press(ui, decal.Find("UnlockPrice/Button"));
            Assert.True(g.Game.l_DecalContainer[0]._IsGet);
            Assert.Equal("0", g.Game._OrderMD.ConvertTextNormal());
            Press(ui, decal.Find("Use"));
            // Using the decal selects its index 0, and unusing it sets -1, the value for no decal.
            Assert.Equal(0, g.Game._SelectedDecalNum);
            Assert.True(decal.Find("Used").gameObject.activeSelf);
            Press(ui, decal.Find("Used"));
            Assert.Equal(-1, g.Game._SelectedDecalNum);
            Assert.True(decal.Find("Use").gameObject.activeSelf);
            // Going back to the category list refreshes its count to one owned decal.
            Press(ui, camouflage.Find("Info/Back"));
            Assert.Equal("(1/" + decals + ")", Shown(category, "Count"));

            Press(ui, exterior.Find("ScrollFrame_H/View/Grid/Tabs/Bullet"), exterior.Find("InfoFrame"));
            Transform custom = Row(exterior, "InfoFrame/Bullet/Category/ScrollFrame_V", 0);
            Press(ui, custom.Find("UnlockQuestPointPrice/Button"));
            Assert.Equal(new[] { bullet._Index }, g.Game._CustomContainer.l_CustomIndex);
            Assert.Equal("0", g.Game._QuestPointMD.ConvertTextNormal());
            Press(ui, custom.Find("Use"));
            Assert.Equal(bullet._Index, g.Game._CustomContainer._SelectedBulletCustomIndex);
            Assert.True(custom.Find("Used").gameObject.activeSelf);
            Press(ui, custom.Find("Used"));
            // Unusing the bullet custom sets the selected index back to 0, not -1 as with decals.
            Assert.Equal(0, g.Game._CustomContainer._SelectedBulletCustomIndex);
        }
    }

    // A squadron custom's elite bonus is drawn again for 350 Orders; locked, it cannot be drawn.
    [Fact]
    public void SupplyEliteBonus_IsRerolledForOrders_AndLockedAgainstIt()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform supply = SupplyFrame(ui), exterior = supply.Find("InfoFrame/Exterior");
            CustomContainer customs = g.Game._CustomContainer;
            // The quest points pay for the squadron custom; the 700 Orders cover two rerolls at
            // 350, of which one is made.
            g.Game._QuestPointMD.Plus(1000);
            g.Game._OrderMD.Plus(700);
            OpenExterior(ui, supply);
            Press(ui, exterior.Find("ScrollFrame_H/View/Grid/Tabs/FighterSquadron"), exterior.Find("InfoFrame"));
            Transform row = Row(exterior, "InfoFrame/FighterSquadron/Category/ScrollFrame_V", 0);
            Press(ui, row.Find("UnlockQuestPointPrice/Button"));
            // Unlocking the custom gives it exactly one elite bonus, and the row then shows the
            // unlocked-bonus button and an enabled change button.
            Assert.Single(customs.l_EliteBonusIndex);
            Assert.True(row.Find("EliteBonusUnLock").gameObject.activeSelf);
            Assert.True(Enabled(Find(row, "EliteBonusChange/Button")));

            Press(ui, row.Find("EliteBonusChange/Button"));
            // 700 − 350 leaves 350, which is compared through Text so the formatting matches.
            Assert.Equal(Text(350), g.Game._OrderMD.ConvertTextNormal());
            Assert.Equal(Localization_Method.GetText(customs.GetPlaneCustomStatusData(0)._NameIndex), Shown(row, "EliteBonus/L"));

            // Pressing EliteBonusUnLock sets the lock; the row then shows EliteBonusLock and
            // disables the change button until that is pressed to unlock again.
            Press(ui, row.Find("EliteBonusUnLock"));
            Assert.True(customs.l_EliteBonusLock[0]);
            Assert.True(row.Find("EliteBonusLock").gameObject.activeSelf);
            Assert.False(Enabled(Find(row, "EliteBonusChange/Button")));
            Press(ui, row.Find("EliteBonusLock"));
            Assert.False(customs.l_EliteBonusLock[0]);
            Assert.True(Enabled(Find(row, "EliteBonusChange/Button")));
        }
    }

    // While the network time is inside the event's days, a custom's Orders price is cut and its row says so; the row
    // follows the event's end on the next frame.
    [Fact]
    public void SupplyDiscount_CutsTheCustomsOrdersWhileTheEventHolds()
    {
        using (RulesGame g = new RulesGame())
        {
            UI_Manager ui = Scene();
            Transform supply = SupplyFrame(ui), exterior = supply.Find("InfoFrame/Exterior");
            NTP_Manager ntp = NTP_Manager._NTP_Manager;
            // The event days are compared as local dates, so the window is built from today's
            // local date in the same yyyy-MM-dd form the NTP fields hold.
            DateTime today = RulesGame.Now.ToLocalTime().Date;
            Func<int, string> day = d => today.AddDays(d).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            PlaneCustom_Data bullet = g.Load._SOPlaneCustom_Data.l_Data[0];
            // Integer arithmetic for a 20% cut: for example 125 Orders gives 125 * 8 / 10 = 100.
            // The Orders given are exactly this cut price.
            int price = bullet._DefaultOrders * 8 / 10;
            g.Game._OrderMD.Plus(price);
            ntp._ExteriorOrderDiscount = 20;
            ntp._ExteriorOrderDiscountStart = day(-1);
            ntp._ExteriorOrderDiscountEnd = day(1);
            OpenExterior(ui, supply);
            Press(ui, exterior.Find("ScrollFrame_H/View/Grid/Tabs/Bullet"), exterior.Find("InfoFrame"));
            Transform row = Row(exterior, "InfoFrame/Bullet/Category/ScrollFrame_V", 0);
            Assert.True(row.Find("Discount").gameObject.activeSelf);
            Assert.Equal("-20%", Shown(row, "Discount/L"));
            Assert.Equal(Text(price), Shown(row, "UnlockOrderPrice/Button/Cost"));
            Assert.True(Enabled(Find(row, "UnlockOrderPrice/Button")));

            // An end day of today already counts as over, as the asserts below show: the discount
            // tag goes and the full price comes back.
            ntp._ExteriorOrderDiscountEnd = day(0);
            Frame(ui);
            Assert.False(row.Find("Discount").gameObject.activeSelf);
            Assert.Equal(Text(bullet._DefaultOrders), Shown(row, "UnlockOrderPrice/Button/Cost"));
            // The Orders given cover only the cut price, so at full price the button is disabled.
            Assert.False(Enabled(Find(row, "UnlockOrderPrice/Button")));

            // A window that begins tomorrow also shows the full price.
            ntp._ExteriorOrderDiscountStart = day(1);   // not begun
            ntp._ExteriorOrderDiscountEnd = day(2);
            Frame(ui);
            Assert.Equal(Text(bullet._DefaultOrders), Shown(row, "UnlockOrderPrice/Button/Cost"));

            ntp._ExteriorOrderDiscountStart = day(-1);
            ntp._ExteriorOrderDiscountEnd = day(1);
            // The window is restored and a frame run, so the row takes up the cut price again
            // before the purchase.
            Frame(ui);
            Press(ui, row.Find("UnlockOrderPrice/Button"));
            Assert.Equal(new[] { bullet._Index }, g.Game._CustomContainer.l_CustomIndex);
            // Buying at the cut price spends exactly the Orders given.
            Assert.Equal("0", g.Game._OrderMD.ConvertTextNormal());
        }
    }

    // ---- the scene's part ------------------------------------------------------------------------------------------

    // The game scene's part for the menus: the UI root (UI_Manager, its CategoryFrame and the main buttons, a camera for
    // its layer) and the sound manager over its pool, run until they have started.
    static UI_Manager Scene()
    {
        // The camera gives the UI layer something to render through, so the NGUI widgets under the
        // root can start.
        new GameObject("UI Camera").AddComponent<Camera>();
        UI_Manager ui = new GameObject("UI Root").AddComponent<UIPanel>().gameObject.AddComponent<UI_Manager>();
        // The category frame and the two main buttons that open Storage and Supply through their
        // InitFrame methods.
        Build(ui.transform, "CategoryFrame MainFrame/Storage:b=Storage_InitFrame MainFrame/Supply:b=Supply_InitFrame");
        ui.transform.Find("CategoryFrame").gameObject.AddComponent<UIPanel>();
        GameObject pool = new GameObject("Audio_Pool");
        // The pool gets one Audio child with an AudioSource before Audio_Pool is added, so the
        // pool has a source when it starts.
        Build(pool.transform, "Audio").gameObject.AddComponent<AudioSource>();
        pool.AddComponent<Audio_Pool>();
        new GameObject("Audio_Manager").AddComponent<Audio_Manager>();
        // Two steps let the objects made above run their first frames before any test presses a
        // button.
        EngineHost.Step(2);
        return ui;
    }

    // The Storage frame: a Fighter and a Bomber side, each with its tabs, its plane list (a row per slot), the tier browser
    // and a list per kind of part.
    static Transform StorageFrame(UI_Manager ui)
    {
        Transform storage = Build(ui._CategoryFrame.transform, "Storage");
        Build(storage, "ButtonFrame/Fighter:b=Storage_SetFrame ButtonFrame/Bomber:b=Storage_SetFrame");
        // For each part kind, a button, its Name label and its New sprite, such as " Weapon:b
        // Weapon/Name:t Weapon/New:s", appended to the plane row and the tier browser.
        string parts = string.Concat(new[] { "Weapon", "Material", "Engine", "Bombbay", "Bomb" }.Select(p => " " + p + ":b " + p + "/Name:t " + p + "/New:s"));
        // Each side is its name followed by its two part kinds besides Weapon.
        foreach (string[] side in new[] { new[] { "Fighter", "Material", "Engine" }, new[] { "Bomber", "Bombbay", "Bomb" } })
        {
            Transform root = Build(storage, "InfoFrame/" + side[0]);
            Build(root, Under("ScrollFrame_H/View/Grid/Tabs/", "Plane:b Weapon:b " + side[1] + ":b " + side[2] + ":b"));
            // The template for one plane row. Each button names the Storage method its click runs;
            // the part kinds' buttons follow at its end.
            List(root, "InfoFrame/Plane/ScrollFrame_V", "SlotNum/L:t NewPlane:b=Storage_NewPlane NewPlane/Cost:t Icon:s Name:l Tier/L:t DPS/L:t"
                + " HP/HP:t HP/PerHP:t Down/L:t TierUpgrade:b=Storage_TierUpgrade TierUpgrade/Cost:t TierEnd:s PlaneInfomation:b=Storage_PlaneInfo" + parts);
            // The tier browser page, with its navigation buttons and the same part-kind entries as
            // a plane row.
            Build(root, Under("InfoFrame/Plane/Info/", "Back:b=Storage_ClosePlaneInfo TierCount:t Previous:b=Storage_PreviousPlaneInfo"
                + " Next:b=Storage_NextPlaneInfo Icon:s Lock:s Name:l Description:l" + parts));
            foreach (string kind in new[] { "Weapon", side[1], side[2] })
                List(root, "InfoFrame/" + kind + "/ScrollFrame_V", "Level:s Level/L:t Name:l Description:l" + string.Concat(Enumerable.Range(1, 5).Select(i => " MountedPlaneSlot/Slot0" + i + ":s"))
                    + " Icon:s Upgrade:b=Storage_ItemUpgrade Upgrade/Cost:t UpgradeEnd:s");
        }
        return storage;
    }

    // The Supply frame: the forward supply (order packs with their check popup, the rear support list) and the exterior
    // (the camouflage categories and decals, a list per custom form).
    static Transform SupplyFrame(UI_Manager ui)
    {
        Transform supply = Build(ui._CategoryFrame.transform, "Supply");
        Build(supply, "ButtonFrame/ForwardSupply:b=Supply_SetFrame ButtonFrame/Exterior:b=Supply_SetFrame");
        Transform forward = Build(supply, "InfoFrame/ForwardSupply");
        Build(forward, "ScrollFrame_H/View/Grid/Tabs/OrderSupply:b ScrollFrame_H/View/Grid/Tabs/RearSupport:b");
        // The order pack page: the shared check popup and six order cells, each PurchaseButton
        // wired to Supply_SelectOrder.
        Build(forward, Under("InfoFrame/OrderSupply/", "Description:l Who:l CheckPopup/Description01:l CheckPopup/Description02:l"
            + " CheckPopup/Confirm:b=Supply_BuyConform" + string.Concat(Enumerable.Range(1, 6).Select(i => " OrderInfo/OrderCell0" + i + "/PurchaseButton:b=Supply_SelectOrder"))));
        List(forward, "InfoFrame/RearSupport/ScrollFrame_V", "Icon:s Name:l Description:l Info:l Info/Data:t Order:b=Supply_BuyRearSupport"
            + " Order/Cost:t Use:b=Supply_SwitchAutoFire Used:b=Supply_SwitchAutoFire Get:s");

        Transform exterior = Build(supply, "InfoFrame/Exterior");
        Build(exterior, Under("ScrollFrame_H/View/Grid/Tabs/", "Camouflage:b FighterSquadron:b BomberSquadron:b Bullet:b Contrail:b"));
        Transform camouflage = Build(exterior, "InfoFrame/Camouflage");
        // A camouflage category row: the count label read by the decal test, and the buttons that
        // open a category or buy all of it.
        List(camouflage, "Category/ScrollFrame_V", "Flag:s Discount/L:t Name:l Count:t Description:l ViewCategory:b=Supply_SelectCategory"
            + " AllBuyPrice/Button:b=Supply_CategoryBuy Get:s");
        Build(camouflage, "Info/NoneFilter:b=Supply_FilterChange Info/GetFilter:b=Supply_FilterChange Info/Back:b=Supply_ReturnCategory");
        // The decal rows inside a category: buy, use and unuse, each wired to its own Supply
        // method.
        List(camouflage, "Info/ScrollFrame_V", "Name:l Description:l Preview:b=Supply_SelectPreview UnlockPrice/Button:b=Supply_GetExterior"
            + " Use:b=Supply_UseExterior Used:b=Supply_UnuseExterior");
        foreach (string form in new[] { "FighterSquadron", "BomberSquadron", "Bullet", "Contrail" })
        {
            Build(exterior, "InfoFrame/" + form + "/Category/QuestPoint:l");
            List(exterior, "InfoFrame/" + form + "/Category/ScrollFrame_V", "Name:l Description:l EliteBonusLock:b=Supply_LockExteriorEliteBonusChange"
                + " EliteBonusUnLock:b=Supply_LockExteriorEliteBonusChange EliteBonus/L:l Preview:b=Supply_SelectPreview"
                + " UnlockOrderPrice/Button:b=Supply_GetExterior UnlockOrderPrice/Button/Cost:t UnlockQuestPointPrice/Button:b=Supply_GetExterior"
                + " EliteBonusChange/Button:b=Supply_LockExteriorEliteBonusChange Use:b=Supply_UseExterior Used:b=Supply_UnuseExterior Discount/L:t");
        }
        return supply;
    }

    // The Exterior page open, a frame later (UI_Supply.Update takes up its first tab on its second frame).
    static void OpenExterior(UI_Manager ui, Transform supply)
    {
        Press(ui, ui.transform.Find("MainFrame/Supply"));
        Press(ui, supply.Find("ButtonFrame/Exterior"), supply.Find("InfoFrame"));
        Frame(ui);
    }

    // Makes each path (space-separated; parents as needed) and gives the last object of each the parts its mark names:
    // b a button (=the UI_Manager method its click names), l a label with its localised text, t a label, s a sprite.
    // Returns the last object made.
    static Transform Build(Transform root, string paths)
    {
        // The result starts at root, so an empty path list returns root itself.
        Transform t = root;
        foreach (string path in paths.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            // A path without a colon is only made and gets no parts; the letter after the colon
            // picks the parts.
            string[] mark = path.Split(':');
            // Each path is resolved from root, not from the previous path, so "A B/C" makes A and
            // B/C side by side under root.
            t = MenuScreen.Node(root, mark[0]);
            GameObject go = t.gameObject;
            switch (mark.Length > 1 ? mark[1][0] : ' ')
            {
                case 'b':
                    go.AddComponent<UISprite>();
                    go.AddComponent<UIButton>();
                    // The method name is whatever follows "b=": "b=Storage_SetFrame" gives
                    // Storage_SetFrame, while a bare "b", or "b=" with nothing after it, gives
                    // null, so the button calls nothing.
                    go.AddComponent<UI_CustomButton>()._MethodName[1] = mark[1].Length > 2 ? mark[1].Substring(2) : null;
                    break;
                case 'l':
                    go.AddComponent<UILabel>();
                    go.AddComponent<Localization_Method>();
                    break;
                case 't':
                    go.AddComponent<UILabel>();
                    break;
                case 's':
                    go.AddComponent<UISprite>();
                    break;
            }
        }
        return t;
    }

    static string Under(string prefix, string paths)
    {
        // Puts the prefix before every path: Under("A/", "x:b y") gives "A/x:b A/y".
        return string.Join(" ", paths.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => prefix + p));
    }

    // A scroll list (UI_ScrollControl over its wrap) with the row it copies for each entry.
    static void List(Transform root, string path, string row)
    {
        // The Scroll node holds the scroll view and UI_ScrollControl; its Wrap holds the rows.
        Transform scroll = Build(root, path + "/Scroll");
        scroll.gameObject.AddComponent<UIScrollView>();
        scroll.gameObject.AddComponent<UI_ScrollControl>();
        Build(scroll, "Wrap").gameObject.AddComponent<UIWrapContent>();
        // The template row is added as a UIWidget under Wrap, and its parts are built under it.
        Build(scroll, "Wrap/Row").gameObject.AddComponent<UIWidget>();
        Build(scroll.Find("Wrap/Row"), row);
    }

    static Transform Row(Transform root, string list, int index)
    {
        // Rows are found by their position under Wrap, so the same index always gives the same
        // child.
        return root.Find(list + "/Scroll/Wrap").GetChild(index);
    }

    // A click as the prefab wires it: the button turns on (a tab also shows its page) and names its method to UI_Manager,
    // whose StartMethod runs it on the next frame.
    static void Press(UI_Manager ui, Transform button, Transform pages = null)
    {
        UI_CustomButton b = button.GetComponent<UI_CustomButton>();
        // Active turns the button on as a real click would, before UI_Manager is asked to run its
        // method.
        b.Active();
        if (pages != null)
        {
            // Tabs also switch which category button is on and which page under pages is shown.
            b.CategoryButtonChange();
            b.CategoryInfoChange(pages);
        }
        // StartMethod takes the method name from the button, and the Frame that follows is what
        // lets that method run and the screens refresh before the test's asserts.
        ui.StartMethod();
        Frame(ui);
    }

    // One frame, and what UI_Manager.Update does for the open screens once the battle scene's managers are up (they are
    // not, here, and the screens do not need them).
    static void Frame(UI_Manager ui)
    {
        // One engine step first, then the two private per-frame passes.
        EngineHost.Step();
        foreach (string screen in new[] { "StorageUI", "SupplyUI" })
            typeof(UI_Manager).GetMethod(screen, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ui, null);
    }
}
