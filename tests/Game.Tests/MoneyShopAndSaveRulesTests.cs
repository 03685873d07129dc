using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the hangar, the shop and the load rest on: amounts of money, what buying and upgrading pay,
// and which save file a launch reads.
public class MoneyShopAndSaveRulesTests
{
    static string Text(int amount) { return amount.ToString("N0", CultureInfo.InvariantCulture); }

    [Fact]
    public void Money_CarriesAndBorrowsAcrossUnits_AndIsWrittenOnUnitBoundaries()
    {
        Money_Data money = new Money_Data();
        money.Plus(999999);
        money.Plus(1);
        Assert.Equal("1,000,000", money.ConvertTextNormal());
        Assert.Equal("1.00M", money.ConvertText());
        money.Minus(1);
        Assert.Equal("999,999", money.ConvertTextNormal());
        Assert.Equal("999.99K", money.ConvertText());
        money.Minus(998949);
        Assert.Equal("1,050", money.ConvertTextNormal());
        Assert.Equal("1.05K", money.ConvertText());
        money.Minus(51);
        Assert.Equal("999", money.ConvertText());
    }

    [Fact]
    public void Money_PaysWhatItHasAtMost_AndAMinusBeyondItLeavesNothing()
    {
        Money_Data money = new Money_Data();
        Assert.True(money.PurchaseCheck(0));
        money.Plus(1000);
        Assert.True(money.PurchaseCheck(1000));
        Assert.True(money.PurchaseCheck(999));
        Assert.False(money.PurchaseCheck(1001));
        money.Minus(1001);
        Assert.Equal("0", money.ConvertTextNormal());
        Assert.Equal("0", money.ConvertText());
        Assert.False(money.PurchaseCheck(1));
    }

    [Fact]
    public void TierUpgrade_PaysEachNextTiersCost_AndStopsAtTheLastTier()
    {
        using (RulesGame g = new RulesGame())
        {
            PlaneTier_Data[] tiers = g.Load.UB_SOPlaneTier_Data.l_Data.Select(group => group.l_SortByTier[0]).ToArray();
            Slot_Data slot = g.Game.a_BomberSlot[0];
            g.Game._BudgetMD.Plus(1000000);
            for (int i = 1; i < tiers.Length + 2; i++)
                slot.NextTierPlane();
            Assert.Equal(tiers.Last()._Tier, slot._CurrentTier_Data._Tier);
            Assert.Equal(tiers.Last()._PlaneIndex, slot._Plane_Data._Index);
            Assert.Equal(Text(1000000 - tiers.Skip(1).Sum(t => t._TierUpgradeCost)), g.Game._BudgetMD.ConvertTextNormal());
        }
    }

    [Fact]
    public void CustomByOrders_CostsLessOnlyOnTheDaysOfTheDiscountEvent()
    {
        using (RulesGame g = new RulesGame())
        {
            NTP_Manager ntp = NTP_Manager._NTP_Manager;
            DateTime today = RulesGame.Now.ToLocalTime().Date;
            Func<int, string> day = d => today.AddDays(d).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            int price = g.Load._SOPlaneCustom_Data.l_Data[0]._DefaultOrders;
            g.Game._OrderMD.Plus(1000);
            ntp._ExteriorOrderDiscount = 20;
            ntp._ExteriorOrderDiscountStart = day(-1);
            ntp._ExteriorOrderDiscountEnd = day(1);
            g.Game._CustomContainer.GetCustomByOrder(0);
            Assert.Equal(Text(1000 - price * 8 / 10), g.Game._OrderMD.ConvertTextNormal());
            ntp._ExteriorOrderDiscountEnd = day(0);       // ended at midnight
            g.Game._CustomContainer.GetCustomByOrder(0);
            ntp._ExteriorOrderDiscountStart = day(1);     // not begun
            ntp._ExteriorOrderDiscountEnd = string.Empty;
            g.Game._CustomContainer.GetCustomByOrder(0);
            Assert.Equal(Text(1000 - price * 8 / 10 - 2 * price), g.Game._OrderMD.ConvertTextNormal());
        }
    }

    // Load_Manager.GetLastSaveFileName: the save being written at a crash (C_) beats the emergency save (E_), which beats
    // the newer of the save (BT_) and the backup (B_); the one taken becomes BT_SGD and the ones it beat go.
    [Fact]
    public void LastSave_CrashBeatsEmergency_WhichBeatsTheNewerOfSaveAndBackup()
    {
        using (RulesGame g = new RulesGame())
        {
            Action<string, int> save = (file, stage) =>
            {
                g.Game._StageNum = stage;
                ES2.Save<SaveGame_Data>(g.Game.SaveGameData(), file, new ES2Settings(ES2Settings.SaveLocation.File));
            };
            Func<int> stageInBT = () => ES2.Load<SaveGame_Data>("BT_SGD")._StageNum;
            save("BT_SGD", 1);
            save("B_BT_SGD", 2);
            File.SetLastWriteTime(Path.Combine(g.Folder, "B_BT_SGD"), DateTime.Now.AddHours(-1));
            Assert.Equal("BT_SGD", g.Load.GetLastSaveFileName());
            File.SetLastWriteTime(Path.Combine(g.Folder, "B_BT_SGD"), DateTime.Now.AddHours(1));
            Assert.Equal("B_BT_SGD", g.Load.GetLastSaveFileName());

            save("E_BT_SGD", 3);
            Assert.Equal("BT_SGD", g.Load.GetLastSaveFileName());
            Assert.Equal(3, stageInBT());
            Assert.Equal(new[] { "BT_SGD" }, SaveFiles(g.Folder));

            save("E_BT_SGD", 4);
            save("C_BT_SGD", 5);
            Assert.Equal("BT_SGD", g.Load.GetLastSaveFileName());
            Assert.Equal(5, stageInBT());
            Assert.Equal(new[] { "BT_SGD" }, SaveFiles(g.Folder));
        }
    }

    static string[] SaveFiles(string folder)
    {
        return Directory.GetFiles(folder, "*SGD").Select(Path.GetFileName).ToArray();
    }
}
