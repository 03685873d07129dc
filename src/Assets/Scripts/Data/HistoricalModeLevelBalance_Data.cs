/*
 * Serializable balance record for one historical event. It holds the player's plane and ace
 * indexes, resource lists for planes, plane icons and enemy planes, and the enemy wave index. It
 * also holds default HP, damage, reward and experience values for enemies and the ace.
 */
using System.Collections.Generic;

[System.Serializable]
public class HistoricalModeLevelBalance_Data
{
    public int _EventNum;
    public int _UserPlaneIndex;
    public int _UserAceIndex;
    public List<string> l_PlaneResource = new List<string>();
    public List<string> l_PlaneIconResource = new List<string>();
    public int _WaveEnemyIndex;
    public List<string> l_EnemyPlaneResource = new List<string>();
    public int _EnemyHPDefault;
    public int _EnemyDamageDefault;
    public int _AceIndex;
    public string _AceIconResource = string.Empty;
    public int _AceHPDefault;
    public int _AceDamageDefault;
    public int _AirRewardDefault;
    public int _AceReward;
    public int _EnemyGetExp;
    public int _AceGetExp;

    public HistoricalModeLevelBalance_Data()
    {
    }

    /// <summary>
    /// Builds new lists for the three list fields and copies the rest by value, so changing a
    /// copy's lists leaves the source's lists alone. A field added later needs its own line here.
    /// </summary>
    public HistoricalModeLevelBalance_Data(HistoricalModeLevelBalance_Data data)
    {
        _EventNum = data._EventNum;
        _UserPlaneIndex = data._UserPlaneIndex;
        _UserAceIndex = data._UserAceIndex;
        l_PlaneResource = new List<string>(data.l_PlaneResource);
        l_PlaneIconResource = new List<string>(data.l_PlaneIconResource);
        _WaveEnemyIndex = data._WaveEnemyIndex;
        l_EnemyPlaneResource = new List<string>(data.l_EnemyPlaneResource);
        _EnemyHPDefault = data._EnemyHPDefault;
        _EnemyDamageDefault = data._EnemyDamageDefault;
        _AceIndex = data._AceIndex;
        _AceIconResource = data._AceIconResource;
        _AceHPDefault = data._AceHPDefault;
        _AceDamageDefault = data._AceDamageDefault;
        _AirRewardDefault = data._AirRewardDefault;
        _AceReward = data._AceReward;
        _EnemyGetExp = data._EnemyGetExp;
        _AceGetExp = data._AceGetExp;
    }
}
