using System;
using System.IO;
using System.Linq;
using Xunit;

// The rules the hangar, the shop and the load rest on: amounts of money, and which save file a launch reads.
public class MoneyShopAndSaveRulesTests
{
    [Fact]
    public void Money_CarriesAndBorrowsAcrossUnits_AndIsWrittenOnUnitBoundaries()
    {
        // The steps cross the thousand and million boundaries upward and then back down, so both
        // carry and borrow between units are exercised.
        Money_Data money = new Money_Data();
        money.Plus(999999);
        money.Plus(1);
        Assert.Equal("1,000,000", money.ConvertTextNormal());
        // The short form cuts rather than rounds: 999,999 is 999.999 thousands and shows as
        // "999.99K", not "1.00M".
        Assert.Equal("1.00M", money.ConvertText());
        money.Minus(1);
        Assert.Equal("999,999", money.ConvertTextNormal());
        Assert.Equal("999.99K", money.ConvertText());
        // 999,999 - 998,949 = 1,050, which shows as "1.05K". Taking 51 more leaves 999, which is
        // below a thousand and so has no unit.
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
        // PurchaseCheck is true whenever the price is at most the balance. That includes a price
        // of zero against an empty balance.
        Assert.True(money.PurchaseCheck(0));
        money.Plus(1000);
        Assert.True(money.PurchaseCheck(1000));
        Assert.True(money.PurchaseCheck(999));
        Assert.False(money.PurchaseCheck(1001));
        // A Minus larger than the balance stops at zero and never goes negative.
        money.Minus(1001);
        Assert.Equal("0", money.ConvertTextNormal());
        Assert.Equal("0", money.ConvertText());
        Assert.False(money.PurchaseCheck(1));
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
            // The times are set an hour apart, so which of BT_ and B_ is newer does not depend on
            // how close together they were written.
            File.SetLastWriteTime(Path.Combine(g.Folder, "B_BT_SGD"), DateTime.Now.AddHours(-1));
            Assert.Equal("BT_SGD", g.Load.GetLastSaveFileName());
            File.SetLastWriteTime(Path.Combine(g.Folder, "B_BT_SGD"), DateTime.Now.AddHours(1));
            Assert.Equal("B_BT_SGD", g.Load.GetLastSaveFileName());

            // An emergency save wins over both. After the call only BT_SGD remains, and it holds
            // the emergency save's stage 3.
            save("E_BT_SGD", 3);
            Assert.Equal("BT_SGD", g.Load.GetLastSaveFileName());
            Assert.Equal(3, stageInBT());
            Assert.Equal(new[] { "BT_SGD" }, SaveFiles(g.Folder));

            // Both E_ and C_ are present here, and the crash save wins even though the emergency
            // save is also there.
            save("E_BT_SGD", 4);
            save("C_BT_SGD", 5);
            Assert.Equal("BT_SGD", g.Load.GetLastSaveFileName());
            Assert.Equal(5, stageInBT());
            Assert.Equal(new[] { "BT_SGD" }, SaveFiles(g.Folder));
        }
    }

    static string[] SaveFiles(string folder)
    {
        // "*SGD" matches every prefixed save (BT_, B_, E_, C_) in the folder.
        return Directory.GetFiles(folder, "*SGD").Select(Path.GetFileName).ToArray();
    }
}
