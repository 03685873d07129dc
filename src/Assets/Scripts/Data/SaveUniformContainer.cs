/*
 * Serializable save record of _UniformIndex, _IsGet and an l_MedalIndex list, which the
 * constructor creates empty.
 */
using System.Collections.Generic;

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
