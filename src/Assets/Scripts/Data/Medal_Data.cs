/// <summary>
/// Serializable medal definition; MedalContainer reads a_EffectValue at the held level minus one.
/// </summary>
[System.Serializable]
public class Medal_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _ResourceIndex = string.Empty;
    public float[] a_EffectValue = new float[0]; // level 1, 2, 3
}
