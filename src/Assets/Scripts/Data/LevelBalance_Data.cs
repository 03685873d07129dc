/// <summary>
/// Serializable balance record for the stages between _MinStage and _MaxStage. It holds the wave
/// count and enemy set, and default HP and damage for regular enemies, aces, bosses and the
/// zeppelin. It also holds ace and order rates and counts, and reward defaults with their factors.
/// </summary>
[System.Serializable]
public class LevelBalance_Data
{
    public int _MinStage;
    public int _MaxStage;
    public int _WaveCount;
    public int _WaveEnemyIndex;
    public int _EnemyHPDefault;
    public int _EnemyDamageDefault;
    public int _AceIndex;
    public float _AceRate;
    public int _LimitAceRate;
    public int _AceHPDefault;
    public int _AceDamageDefault;
    public int _AceReward;
    public float _AceRewardFactor;
    public int _BossIndex;
    public int _BossCount;
    public int _BossHPDefault;
    public int _BossDamageDefault;
    public int _BossReward;
    public int _ZeppelinHPDefault;
    public int _ZeppelinDamageDefault;
    public int _AirRewardDefault;
    public float _AirRewardFactor;
    /// <summary>
    /// Unlike the int _AirRewardDefault, this default is a float and can carry fractions.
    /// </summary>
    public float _GroundRewardDefault;
    public float _GroundRewardFactor;
    public float _AirWarsituation;
    public float _OrderRate;
    public int _OrderCount;

    public LevelBalance_Data()
    {
    }

    /// <summary>
    /// Copies all 27 fields one by one, and all of them are value types. A field added to the class
    /// needs its own line here, or copies keep the default for that field.
    /// </summary>
    public LevelBalance_Data(LevelBalance_Data data)
    {
        _MinStage = data._MinStage;
        _MaxStage = data._MaxStage;
        _WaveCount = data._WaveCount;
        _WaveEnemyIndex = data._WaveEnemyIndex;
        _EnemyHPDefault = data._EnemyHPDefault;
        _EnemyDamageDefault = data._EnemyDamageDefault;
        _AceIndex = data._AceIndex;
        _AceRate = data._AceRate;
        _LimitAceRate = data._LimitAceRate;
        _AceHPDefault = data._AceHPDefault;
        _AceDamageDefault = data._AceDamageDefault;
        _AceReward = data._AceReward;
        _AceRewardFactor = data._AceRewardFactor;
        _BossIndex = data._BossIndex;
        _BossCount = data._BossCount;
        _BossHPDefault = data._BossHPDefault;
        _BossDamageDefault = data._BossDamageDefault;
        _BossReward = data._BossReward;
        _ZeppelinHPDefault = data._ZeppelinHPDefault;
        _ZeppelinDamageDefault = data._ZeppelinDamageDefault;
        _AirRewardDefault = data._AirRewardDefault;
        _AirRewardFactor = data._AirRewardFactor;
        _GroundRewardDefault = data._GroundRewardDefault;
        _GroundRewardFactor = data._GroundRewardFactor;
        _AirWarsituation = data._AirWarsituation;
        _OrderRate = data._OrderRate;
        _OrderCount = data._OrderCount;
    }
}
