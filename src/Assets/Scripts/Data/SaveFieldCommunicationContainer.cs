// What a save keeps of a field communication item (ES2UserType_SaveFieldCommunicationContainer): its index, used or not.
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
