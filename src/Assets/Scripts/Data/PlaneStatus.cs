/*
 * Holds a plane's live combat and flight stats, built from a Plane_Data definition or copied from
 * another PlaneStatus. Building from Plane_Data fills health to maximum and then derives the best
 * turn speed by sampling speeds through FlyingStatus.TurnSpeedAt. Copying from PlaneStatus takes
 * current health and the already derived turn values as they are. The health methods keep _Health
 * within 0.._MaxHealth, and CheckHealth reports it as a 0..1 fraction.
 */
using UnityEngine;

[System.Serializable]
public class PlaneStatus
{
    public int _Index;
    public string _NameIndex = string.Empty;

    /// <summary>
    /// Current health, clamped to 0.._MaxHealth by ChangeHealth and RefreshHealth.
    /// </summary>
    public int _Health;
    public int _MaxHealth;

    public int _Atk_Damage01;
    public float _Atk_BulletSpeed01;
    public float _Atk_BurstSpeed01;
    public float _Atk_FireAngle;
    public float _SoundTime;

    public float _MinMoveSpeed;
    public float _MaxMoveSpeed;
    public float _CorrectionTurnSpeed;
    public float _OptimizedSpeedOfTurn;     //speed of the shortest turn radius
    /// <summary>
    /// Turn rate in degrees per second at _OptimizedSpeedOfTurn, computed by
    /// OptimizedTurnSpeedSetting rather than copied from Plane_Data.
    /// </summary>
    public float _OptimizedTurnAnglePerSec;
    public float _GF_Regist;

    public float _AI_SearchAngle;
    public float _AI_SearchRange;
    public float _AI_AimAngle;
    public float _AI_MinLatency;
    public float _AI_MaxLatency;

    public float _CriticalRate;
    public float _CriticalResist;
    public float _FireRate;
    public float _FireResist;
    public float _FireSuppressionTime;
    public float _BreakRate;
    public float _BreakResist;
    public float _BreakTime;

    public float _BudgetBonus;

    public string _EffectResourceIndex01 = string.Empty;
    public string _HitEffectResourceIndex = string.Empty;
    public string _DieEffectResourceIndex = string.Empty;
    public string _CriticalEffectResourceIndex = string.Empty;
    public string _FireEffectResourceIndex = string.Empty;
    public string _BreakEffectResourceIndex = string.Empty;
    public string _BombEffect = string.Empty;

    public PlaneStatus()
    {
    }

    public PlaneStatus(Plane_Data data)
    {
        SetPlaneStatus(data);
    }

    public PlaneStatus(PlaneStatus data)
    {
        SetPlaneStatus(data);
    }

    public void SetPlaneStatus(Plane_Data data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        // The definition's _Health is the maximum, and a new status starts at full health.
        _MaxHealth = data._Health;
        _Health = _MaxHealth;
        _Atk_Damage01 = data._Atk_Damage01;
        _Atk_BulletSpeed01 = data._Atk_BulletSpeed01;
        _Atk_BurstSpeed01 = data._Atk_BurstSpeed01;
        _Atk_FireAngle = data._Atk_FireAngle;
        _SoundTime = data._SoundTime;
        _MinMoveSpeed = data._MinMoveSpeed;
        _MaxMoveSpeed = data._MaxMoveSpeed;
        _CorrectionTurnSpeed = data._CorrectionTurnSpeed;
        _GF_Regist = data._GF_Regist;
        _AI_SearchAngle = data._AI_SearchAngle;
        _AI_SearchRange = data._AI_SearchRange;
        _AI_AimAngle = data._AI_AimAngle;
        _AI_MinLatency = data._AI_MinLatency;
        _AI_MaxLatency = data._AI_MaxLatency;
        _CriticalRate = data._CriticalRate;
        _CriticalResist = data._CriticalResist;
        _FireRate = data._FireRate;
        _FireResist = data._FireResist;
        _FireSuppressionTime = data._FireSuppressionTime;
        _BreakRate = data._BreakRate;
        _BreakResist = data._BreakResist;
        _BreakTime = data._BreakTime;
        _BudgetBonus = data._BudgetBonus;
        _EffectResourceIndex01 = data._EffectResourceIndex01;
        _HitEffectResourceIndex = data._HitEffectResourceIndex;
        _DieEffectResourceIndex = data._DieEffectResourceIndex;
        _CriticalEffectResourceIndex = data._CriticalEffectResourceIndex;
        _FireEffectResourceIndex = data._FireEffectResourceIndex;
        _BreakEffectResourceIndex = data._BreakEffectResourceIndex;
        _BombEffect = data._BombEffect;

        // Runs after the copies above, since it reads the speed and correction fields just set.
        OptimizedTurnSpeedSetting();
    }

