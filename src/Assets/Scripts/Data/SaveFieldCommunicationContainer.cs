/// <summary>
/// Serializable save record of _Index and _IsUsed, which start at 0 and false.
/// </summary>
[System.Serializable]
public class SaveFieldCommunicationContainer
{
    public int _Index;
    public bool _IsUsed;

    public SaveFieldCommunicationContainer()
    {
        _Index = 0;
        _IsUsed = false;
    }
}
