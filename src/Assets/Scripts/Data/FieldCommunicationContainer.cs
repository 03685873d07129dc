// _IsUsed: permanent items only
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
        // Creates the data object so a new container never holds null data.
        _FieldCommunication_Data = new FieldCommunication_Data();
    }
}
