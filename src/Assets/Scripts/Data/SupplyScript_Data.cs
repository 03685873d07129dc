/// <summary>
/// Serializable row of two strings that start empty; the second constructor copies both into a new
/// row.
/// </summary>
[System.Serializable]
public class SupplyScript_Data
{
    public string _NameKor = string.Empty;
    public string _TextKor = string.Empty;

    public SupplyScript_Data()
    {
    }

    public SupplyScript_Data(SupplyScript_Data data)
    {
        _NameKor = data._NameKor;
        _TextKor = data._TextKor;
    }
}
