/// <summary>
/// Serializable record of the fame a medal craft needs, with a copy constructor.
/// </summary>
[System.Serializable]
public class MedalCraft_Data
{
    public int _NeedFame;

    public MedalCraft_Data()
    {
    }

    public MedalCraft_Data(MedalCraft_Data data)
    {
        _NeedFame = data._NeedFame;
    }
}
