// A field communication item bought with Orders (LocalGame_Data.l_FieldCommunicationContainer, built from its table);
// _IsUsed for the permanent ones (see LocalGame_Data.UseFieldCommunication).
[System.Serializable]
public class FieldCommunicationContainer
{
    public int _Index;
    public bool _IsUsed;
    public FieldCommunication_Data _FieldCommunication_Data;

    public FieldCommunicationContainer()
    {
        _Index = 0;
        _IsUsed = false;
        _FieldCommunication_Data = new FieldCommunication_Data();
    }
}
