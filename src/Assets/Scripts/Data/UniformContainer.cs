using System.Collections.Generic;

// A commander's uniform (LocalGame_Data.l_UniformContainer, built from the CommanderUniform table): owned or not, and the
// medals set on it, by medal index (l_MedalIndex, saved) and by place in LocalGame_Data.l_MedalContainer (l_MedalListNum).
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
