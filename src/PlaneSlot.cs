/*
 * Tracks one friendly plane's pilot: a retire countdown, kill and experience levels, a six-skill
 * kit with durations and cooldowns, team-wide buff factors, and a short log of matched skill
 * situations. Refresh is the update entry point. Unless the historical-mode container reports a
 * win or loss, it runs RetireControl, then SkillControl, then advances the LogControl iterator by
 * one step. The slot drives l_LegionList[1].l_Data[_PlaneNum] and shares that index with the
 * manager's l_PlaneSlot list, so several ace skills write buff factors into every slot at once.
 * SetData must run before anything else, because it creates the lists and the iterator;
 * RetireControl and AcePromotion rebuild parts of that state later.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;



/// <summary>
/// Unity stores and shows only the public fields here; _PlaneNum, _RetireTimeInterval and
/// _LogControlIE are private and are set again by SetData.
/// </summary>
[System.Serializable]
public class PlaneSlot
{
    /// <summary>
    /// Index of this slot's plane in l_LegionList[1].l_Data, and by the same number of this slot in
    /// the manager's l_PlaneSlot list.
    /// </summary>
    int _PlaneNum;

    /// <summary>
    /// Base retire countdown in seconds, set to 15 by SetData and shortened by
    /// _SkillBuffRetireTimeFactor in SetRetire.
    /// </summary>
    float _RetireTimeInterval;
    /// <summary>
    /// Seconds left before the retired plane returns. Exactly 0 means not retiring, which both
    /// RetireControl and IsRetire rely on.
    /// </summary>
    public float _RetireTime;

    public string _PilotNation;
    public string _PilotName;
    public int _PilotIconNum;

    /// <summary>
    /// Kill count survives AcePromotion but is cleared when a non-ace pilot finishes retiring.
    /// </summary>
    public int _KillCount;
    /// <summary>
    /// Raised by LevelUp and cleared by LevelCheck, AcePromotion, SetData and a non-ace retire.
    /// </summary>
    public bool _IsLevelUp;
    /// <summary>
    /// Level runs from 0 up to the exp table's entry count; IsLevelMax tests for that top value.
    /// </summary>
    public int _Level;
    public float _Exp;
    public float _MaxExp;
    public bool _IsAce;
    public int _SkillGetCount;
    /// <summary>
    /// The four skill lists run in parallel with six entries each, indexed by the skill number used
    /// in SkillUse, SkillLearn and the log.
    /// </summary>
    public List<HistoricalModeSkill_Data> l_SkillData;
    public List<bool> l_SkillGet;
    /// <summary>
    /// Remaining active seconds. While this is above 0, the matching cooldown is held rather than
    /// counted down.
    /// </summary>
    public List<float> l_SkillDurationTime;
    public List<float> l_SkillCoolTime;

    /// <summary>
    /// Buff factors are fractions (0.2 means 20%) written by ace skills, often into every slot at
    /// once. _SkillBuffRepairTime is instead a Time.time deadline for the next Ace_3_3 heal.
    /// </summary>
    public float _SkillBuffDamageFactor;
    public float _SkillBuffCoolTimeFactor;
    public float _SkillBuffRewardFactor;
    public float _SkillBuffRepairTime;
    public float _SkillBuffRetireTimeFactor;

    /// <summary>
    /// Matched situations, newest first, holding at most four entries. l_LogSkillNum01/02 run in
    /// parallel and hold this slot's skill numbers tied to each entry, or -1.
    /// </summary>
    public List<HistoricalModeSituation_Data> l_LogData;
    public List<int> l_LogSkillNum01;
    public List<int> l_LogSkillNum02;
    /// <summary>
    /// Counters of log entries added and removed; they restart at 0 whenever the log is reset.
    /// </summary>
    public int _LogAddCount;
    public int _LogRemoveCount;

    /// <summary>
    /// Iterator over LogControl, stepped by hand. When the log is reset it is replaced rather than
    /// resumed.
    /// </summary>
    IEnumerator _LogControlIE;

    public PlaneSlot() { }

    /// <summary>
    /// Sets up a fresh non-ace pilot for plane planeNum. Every list and the log iterator are
    /// created here, so this must run before Refresh.
    /// </summary>
    public void SetData(int planeNum)
    {
        _PlaneNum = planeNum;

        _RetireTimeInterval = 15f;
        _RetireTime = 0f;

        _PilotNation = Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeLevel_Data._Nation;
        _PilotName = HistoricalMode_Manager._HistoricalMode_Manager.GetName();
        _PilotIconNum = HistoricalMode_Manager._HistoricalMode_Manager.GetPilotIconNum();

        _KillCount = 0;
        _IsLevelUp = false;
        _Level = 0;
        _Exp = 0f;
        // Experience needed to leave level 0, read from the exp table entry for the current level.
        _MaxExp = Load_Manager._Load_Manager.SetHistoricalModeExpData(_Level)._MaxExp;
        _IsAce = false;
        _SkillGetCount = 0;
        l_SkillData = new List<HistoricalModeSkill_Data>();
        l_SkillGet = new List<bool>();
        l_SkillDurationTime = new List<float>();
        l_SkillCoolTime = new List<float>();

        _SkillBuffDamageFactor = 0f;
        _SkillBuffCoolTimeFactor = 0f;
        _SkillBuffRewardFactor = 0f;
        _SkillBuffRepairTime = 0f;
        _SkillBuffRetireTimeFactor = 0f;

        // Loads the six non-ace skills from entry 0 of the skill table, so l_SortByType needs at
        // least six items.
        for (int i = 0; i < 6; i++)
        {
            l_SkillData.Add(new HistoricalModeSkill_Data(Load_Manager._Load_Manager._SOHistoricalModeSkill_Data.l_Data[0].l_SortByType[i]));
            l_SkillGet.Add(false);
            l_SkillDurationTime.Add(0f);
            l_SkillCoolTime.Add(0f);
        }

        l_LogData = new List<HistoricalModeSituation_Data>();
        l_LogSkillNum01 = new List<int>();
        l_LogSkillNum02 = new List<int>();
        _LogAddCount = 0;
        _LogRemoveCount = 0;
        // Calling LogControl only creates the iterator; none of its body runs until the first
        // MoveNext in Refresh.
        _LogControlIE = LogControl();
    }

    /// <summary>
    /// A win or loss freezes the retire, skill and log timers together. The order matters:
    /// RetireControl may replace _LogControlIE, so the MoveNext that follows starts the fresh log
    /// at once.
    /// </summary>
    public void Refresh()
    {
        if (Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsWin()
            || Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.IsLose()
            )
            return;

        RetireControl();
        SkillControl();
        _LogControlIE.MoveNext();
    }

    /// <summary>
    /// Starts the retire countdown, shortened by the retire factor. Example: a factor of 0.2 gives
    /// 15 - 3 = 12 seconds.
    /// </summary>
    public void SetRetire()
    {
        _RetireTime = _RetireTimeInterval - _RetireTimeInterval * _SkillBuffRetireTimeFactor;
    }

    public bool IsRetire()
    {
        return _RetireTime > 0;
    }

    public void RetireControl()
    {
        if (_RetireTime == 0)
            return;

        // Counts down by frame time. The clamp's upper bound is the current value, so the time
        // only falls and stops at exactly 0 for the checks around it.
        _RetireTime = Mathf.Clamp(_RetireTime - Time.deltaTime, 0f, _RetireTime);

        // 후퇴 중
        if (_RetireTime > 0f)
            return;

        // 후퇴 완료
        if (!_IsAce)
        {
            // A non-ace pilot is replaced by a new one with a fresh name, icon and progression.
            // Learned flags and timers are cleared, but the skill data is kept. An ace keeps all
            // of this and loses only the log below.
            _PilotName = HistoricalMode_Manager._HistoricalMode_Manager.GetName();
            _PilotIconNum = HistoricalMode_Manager._HistoricalMode_Manager.GetPilotIconNum();

            _KillCount = 0;
            _IsLevelUp = false;
            _Level = 0;
            _Exp = 0f;
            _MaxExp = Load_Manager._Load_Manager.SetHistoricalModeExpData(_Level)._MaxExp;
            _SkillGetCount = 0;

            _SkillBuffDamageFactor = 0f;
            _SkillBuffCoolTimeFactor = 0f;
            _SkillBuffRewardFactor = 0f;
            _SkillBuffRepairTime = 0f;
            _SkillBuffRetireTimeFactor = 0f;

            for (int i = 0; i < 6; i++)
            {
                l_SkillGet[i] = false;
                l_SkillDurationTime[i] = 0f;
                l_SkillCoolTime[i] = 0f;
            }
        }

        // The log is reset for every pilot, ace or not. A new iterator is needed because the old
        // one ends with yield break once the plane's health reads 0.
        l_LogData = new List<HistoricalModeSituation_Data>();
        l_LogSkillNum01 = new List<int>();
        l_LogSkillNum02 = new List<int>();
        _LogAddCount = 0;
        _LogRemoveCount = 0;
        _LogControlIE = LogControl();

        // Retry runs on the same legion plane only after the state above has been reset.
        HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum].Retry();
    }

    /// <summary>
    /// Turns this slot into an ace. Level and experience restart from 0, the skill kit is replaced
    /// with entry 1 of the skill table, and buffs, timers and log are cleared. Kill count, pilot
    /// name and icon are kept.
    /// </summary>
    public void AcePromotion()
    {
        _IsLevelUp = false;
        _Level = 0;
        _Exp = 0f;
        _MaxExp = Load_Manager._Load_Manager.SetHistoricalModeExpData(_Level)._MaxExp;
        _IsAce = true;
        _SkillGetCount = 0;
        l_SkillData = new List<HistoricalModeSkill_Data>();
        l_SkillGet = new List<bool>();
        l_SkillDurationTime = new List<float>();
        l_SkillCoolTime = new List<float>();

        _SkillBuffDamageFactor = 0f;
        _SkillBuffCoolTimeFactor = 0f;
        _SkillBuffRewardFactor = 0f;
        _SkillBuffRepairTime = 0f;
        _SkillBuffRetireTimeFactor = 0f;

        for (int i = 0; i < 6; i++)
        {
            l_SkillData.Add(new HistoricalModeSkill_Data(Load_Manager._Load_Manager._SOHistoricalModeSkill_Data.l_Data[1].l_SortByType[i]));
            l_SkillGet.Add(false);
            l_SkillDurationTime.Add(0f);
            l_SkillCoolTime.Add(0f);
        }

        l_LogData = new List<HistoricalModeSituation_Data>();
        l_LogSkillNum01 = new List<int>();
        l_LogSkillNum02 = new List<int>();
        _LogAddCount = 0;
        _LogRemoveCount = 0;
        _LogControlIE = LogControl();

        HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum].RuntimeAceCustom();
    }

    /// <summary>
    /// Credits a kill to this slot. A who above 1 returns with nothing counted. Targets 2 and 4
    /// pick the reward and exp columns; any other target still counts the kill but pays 0 and gives
    /// 0 exp.
    /// </summary>
    public void GetReward(int who, int target)
    {
        if (who > 1)
            return;

        _KillCount++;
        // While the cooldown buff is on, each kill cuts the ace's cooldowns. A non-ace passes this
        // to the first ace slot in l_PlaneSlot; an ace uses l_PlaneSlot[_PlaneNum], which is its
        // own slot.
        if (_SkillBuffCoolTimeFactor > 0)
        {
            if (!_IsAce)
            {
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; i++)
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._IsAce)
                    {
                        HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i].BuffCoolTime();
                        break;
                    }
            }
            else
                HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].BuffCoolTime();
        }

        // 보상
        int reward = 0;
        int exp = 0;

        // Clamps the wave into the balance table, so late waves reuse the last row. Example: wave
        // 12 with 10 rows reads row 9.
        int waveCheck = Mathf.Clamp(HistoricalMode_Manager._HistoricalMode_Manager._WaveCount, 0, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count - 1);

        if (target == 2)//Flag_03_01_Air
        {
            reward = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCheck]._AirRewardDefault;
            exp = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCheck]._EnemyGetExp;
        }
        else if (target == 4)//Flag_03_04_2ToAce
        {
            reward = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCheck]._AceReward;
            exp = Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCheck]._AceGetExp;
        }

        // The reward bonus is rounded and added on top. Example: a reward of 100 with factor 0.25
        // becomes 125.
        if (_SkillBuffRewardFactor > 0)
            reward += Mathf.RoundToInt(reward * _SkillBuffRewardFactor);

        Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeMD.Plus(reward);

        LevelUp(exp);
    }

    /// <summary>
    /// Adds exp and carries any excess through as many levels as it covers. Example: exp 0, max
    /// 100, gain 250 gives level 1 with 150 left; if level 1 needs 120, that gives level 2 with 30
    /// left and the next requirement loaded.
    /// </summary>
    void LevelUp(int exp)
    {
        if (IsLevelMax())
            return;

        _Exp += exp;

        while (true)
        {
            if (_Exp >= _MaxExp)
            {
                _IsLevelUp = true;

                _Level++;
                // At the top level the bar is parked with _Exp 0 and _MaxExp 1, and the IsLevelMax
                // guard at the top of the method blocks further gains.
                if (IsLevelMax())
                {
                    _Exp = 0f;
                    _MaxExp = 1;
                }
                else
                {
                    _Exp -= _MaxExp;
                    _MaxExp = Load_Manager._Load_Manager.SetHistoricalModeExpData(_Level)._MaxExp;
                }
            }
            else
                break;
        }
    }

    /// <summary>
    /// Levels run from 0 to the exp table's entry count, so the maximum equals that count rather
    /// than count - 1.
    /// </summary>
    public bool IsLevelMax()
    {
        return _Level == Load_Manager._Load_Manager._SOHistoricalModeExp_Data.l_Data.Count;
    }

    public void LevelCheck()
    {
        _IsLevelUp = false;
    }

    public string Level()
    {
        return "Lv " + _Level.ToString();
    }

    /// <summary>
    /// Progress bar fill from 0 to 1. It shows full at max level, where _MaxExp no longer reflects
    /// a real requirement.
    /// </summary>
    public float Exp()
    {
        if (!IsLevelMax())
            return Mathf.Clamp01(_Exp / _MaxExp);
        else
            return 1f;
    }

    /// <summary>
    /// Estimates the kills still needed, using the current wave's normal enemy exp and rounding up.
    /// Example: max 100, exp 30 and 20 exp per kill give 70/20 = 3.5, shown as 4. At max level it
    /// shows Max instead.
    /// </summary>
    public string NeedKillCount()
    {
        // 다음 레벨 업 처치수
        float value = _MaxExp - _Exp;

        int waveCheck = Mathf.Clamp(HistoricalMode_Manager._HistoricalMode_Manager._WaveCount, 0, Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data.Count - 1);

        int count = Mathf.CeilToInt(value / Load_Manager._Load_Manager._LocalGame_Data.l_HistoricalModeLevelBalance_Data[waveCheck]._EnemyGetExp);

        if (!IsLevelMax())
            return count.ToString();
        else
            return "Max";
    }

    /// <summary>
    /// Damage per burst interval, from the live plane status plus the damage buff, rounded and
    /// formatted through Money_Data. Example: damage 40, buff 10 and burst speed 0.5 give 100.
    /// </summary>
    public string Dps()
    {
        int damage = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._Atk_Damage01 + BuffDamage();
        float bursts = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._Atk_BurstSpeed01;

        Money_Data data = new Money_Data();
        data.Plus(Mathf.RoundToInt(damage * 1f / bursts));

        return data.ConvertText();
    }

    public string Turn()
    {
        return Mathf.RoundToInt(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._OptimizedTurnAnglePerSec).ToString();
    }

    public string Speed()
    {
        return Mathf.RoundToInt(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._MaxMoveSpeed).ToString();
    }

    /// <summary>
    /// Bonus damage is based on the manager's template damage for this slot's rank (0 non-ace, 1
    /// ace), not the live value, so an active Default_1_1 does not compound it.
    /// </summary>
    public int BuffDamage()
    {
        return Mathf.RoundToInt(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneStatus[!_IsAce ? 0 : 1]._Atk_Damage01 * _SkillBuffDamageFactor);
    }

    /// <summary>
    /// Only an ace's cooldowns are cut, each by a share of its full cooldown and kept between 0 and
    /// the full value. Example: a 30 s cooldown with factor 0.1 and 8 s left drops to 5 s.
    /// </summary>
    public void BuffCoolTime() //에이스 처치
    {
        if (!_IsAce)
            return;

        for (int i = 0; i < l_SkillCoolTime.Count; i++)
        {
            l_SkillCoolTime[i] = Mathf.Clamp(l_SkillCoolTime[i] - l_SkillData[i]._SkillCoolTime * _SkillBuffCoolTimeFactor, 0f, l_SkillData[i]._SkillCoolTime);
        }
    }

    /// <summary>
    /// Unspent skill points: one per level, minus the skills learned.
    /// </summary>
    public int SkillPointCheck()
    {
        return _Level - _SkillGetCount;
    }

    /// <summary>
    /// Remaining active time as a fraction, from 1 at start down to 0.
    /// </summary>
    public float SkillDurationTime(int skillNum)
    {
        return l_SkillDurationTime[skillNum] / l_SkillData[skillNum]._DurationTime;
    }

    public float SkillCoolTime(int skillNum)
    {
        return l_SkillCoolTime[skillNum] / l_SkillData[skillNum]._SkillCoolTime;
    }

    /// <summary>
    /// Pays the skill's cost and marks it learned. Nothing here checks points, funds or a repeat
    /// call; a repeat call would pay and count again.
    /// </summary>
    public void SkillLearn(int skillNum)
    {
        Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeMD.Minus(l_SkillData[skillNum]._SkillCost);
        _SkillGetCount++;
        l_SkillGet[skillNum] = true;
    }

    /// <summary>
    /// A skill fires only when it is learned, not active and not cooling. Both timers are set to
    /// full here, but SkillControl counts the cooldown only after the duration runs out. So a 5 s
    /// skill with a 20 s cooldown is ready again 25 s after use.
    /// </summary>
    public void SkillUse(int skillNum)
    {
        if (!l_SkillGet[skillNum])
            return;
        if (l_SkillDurationTime[skillNum] > 0)
            return;
        if (l_SkillCoolTime[skillNum] > 0)
            return;

        if (!_IsAce)
            SkillStart(skillNum, HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneStatus[0]);
        else
            SkillStart(skillNum, HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneStatus[1]);

        l_SkillDurationTime[skillNum] = l_SkillData[skillNum]._DurationTime;
        l_SkillCoolTime[skillNum] = l_SkillData[skillNum]._SkillCoolTime;
    }

    /// <summary>
    /// Each call builds a PlaneStatus from the template for this slot's rank and hands it to
    /// SkillDuration and SkillEnd, which read base values from it. An active skill ticks down,
    /// calling SkillDuration while time remains and SkillEnd on the call that reaches 0. The next
    /// call finds duration 0 and moves on to the cooldown, so SkillEnd runs once per use.
    /// </summary>
    public void SkillControl()
    {
        PlaneStatus planeStatus = null;

        if (!_IsAce)
            planeStatus = new PlaneStatus(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneStatus[0]);
        else
            planeStatus = new PlaneStatus(HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneStatus[1]);

        for (int i = 0; i < l_SkillData.Count; i++)
        {
            if (l_SkillDurationTime[i] > 0)
            {
                l_SkillDurationTime[i] = Mathf.Clamp(l_SkillDurationTime[i] - Time.deltaTime, 0f, l_SkillDurationTime[i]);
                if (l_SkillDurationTime[i] > 0)
                    SkillDuration(i, planeStatus);
                else
                    SkillEnd(i, planeStatus);
            }
            else if (l_SkillCoolTime[i] > 0)
                l_SkillCoolTime[i] = Mathf.Clamp(l_SkillCoolTime[i] - Time.deltaTime, 0f, l_SkillCoolTime[i]);
        }
    }

    /// <summary>
    /// Applies a skill's start effect to this slot's legion plane. Most Default skills scale a
    /// template stat by 1 + StatusValue01 percent and write it to the live status. Example: damage
    /// 40 with value 25 becomes 50. Skills that do nothing here act each tick in SkillDuration.
    /// </summary>
    void SkillStart(int skillNum, PlaneStatus planeStatus)
    {
        float status = 0;
        float buff = 0;

        switch (l_SkillData[skillNum]._Index)
        {
            case "Default_1_1":
                status = planeStatus._Atk_Damage01;
                buff = 1f + (l_SkillData[skillNum]._StatusValue01 * 0.01f);
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._Atk_Damage01 = Mathf.RoundToInt(status * buff);
                break;
            case "Default_1_2":
                status = planeStatus._FireRate;
                buff = 1f + (l_SkillData[skillNum]._StatusValue01 * 0.01f);
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._FireRate = Mathf.CeilToInt(status * buff);
                break;

            case "Default_2_1":
                status = planeStatus._OptimizedTurnAnglePerSec;
                buff = 1f + (l_SkillData[skillNum]._StatusValue01 * 0.01f);
                // Turn is added to _CorrectionTurnSpeed rather than replacing it. The FlyingStatus
                // is then rebuilt from the changed status and the old one; SkillEnd sets the
                // template value back.
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._CorrectionTurnSpeed += Mathf.CeilToInt(status * buff);

                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus =
                    new FlyingStatus(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus,
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus);
                break;
            case "Default_2_2":
                status = planeStatus._MaxMoveSpeed;
                buff = 1f + (l_SkillData[skillNum]._StatusValue01 * 0.01f);
                // Speed feeds the turn setting, so OptimizedTurnSpeedSetting and the FlyingStatus
                // rebuild must follow this write.
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._MaxMoveSpeed = Mathf.CeilToInt(status * buff);

                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus.OptimizedTurnSpeedSetting();
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus =
                    new FlyingStatus(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus,
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus);
                break;

            case "Default_3_1":
                status = planeStatus._MaxHealth;
                // The heal is a share of template max health, with no 1 + offset. Example: max 200
                // with value 30 heals 60.
                buff = l_SkillData[skillNum]._StatusValue01 * 0.01f;
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus.ChangeHealth(Mathf.CeilToInt(status * buff));
                break;
            case "Default_3_2":
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum].FireSuppression();
                break;

            case "Ace_1_1":
                break;
            case "Ace_1_2":
                // Clears _BackCheck on every legion plane; SkillEnd sets it back to true.
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._BackCheck = false;
                }
                break;

            case "Ace_3_1":
                // Sets the cooldown-cut factor on every slot, which GetReward checks on each kill.
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffCoolTimeFactor = l_SkillData[skillNum]._StatusValue01 * 0.01f;
                }
                break;
            case "Ace_3_2":
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffRewardFactor = l_SkillData[skillNum]._StatusValue01 * 0.01f;
                }
                break;
            case "Ace_3_3":
                // Arms the repair timer one interval ahead, so the first Ace_3_3 heal in
                // SkillDuration comes after StatusValue01 seconds rather than at once.
                _SkillBuffRepairTime = Time.time + l_SkillData[skillNum]._StatusValue01;
                break;
            case "Ace_3_4":
                break;
        }
    }

    /// <summary>
    /// Per-tick effects of active skills; only Ace_1_1, Ace_3_3 and Ace_3_4 act here.
    /// planeDeadCount also serves as a scratch float for max health in Ace_3_3.
    /// </summary>
    void SkillDuration(int skillNum, PlaneStatus planeStatus)
    {
        float planeDeadCount = 0f;
        float value = 0f;

        switch (l_SkillData[skillNum]._Index)
        {
            case "Default_1_1":
                break;
            case "Default_1_2":
                break;
            case "Default_2_1":
                break;
            case "Default_2_2":
                break;
            case "Default_3_1":
                break;
            case "Default_3_2":
                break;

            case "Ace_1_1":
                planeDeadCount = 0;
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._PlaneStatus.CheckHealth() == 0)
                        planeDeadCount += 1;
                }
                // Example: 2 dead planes with value 10 give every slot a damage factor of 0.2,
                // which BuffDamage turns into bonus damage.
                value = planeDeadCount * l_SkillData[skillNum]._StatusValue01 * 0.01f;
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffDamageFactor = value;
                }
                break;
            case "Ace_1_2":
                break;

            case "Ace_3_1":
                break;
            case "Ace_3_2":
                break;
            case "Ace_3_3":
                // StatusValue01 serves twice, as the heal interval in seconds and as the heal
                // percent. Example: value 5 heals every legion plane by 5% of its max health every
                // 5 seconds.
                if (_SkillBuffRepairTime > Time.time)
                    break;

                _SkillBuffRepairTime = Time.time + l_SkillData[skillNum]._StatusValue01;

                // l_PlaneSlot[_PlaneNum] is this slot, so this reads the same value as
                // l_SkillData[skillNum].
                value = HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[_PlaneNum].l_SkillData[skillNum]._StatusValue01 * 0.01f;
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    planeDeadCount = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._PlaneStatus._MaxHealth;
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._PlaneStatus.ChangeHealth(Mathf.RoundToInt(planeDeadCount * value));
                }
                break;
            case "Ace_3_4":
                planeDeadCount = 0;
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._PlaneStatus.CheckHealth() == 0)
                        planeDeadCount += 1;
                }
                // This factor shortens SetRetire for every slot by the dead count times
                // StatusValue01 percent.
                value = planeDeadCount * l_SkillData[skillNum]._StatusValue01 * 0.01f;
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; i++)
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffRetireTimeFactor = value;
                break;
        }
    }

    /// <summary>
    /// Undoes SkillStart effects, either by copying values back from the template status or by
    /// zeroing team buffs.
    /// </summary>
    void SkillEnd(int skillNum, PlaneStatus planeStatus)
    {
        switch (l_SkillData[skillNum]._Index)
        {
            case "Default_1_1":
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._Atk_Damage01 = planeStatus._Atk_Damage01;
                break;
            case "Default_1_2":
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._FireRate = planeStatus._FireRate;
                break;

            case "Default_2_1":
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._CorrectionTurnSpeed = planeStatus._CorrectionTurnSpeed;

                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus =
                    new FlyingStatus(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus,
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus);
                break;
            case "Default_2_2":
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus._MaxMoveSpeed = planeStatus._MaxMoveSpeed;

                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus.OptimizedTurnSpeedSetting();
                HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus =
                    new FlyingStatus(HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus,
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._FlyingStatus);
                break;

            case "Default_3_1":
                break;
            case "Default_3_2":
                break;

            case "Ace_1_1":
                // The loop bound is the legion's plane count while it indexes l_PlaneSlot, so both
                // lists must have the same length.
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffDamageFactor = 0;
                }
                break;
            case "Ace_1_2":
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[i]._BackCheck = true;
                }
                break;

            case "Ace_3_1":
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffCoolTimeFactor = 0f;
                }
                break;
            case "Ace_3_2":
                for (int i = 0; i < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; i++)
                {
                    HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[i]._SkillBuffRewardFactor = 0f;
                }
                break;
            case "Ace_3_3":
                // Clearing the deadline leaves no heal pending.
                _SkillBuffRepairTime = 0f;
                break;
            case "Ace_3_4":
                break;
        }
    }

    public bool IsSkillActive(int skillNum)
    {
        return l_SkillDurationTime[skillNum] > 0f;
    }

    /// <summary>
    /// Builds the situation log and is stepped by Refresh through MoveNext. Because it is not run
    /// with StartCoroutine, the yielded WaitForEndOfFrame is never awaited. Each MoveNext runs from
    /// just after the yield, round the loop, to the next yield. Once this plane's health reads 0
    /// the iterator ends and stays ended until a reset creates a new one.
    /// </summary>
    IEnumerator LogControl()
    {
        // These locals live across MoveNext calls, so lastHealthPer, lastTime and the timers
        // persist for this iterator's life.
        float lastHealthPer = 0f;
        float lastTime = 0f;

        List<string> l_SituationType = new List<string>();
        // Situations matched by the last check, waiting to be merged into l_LogData.
        List<HistoricalModeSituation_Data> l_LogAddStack = new List<HistoricalModeSituation_Data>();

        float conditionCheckTimer = 0f;
        float conditionCheckInterval = 0.1f;

        while (true)
        {
            Air_Method plane = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum];

            if (plane._PlaneStatus.CheckHealth() == 0)
                yield break;

            // 프레임이 끝난 후에 모두 체크
            yield return new WaitForEndOfFrame();

            // 중복 체크
            for (int i = 0; i < l_LogAddStack.Count; i++)
            {
                // An entry counts as a duplicate only if its conditions and skill indices match a
                // logged entry in the same order and length. The stack is not cleared after
                // merging, so entries already logged are dropped here on later passes rather than
                // added twice.
                bool sameCheck = false;
                for (int j = 0; j < l_LogData.Count; j++)
                {
                    // 상황 체크
                    bool check = true;
                    if (l_LogData[j].l_SituationCondition.Count != l_LogAddStack[i].l_SituationCondition.Count)
                        continue;
                    for (int k = 0; k < l_LogData[j].l_SituationCondition.Count; k++)
                    {
                        if (!l_LogData[j].l_SituationCondition[k].Equals(l_LogAddStack[i].l_SituationCondition[k]))
                        {
                            check = false;
                            break;
                        }
                    }
                    if (!check)
                        continue;

                    // 스킬명 체크
                    if (l_LogData[j].l_SituationSkillIndex.Count != l_LogAddStack[i].l_SituationSkillIndex.Count)
                        continue;
                    for (int k = 0; k < l_LogData[j].l_SituationSkillIndex.Count; k++)
                    {
                        if (!l_LogData[j].l_SituationSkillIndex[k].Equals(l_LogAddStack[i].l_SituationSkillIndex[k]))
                        {
                            check = false;
                            break;
                        }
                    }
                    if (!check)
                        continue;

                    // 중복으로 발견됨
                    sameCheck = true;
                    break;
                }

                // 중복이면 퇴거
                if (sameCheck)
                {
                    // Stepping i back keeps the loop on the element that slid into the removed
                    // position.
                    l_LogAddStack.RemoveAt(i);
                    i--;
                }
            }

            // 사용중인 스킬인 예전 로그 잊기
            for (int i = 0; i < l_LogData.Count; i++)
            {
                // 사용중인 스킬은 지우기
                int logSkillNum01 = l_LogSkillNum01[i];
                // Logged entries whose linked skill is now active are dropped and counted in
                // _LogRemoveCount.
                int logSkillNum02 = l_LogSkillNum02[i];
                if (logSkillNum01 >= 0 && l_SkillDurationTime[logSkillNum01] > 0)
                {
                    _LogRemoveCount += 1;
                    l_LogData.RemoveAt(i);
                    l_LogSkillNum01.RemoveAt(i);
                    l_LogSkillNum02.RemoveAt(i);
                    i--;
                }
                // 사용중인 스킬은 지우기
                else if (logSkillNum02 >= 0 && l_SkillDurationTime[logSkillNum02] > 0)
                {
                    _LogRemoveCount += 1;
                    l_LogData.RemoveAt(i);
                    l_LogSkillNum01.RemoveAt(i);
                    l_LogSkillNum02.RemoveAt(i);
                    i--;
                }
            }

            // Maps the entry's skill index strings to this slot's skill numbers, or -1 if the kit
            // lacks them. l_SituationSkillIndex must hold at least one item.
            for (int i = 0; i < l_LogAddStack.Count; i++)
            {
                int logSkillNum01 = -1;
                int logSkillNum02 = -1;

                for (int j = 0; j < l_SkillData.Count; j++)
                {
                    if (l_SkillData[j]._Index.Equals(l_LogAddStack[i].l_SituationSkillIndex[0]))
                        logSkillNum01 = j;
                    if (l_LogAddStack[i].l_SituationSkillIndex.Count > 1)
                    {
                        if (l_SkillData[j]._Index.Equals(l_LogAddStack[i].l_SituationSkillIndex[1]))
                            logSkillNum02 = j;
                    }
                }

                // 사용 중인 스킬이면 패스
                if (logSkillNum01 >= 0 && l_SkillDurationTime[logSkillNum01] > 0)
                    continue;
                // Entries skipped because a skill is active stay in the stack and are retried on
                // later passes.
                if (logSkillNum02 >= 0 && l_SkillDurationTime[logSkillNum02] > 0)
                    continue;

                _LogAddCount += 1;

                // The newest entry goes first, and at five items the oldest is cut, so the log
                // holds at most four. Example: [A,B,C,D] plus E becomes [E,A,B,C].
                l_LogData.Insert(0, l_LogAddStack[i]);
                l_LogSkillNum01.Insert(0, logSkillNum01);
                l_LogSkillNum02.Insert(0, logSkillNum02);

                if (l_LogData.Count == 5)
                {
                    l_LogData.RemoveAt(4);
                    l_LogSkillNum01.RemoveAt(4);
                    l_LogSkillNum02.RemoveAt(4);
                }
            }

            // 0.1초 마다 체크
            conditionCheckTimer += Time.deltaTime;
            // The continue returns to the health check and yield, so matching runs about every 0.1
            // s while merging runs on each step.
            if (conditionCheckTimer < conditionCheckInterval)
                continue;
            conditionCheckTimer = 0f;

            // 상황 체크
            l_SituationType.Clear();
            // Each of the five checks adds at most one situation name, and ace and non-ace use
            // separate names, so no name repeats.
            for (int i = 0; i < 5; i++)
            {
                string result = "None";
                switch (i)
                {
                    case 0:
                        // 내가 에이스
                        if (_IsAce)
                        {
                            // 내가 에이스면 Legion.l_Data[i] 중 죽은 게 있는지 확인하기
                            for (int j = 0; j < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; j++)
                            {
                                // The ace's own plane is left out; any other dead legion plane
                                // sets this result.
                                if (_PlaneNum == j)
                                    continue;

                                if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[j]._PlaneStatus.CheckHealth() == 0)
                                    result = "ACE_SKILL_01";
                            }
                        }
                        else if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._AS == ActionStatus.A_Offence)
                            result = "DEFAULT_SKILL_01";
                        break;

                    case 1:
                        if (_IsAce)
                        {
                            int offenceCount = 0;

                            for (int j = 0; j < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; j++)
                            {
                                // Ace case 1 holds once at least two legion planes, this one
                                // included, are in A_Offence.
                                if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[j]._AS == ActionStatus.A_Offence)
                                    offenceCount += 1;
                                if (offenceCount >= 2)
                                    result = "ACE_SKILL_02";
                            }
                        }
                        else if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._AS == ActionStatus.A_Defence)
                            result = "DEFAULT_SKILL_02";
                        break;

                    case 2:
                        if (_IsAce)
                        {
                            // 사용중인 스킬중에 사용한 스킬이 있는지 확인하기
                            for (int j = 0; j < l_SkillCoolTime.Count; j++)
                            {
                                // Ace case 2 holds when some skill has finished its duration but
                                // is still cooling.
                                if (l_SkillDurationTime[j] == 0 && l_SkillCoolTime[j] > 0)
                                    result = "ACE_SKILL_03";
                            }
                        }
                        else
                        {
                            // 0.5초에 한 번씩 확인

                            if (lastTime > Time.time - 0.5f)
                                continue;
                            // The continue above moves on to the next check with no result, so the
                            // health drop is sampled at most every 0.5 s.
                            lastTime = Time.time;

                            // 직전에 체크했던 건강 수치와 비교해서 10% 이상 건강이 깎였으면 실행
                            float compareValue = HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus.CheckHealth();
                            // CheckHealth is read as a health fraction here. lastHealthPer starts
                            // at 0, so the first sample never triggers. Example: 0.8 then 0.65 is
                            // a drop of 0.15, which adds DEFAULT_SKILL_03.
                            if ((lastHealthPer - compareValue) > 0.1f)
                                result = "DEFAULT_SKILL_03";
                            lastHealthPer = compareValue;
                        }
                        break;

                    case 3:
                        if (_IsAce)
                        {
                            // 로그가 남아 있는 기체가 있는지 확인하기
                            for (int j = 0; j < HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot.Count; j++)
                            {
                                // Ace case 3 looks at every slot's log, this slot's included.
                                if (HistoricalMode_Manager._HistoricalMode_Manager.l_PlaneSlot[j].l_LogData.Count > 0)
                                    result = "ACE_SKILL_04";
                            }
                        }
                        else if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum]._PlaneStatus.CheckHealth() < 0.15f)
                            result = "DEFAULT_SKILL_04";
                        break;

                    case 4:
                        if (_IsAce)
                        {
                            // 레기온 내 체력이 절반 미만인 기체가 있는지 확인하기
                            for (int j = 0; j < HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data.Count; j++)
                            {
                                if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[j]._PlaneStatus.CheckHealth() < 0.5f)
                                    result = "ACE_SKILL_05";
                            }
                        }
                        else if (HistoricalMode_Manager._HistoricalMode_Manager.l_LegionList[1].l_Data[_PlaneNum].FireCheck())
                            result = "DEFAULT_SKILL_05";
                        break;
                }

                if (!result.Equals("None"))
                    l_SituationType.Add(result);
            }

            // 발견된 상황이 없다면 패스
            if (l_SituationType.Count == 0)
                continue;

            // The situation table uses entry 1 for aces and 0 otherwise.
            List<HistoricalModeSituation_Data> l_SituationData = Load_Manager._Load_Manager._SOHistoricalModeSituation_Data.l_Data[_IsAce ? 1 : 0].l_SortByType;

            // The stack is replaced only when some situation was found; otherwise the earlier
            // continue keeps the old one.
            l_LogAddStack.Clear();
            for (int i = 0; i < l_SituationData.Count; i++)
            {
                // checkCount counts equal condition–situation pairs. Because names are distinct,
                // every condition of the entry must be present, and an entry with no conditions
                // always matches.
                int checkCount = 0;
                for (int j = 0; j < l_SituationData[i].l_SituationCondition.Count; j++)
                    for (int k = 0; k < l_SituationType.Count; k++)
                    {
                        if (l_SituationData[i].l_SituationCondition[j].Equals(l_SituationType[k]))
                            checkCount += 1;
                    }

                // 매칭된 상황이 발견되지 않으면 패스
                if (checkCount < l_SituationData[i].l_SituationCondition.Count)
                    continue;

                // 상황이 발견되면 리스트에 넣기
                l_LogAddStack.Add(l_SituationData[i]);
            }
        }
    }
}
