/// <summary>
/// One localization row: a key and its Korean, English, Russian and German text.
/// </summary>
[System.Serializable]
public class Localization_Data
{
    public string _Key;
    public string _Korean;
    public string _English;
    public string _Russian;
    public string _German;
}
