/// <summary>
/// Serializable customisable status: an index, name and status keys, a rate and an int min and max
/// range, with a field-by-field copy constructor.
/// </summary>
[System.Serializable]
public class PlaneCustomStatus_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _StatusIndex = string.Empty;
    public float _StatusRate;
    public int _MinStatusRange;
    public int _MaxStatusRange;

    public PlaneCustomStatus_Data()
    {
    }

    public PlaneCustomStatus_Data(PlaneCustomStatus_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _StatusIndex = data._StatusIndex;
        _StatusRate = data._StatusRate;
        _MinStatusRange = data._MinStatusRange;
        _MaxStatusRange = data._MaxStatusRange;
    }
}
