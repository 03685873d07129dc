/*
 * Serializable plane definition: text and resource keys, item indices, health, attack, status
 * effect rates and resists, movement and turn values, AI search and aim values, sound timing,
 * budget bonus and effect keys. PlaneStatus.SetPlaneStatus(Plane_Data) turns it into a live
 * status.
 */
using System.Collections.Generic;

[System.Serializable]
public class Plane_Data
{
    public int _Index;
    public string _NameIndex = string.Empty;
    public string _DescriptionIndex = string.Empty;
    public string _PlaneResource = "None"; // "None": no plane (empty slot, index 0)
    /// <summary>
    /// Defaults to "None" like _PlaneResource.
    /// </summary>
    public string _PlanIconResource = "None";
    public List<int> l_ItemIndex = new List<int>();
    /// <summary>
    /// Becomes PlaneStatus._MaxHealth and the starting health.
    /// </summary>
    public int _Health;
    public int _Atk_Damage01;
    public float _Atk_BulletSpeed01;
    public float _Atk_BurstSpeed01;
    public float _Atk_FireAngle;
    public float _FireRate;
    public float _CriticalRate;
    public float _BreakRate;
    public float _FireResist;
    public float _CriticalResist;
    public float _BreakResist;
    public float _FireSuppressionTime;
    public float _BreakTime;
    /// <summary>
    /// With _MinMoveSpeed, the range PlaneStatus.OptimizedTurnSpeedSetting samples, lerping from
    /// the minimum to this maximum.
    /// </summary>
    public float _MaxMoveSpeed;
    public float _MinMoveSpeed;
    /// <summary>
    /// Passed to FlyingStatus.TurnSpeedAt when PlaneStatus derives its turn values.
    /// </summary>
    public float _CorrectionTurnSpeed;
    /// <summary>
    /// Copied only between Plane_Data objects; PlaneStatus computes its own value instead of
    /// reading this one.
    /// </summary>
    public float _OptimizedTurnAnglePerSec;
    public float _AI_SearchAngle;
    public float _AI_SearchRange;
    public float _AI_AimAngle;
    public float _AI_MinLatency;
    public float _AI_MaxLatency;
    public float _GF_Regist;
    public float _SoundTime;
    public float _BudgetBonus;
    public string _HitEffectResourceIndex = string.Empty;
    public string _FireEffectResourceIndex = string.Empty;
    public string _CriticalEffectResourceIndex = string.Empty;
    public string _BreakEffectResourceIndex = string.Empty;
    public string _DieEffectResourceIndex = string.Empty;
    public string _EffectResourceIndex01 = string.Empty;
    /// <summary>
    /// Copied into PlaneStatus._BombEffect along with the other effect keys.
    /// </summary>
    public string _BombEffect = string.Empty;

    public Plane_Data()
    {
    }

    /// <summary>
    /// Every field is copied, and l_ItemIndex gets a new list so the copy's item indices can change
    /// independently.
    /// </summary>
    public Plane_Data(Plane_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _DescriptionIndex = data._DescriptionIndex;
        _PlaneResource = data._PlaneResource;
        _PlanIconResource = data._PlanIconResource;
        l_ItemIndex = new List<int>(data.l_ItemIndex);
        _Health = data._Health;
        _Atk_Damage01 = data._Atk_Damage01;
        _Atk_BulletSpeed01 = data._Atk_BulletSpeed01;
        _Atk_BurstSpeed01 = data._Atk_BurstSpeed01;
        _Atk_FireAngle = data._Atk_FireAngle;
        _FireRate = data._FireRate;
        _CriticalRate = data._CriticalRate;
        _BreakRate = data._BreakRate;
        _FireResist = data._FireResist;
        _CriticalResist = data._CriticalResist;
        _BreakResist = data._BreakResist;
        _FireSuppressionTime = data._FireSuppressionTime;
        _BreakTime = data._BreakTime;
        _MaxMoveSpeed = data._MaxMoveSpeed;
        _MinMoveSpeed = data._MinMoveSpeed;
        _CorrectionTurnSpeed = data._CorrectionTurnSpeed;
        _OptimizedTurnAnglePerSec = data._OptimizedTurnAnglePerSec;
        _AI_SearchAngle = data._AI_SearchAngle;
        _AI_SearchRange = data._AI_SearchRange;
        _AI_AimAngle = data._AI_AimAngle;
        _AI_MinLatency = data._AI_MinLatency;
        _AI_MaxLatency = data._AI_MaxLatency;
        _GF_Regist = data._GF_Regist;
        _SoundTime = data._SoundTime;
        _BudgetBonus = data._BudgetBonus;
        _HitEffectResourceIndex = data._HitEffectResourceIndex;
        _FireEffectResourceIndex = data._FireEffectResourceIndex;
        _CriticalEffectResourceIndex = data._CriticalEffectResourceIndex;
        _BreakEffectResourceIndex = data._BreakEffectResourceIndex;
        _DieEffectResourceIndex = data._DieEffectResourceIndex;
        _EffectResourceIndex01 = data._EffectResourceIndex01;
        _BombEffect = data._BombEffect;
    }
}
