using System.Collections.Generic;

// The coupon codes the player has used (saved by ES2UserType_GameCodeContainer), and the coupon check of the Settings screen.
[System.Serializable]
public class GameCodeContainer
{
    public List<string> l_GameCode;

    public GameCodeContainer()
    {
        l_GameCode = new List<string>();
    }

    public GameCodeContainer(GameCodeContainer data)
    {
        l_GameCode = new List<string>(data.l_GameCode);
    }

    // A code typed in UI_Setting: null for an empty one; otherwise a row whose _CodeName tells the result for UI_Setting:
    // "NoneConnect" (no network), "Wrong" (no such code), "Used" (already used), or the code's own row, whose Orders are
    // then given, the code kept as used and the game saved.
    public GameCode_Data CheckCoupon(string code)
    {
        if (string.IsNullOrEmpty(code))
        {
            return null;
        }
        GameCode_Data retVal = new GameCode_Data();
        if (!Platform_Manager._Platform_Manager.NetworkConnected())
        {
            retVal._CodeName = "NoneConnect";
            return retVal;
        }
        if (l_GameCode.Contains(code))
        {
            retVal._CodeName = "Used";
            return retVal;
        }
        retVal = Load_Manager._Load_Manager.SetGameCodeData(code);
        if (!retVal._CodeName.Equals(code))
        {
            retVal._CodeName = "Wrong";
            return retVal;
        }
        l_GameCode.Add(code);
        Load_Manager._Load_Manager._LocalGame_Data._OrderMD.Plus(retVal._RewardOrders);
        Load_Manager._Load_Manager.SaveGameData();
        return retVal;
    }
}