    /// <summary>
    /// Copies every field, including current health and the derived turn values, without re-running
    /// OptimizedTurnSpeedSetting or clamping health.
    /// </summary>
    public void SetPlaneStatus(PlaneStatus data)
    {
        _Index = data._Index;
        _NameIndex = data._NameIndex;
        _Health = data._Health;
        _MaxHealth = data._MaxHealth;
        _Atk_Damage01 = data._Atk_Damage01;
        _Atk_BulletSpeed01 = data._Atk_BulletSpeed01;
        _Atk_BurstSpeed01 = data._Atk_BurstSpeed01;
        _Atk_FireAngle = data._Atk_FireAngle;
        _SoundTime = data._SoundTime;
        _MinMoveSpeed = data._MinMoveSpeed;
        _MaxMoveSpeed = data._MaxMoveSpeed;
        _CorrectionTurnSpeed = data._CorrectionTurnSpeed;
        _OptimizedSpeedOfTurn = data._OptimizedSpeedOfTurn;
        _OptimizedTurnAnglePerSec = data._OptimizedTurnAnglePerSec;
        _GF_Regist = data._GF_Regist;
        _AI_SearchAngle = data._AI_SearchAngle;
        _AI_SearchRange = data._AI_SearchRange;
        _AI_AimAngle = data._AI_AimAngle;
        _AI_MinLatency = data._AI_MinLatency;
        _AI_MaxLatency = data._AI_MaxLatency;
        _CriticalRate = data._CriticalRate;
        _CriticalResist = data._CriticalResist;
        _FireRate = data._FireRate;
        _FireResist = data._FireResist;
        _FireSuppressionTime = data._FireSuppressionTime;
        _BreakRate = data._BreakRate;
        _BreakResist = data._BreakResist;
        _BreakTime = data._BreakTime;
        _BudgetBonus = data._BudgetBonus;
        _EffectResourceIndex01 = data._EffectResourceIndex01;
        _HitEffectResourceIndex = data._HitEffectResourceIndex;
        _DieEffectResourceIndex = data._DieEffectResourceIndex;
        _CriticalEffectResourceIndex = data._CriticalEffectResourceIndex;
        _FireEffectResourceIndex = data._FireEffectResourceIndex;
        _BreakEffectResourceIndex = data._BreakEffectResourceIndex;
        _BombEffect = data._BombEffect;
    }

    public float CheckHealth()
    {
        // A zero or negative maximum reports 0 instead of dividing by it.
        if (_MaxHealth <= 0)
        {
            return 0f;
        }

        // e.g. 30 of 120 gives 0.25.
        return Mathf.Clamp01((float)_Health / _MaxHealth);
    }

    public void ChangeHealth(int value)
    {
        // Positive values heal and negative ones damage: 50 of 100 with -80 gives 0, and with +80
        // gives 100.
        _Health = Mathf.Clamp(_Health + value, 0, _MaxHealth);
    }

    public void ResetHealth()
    {
        _Health = _MaxHealth;
    }

    public void RefreshHealth(int lastHealth)
    {
        // Sets health to a given value, clamped: 150 with a maximum of 120 becomes 120.
        _Health = Mathf.Clamp(lastHealth, 0, _MaxHealth);
    }

    public void OptimizedTurnSpeedSetting()
    {
        FlyingStatus flyingStatus = new FlyingStatus(this);
        // The minimum-speed values are not entered into the radius comparison, so any sample with
        // a positive turn rate replaces them.
        _OptimizedSpeedOfTurn = _MinMoveSpeed;
        _OptimizedTurnAnglePerSec = flyingStatus.TurnSpeedAt(_MinMoveSpeed, _MinMoveSpeed, _CorrectionTurnSpeed);

        float shortestRadius = Mathf.Infinity;

        // Samples 100 speeds from 1% to 100% of the way from min to max: min 100 and max 200 gives
        // 101, 102 … 200.
        for (int i = 1; i <= 100; i++)
        {
            float speed = Mathf.Lerp(_MinMoveSpeed, _MaxMoveSpeed, i * 0.01f);
            float turnSpeed = flyingStatus.TurnSpeedAt(speed, _MinMoveSpeed, _CorrectionTurnSpeed);

            // Skips non-positive turn rates, which would give an infinite or negative radius.
            if (turnSpeed <= 0f)
            {
                continue;
            }

            // Radius is speed over angular speed in radians: 150 at 30 degrees per second gives
            // 150 / 0.5236 ≈ 286.5.
            float radius = speed / (turnSpeed * Mathf.Deg2Rad);

            // Strict less-than keeps the slowest speed among equal radii, since speeds rise with
            // i.
            if (radius < shortestRadius)
            {
                shortestRadius = radius;
                _OptimizedSpeedOfTurn = speed;
                _OptimizedTurnAnglePerSec = turnSpeed;
            }
        }
    }
}
