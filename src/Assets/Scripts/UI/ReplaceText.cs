/// <summary>
/// Holds a placeholder string and the value that replaces it in localized text.
/// </summary>
[System.Serializable]
public class ReplaceText
{
    public string _Key;
    public string _Value;

    public void SetData(string key, string value)
    {
        _Key = key;
        _Value = value;
    }
}
