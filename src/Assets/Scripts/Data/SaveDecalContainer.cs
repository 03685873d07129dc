/// <summary>
/// Serializable save record of _PlaneDecalIndex and _IsGet, which start at 0 and false.
/// </summary>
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
