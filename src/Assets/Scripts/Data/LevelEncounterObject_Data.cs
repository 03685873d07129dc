/*
 * Serializable tuning for one encounter object: an index, a rate, min, max and limit times, a
 * speed range, a reward count range and a list of int resource indices, with a copy constructor.
 */
using System.Collections.Generic;

[System.Serializable]
public class LevelEncounterObject_Data
{
    public int _Index;
    public float _Rate;
    public float _MinTime;
    public float _MaxTime;
    public float _LimitTime;
    public float _MinSpeed;
    public float _MaxSpeed;
    public int _MinRewardCount;
    public int _MaxRewardCount;
    public List<int> l_PlaneResource = new List<int>();

    public LevelEncounterObject_Data()
    {
    }

    public LevelEncounterObject_Data(LevelEncounterObject_Data data)
    {
        _Index = data._Index;
        _Rate = data._Rate;
        _MinTime = data._MinTime;
        _MaxTime = data._MaxTime;
        _LimitTime = data._LimitTime;
        _MinSpeed = data._MinSpeed;
        _MaxSpeed = data._MaxSpeed;
        _MinRewardCount = data._MinRewardCount;
        _MaxRewardCount = data._MaxRewardCount;
        // A new list, so changes to the copy's resource indices leave the source's list untouched.
        l_PlaneResource = new List<int>(data.l_PlaneResource);
    }
}
