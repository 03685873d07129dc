// What a save keeps of the ad buffs (ES2UserType_SaveAdsContainer): the 4 buff indexes, their levels and the shared timer.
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
