/// <summary>
/// Serializable row holding one string, _NameIndex, which starts empty rather than null.
/// </summary>
[System.Serializable]
public class ToolTip_Data
{
    public string _NameIndex = string.Empty;
}
