/// <summary>
/// Serializable record pairing a resource name and a text with two condition strings.
/// </summary>
[System.Serializable]
public class GroundBonusText_Data
{
    public string _ResourceName = string.Empty;
    public string _Text = string.Empty;
    public string _G_Condition = string.Empty;
    public string _F_Condition = string.Empty;
}
