/*
 * Remembers redeemed game codes and redeems new ones. It checks the network, then the used list,
 * then the code table. Only on a match does it record the code, credit the code's reward orders
 * and save.
 */
using System.Collections.Generic;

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

    // null for an empty code; else _CodeName tells the result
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
        // A code already in the list reports Used without a table lookup.
        if (l_GameCode.Contains(code))
        {
            retVal._CodeName = "Used";
            return retVal;
        }
        retVal = Load_Manager._Load_Manager.SetGameCodeData(code);
        // A lookup whose _CodeName differs from the input counts as an unknown code.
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
