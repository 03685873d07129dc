/*
 * Holds the effect of one telegram answer. DiplomacyContainer.SelectWenigmaResult raises the
 * intimacy of each positive nation by _PositiveIntimacy and lowers the intimacy of each negative
 * nation by _NegativeIntimacy. A copy gets its own lists.
 */
using System.Collections.Generic;

[System.Serializable]
public class BattleFrontWenigmaAnswer_Data
{
    public List<int> l_PositiveNation = new List<int>();
    public float _PositiveIntimacy;
    public List<int> l_NegativeNation = new List<int>();
    public float _NegativeIntimacy;

    public BattleFrontWenigmaAnswer_Data()
    {
    }

    public BattleFrontWenigmaAnswer_Data(BattleFrontWenigmaAnswer_Data data)
    {
        l_PositiveNation = new List<int>(data.l_PositiveNation);
        _PositiveIntimacy = data._PositiveIntimacy;
        l_NegativeNation = new List<int>(data.l_NegativeNation);
        _NegativeIntimacy = data._NegativeIntimacy;
    }
}
