/// <summary>
/// Serializable save record with four-slot a_Index and a_Level arrays, which start as null strings
/// and zeros, plus _Timer.
/// </summary>
[System.Serializable]
public class SaveAdsContainer
{
    public string[] a_Index;
    public int[] a_Level;
    public float _Timer;

    public SaveAdsContainer()
    {
        a_Index = new string[4];
        a_Level = new int[4];
        _Timer = 0;
    }
}
