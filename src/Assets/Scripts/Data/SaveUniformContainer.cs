using System.Collections.Generic;

// What a save keeps of a uniform (ES2UserType_SaveUniformContainer): its index, the medals set on it, owned or not.
[System.Serializable]
public class SaveUniformContainer
{
    public int _UniformIndex;
    public List<int> l_MedalIndex;
    public bool _IsGet;

    public SaveUniformContainer()
    {
        _UniformIndex = 0;
        l_MedalIndex = new List<int>();
        _IsGet = false;
    }
}
