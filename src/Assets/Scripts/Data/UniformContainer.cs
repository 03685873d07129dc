/*
 * Serializable state of one uniform: its index, two medal lists, whether it is owned and its
 * uniform data, starting empty and not owned.
 */
using System.Collections.Generic;

[System.Serializable]
public class UniformContainer
{
    public int _UniformIndex;
    public List<int> l_MedalIndex;
    public List<int> l_MedalListNum;
    public bool _IsGet;
    public Uniform_Data _Uniform_Data;

    public UniformContainer()
    {
        _UniformIndex = 0;
        l_MedalIndex = new List<int>();
        l_MedalListNum = new List<int>();
        _IsGet = false;
        _Uniform_Data = new Uniform_Data();
    }
}
