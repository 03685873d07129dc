/*
 * Holds a bonus category: its name key, its nations, and the bonus indices that
 * DiplomacyContainer.SetPolicyResult picks from by slot number. A copy gets new lists.
 */
using System.Collections.Generic;

[System.Serializable]
public class BattleFrontCategory_Data
{
    public int _BonusCategory;
    public string _NameIndex = string.Empty;
    public List<int> l_Nation = new List<int>();
    public List<int> l_BonusIndex = new List<int>();

    public BattleFrontCategory_Data()
    {
    }

    public BattleFrontCategory_Data(BattleFrontCategory_Data data)
    {
        _BonusCategory = data._BonusCategory;
        _NameIndex = data._NameIndex;
        l_Nation = new List<int>(data.l_Nation);
        l_BonusIndex = new List<int>(data.l_BonusIndex);
    }
}
