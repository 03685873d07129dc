// One placeholder of a localised text and the value put in its place (Localization_Method.SetKey(string, List<ReplaceText>)).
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
