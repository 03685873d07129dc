// What a save keeps of a camouflage (ES2UserType_SaveDecalContainer): its index, owned or not.
[System.Serializable]
public class SaveDecalContainer
{
    public int _PlaneDecalIndex;
    public bool _IsGet;

    public SaveDecalContainer()
    {
        _PlaneDecalIndex = 0;
        _IsGet = false;
    }
}
