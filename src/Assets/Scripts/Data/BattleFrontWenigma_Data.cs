/*
 * Holds one telegram: its number, its sender and theme texts, and one outcome per answer.
 * DiplomacyContainer indexes a_AnswerResult with the choice's enum value minus one. The copy
 * constructor copies each answer in turn instead of sharing the source's objects.
 */
using System.Collections.Generic;

[System.Serializable]
public class BattleFrontWenigma_Data
{
    public int _Num;
    public string _SenderText = string.Empty;
    public List<string> l_ThemeText = new List<string>();
    public BattleFrontWenigmaAnswer_Data[] a_AnswerResult = new BattleFrontWenigmaAnswer_Data[0]; // [0] negative, [1] positive

    public BattleFrontWenigma_Data()
    {
    }

    public BattleFrontWenigma_Data(BattleFrontWenigma_Data data)
    {
        _Num = data._Num;
        _SenderText = data._SenderText;
        l_ThemeText = new List<string>(data.l_ThemeText);
        a_AnswerResult = new BattleFrontWenigmaAnswer_Data[data.a_AnswerResult.Length];
        for (int i = 0; i < data.a_AnswerResult.Length; i++)
            a_AnswerResult[i] = new BattleFrontWenigmaAnswer_Data(data.a_AnswerResult[i]);
    }
}
