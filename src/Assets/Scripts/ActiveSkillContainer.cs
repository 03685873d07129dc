/*
 * Keeps per-skill state for the registered active skills in seven parallel lists that share one
 * position per skill. The stored skill index is the key for lookups, and the skill number is that
 * skill's position in the loaded ability list. AddActiveSkill appends to every list at once. The
 * per-frame tick in ActiveSkillControl, ActiveSkillControlAutoBombing and ActiveSkillCharge
 * advances the timers and charge. ActiveSkillUse starts a skill's effect and cooldown. The
 * remaining query and effect methods read those timers to report ratios, ready states and bonuses,
 * or to damage enemy planes.
 */
using System.Collections.Generic;

[System.Serializable]
public class ActiveSkillContainer
{
    #region 변수
    /// <summary>
    /// Position a in this list lines up with position a in every other list, so all seven must
    /// always have the same length.
    /// </summary>
    public List<int> l_SkillIndex;
    public List<int> l_SkillNum;
    public List<float>  l_CycleTimer;
    public List<float> l_ActiveTimer;
    public List<float> l_CoolTimer;
    public List<bool> l_Reinforcement;
    public List<float> l_ChargeExp;
    #endregion
    /// <summary>
    /// Creates empty lists so a fresh container has no skills registered.
    /// </summary>
    public ActiveSkillContainer()
    {
        l_SkillIndex = new List<int>();
        l_SkillNum = new List<int>();
        l_CycleTimer = new List<float>();
        l_ActiveTimer = new List<float>();
        l_CoolTimer = new List<float>();
        l_Reinforcement = new List<bool>();
        l_ChargeExp = new List<float>();
    }
    /// <summary>
    /// Assigns the other instance's list references rather than copying their contents, so both
    /// containers share the same lists and a change through either shows in both.
    /// </summary>
    public ActiveSkillContainer(ActiveSkillContainer data)
    {
        l_SkillIndex = data.l_SkillIndex;
        l_SkillNum = data.l_SkillNum;
        l_CycleTimer = data.l_CycleTimer;
        l_ActiveTimer = data.l_ActiveTimer;
        l_CoolTimer = data.l_CoolTimer;
        l_Reinforcement = data.l_Reinforcement;
        l_ChargeExp = data.l_ChargeExp;
    }
    /// <summary>
    /// 스킬번호 코드 반영
    /// </summary>
    public void SetSkillNum()
    {
        // Matches each stored skill index against the ability list and stores the matching
        // position as the skill number. Entries with no match keep their old number. Later lookups
        // into l_AbilityContainer go through l_SkillNum, so they depend on this mapping.
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            for (int j = 0; j < Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer.Count; j++)
            {
                if (l_SkillIndex[a] == Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[j]._SkillIndex)
                {
                    l_SkillNum[a] = j;
                    break;
                }
            }
        }
    }
    #region 스킬데이터
    /// <summary>
    /// 인덱스 체크
    /// </summary>
    /// <param name="index">데이터인덱스</param>
    public int ActiveSkillGetCheck(int index)
    {
        // Scans the whole list without stopping, so if an index appears twice the last position
        // wins; -1 means the skill is not registered.
        int getCheck = -1;
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (index == l_SkillIndex[a])
                getCheck = a;
        }
        return getCheck;
    }
    /// <summary>
    /// 사용 가능체크
    /// </summary>
    /// <param name="skillNum">스킬넘버</param>
    public bool ActiveSkillUseCheck(int skillNum)
    {
        // Looks up by skill number (ability-list position), not by skill index; an unregistered
        // number counts as not usable.
        for (int a = 0; a < l_SkillNum.Count; a++)
        {
            if (skillNum == l_SkillNum[a])
                return l_CoolTimer[a] == 0;
        }

        return false;
    }
    /// <summary>
    /// 발동 체크
    /// </summary>
    /// <param name="index">데이터인덱스</param>
    public bool ActiveSkillReadyCheck(int index)
    {
        // A skill is ready only when it is registered, its effect has run out and its cooldown has
        // reached zero.
        int dataIndex = ActiveSkillGetCheck(index);
        if (dataIndex < 0)
            return false;
        return l_ActiveTimer[dataIndex] == 0 && l_CoolTimer[dataIndex] == 0;
    }
    /// <summary>
    /// 쿨타임 스킬 체크
    /// </summary>
    public int ActiveSkillDeactiveCheck()
    {
        // Counts the skills whose cooldown is still running.
        int count = 0;
        for (int a = 0; a < l_CoolTimer.Count; a++)
        {
            if (l_CoolTimer[a] > 0)
                count++;
        }
        return count;
    }
    /// <summary>
    /// 차지량(%)
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public float ActiveSkillChargeValue(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (l_SkillIndex[a] == index)
            {
                // Charge cap is IncreaseExp times skill level plus MaxExp. For example, 10 * 3 +
                // 100 = 130.
                float maxCharge = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._IncreaseExp * Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillLevel + Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._MaxExp;

                float attackBonus = 0;
                //젭드대원정 - 보급관 - 보급전문가
                attackBonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2210);
                attackBonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2310);
                // The medal bonuses are percentages; with a 15 percent total, 130 * 1.15 = 149.5,
                // which rounds up to 150. The same cap formula is repeated in ActiveSkillCharge
                // and ActiveSkillControl.
                maxCharge = UnityEngine.Mathf.CeilToInt(maxCharge * (1 + attackBonus * 0.01f));

                // Guards the division below when the cap works out to zero.
                if (maxCharge == 0)
                    return 0;
                // Returns the charge as a fraction of the cap, so 75 of 150 gives 0.5.
                return l_ChargeExp[a] / maxCharge;
            }
        }
        return 0;
    }
    /// <summary>
    /// 쿨타임 오브젝트 표시(%)
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public float ActiveSkillCoolTimeValue(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (l_SkillIndex[a] == index)
            {
                // A zero base cooldown would divide by zero, so the ratio is reported as 0.
                if (Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._CoolTime == 0)
                    return 0;
                // Returns the remaining cooldown divided by the base CoolTime from the skill data.
                return l_CoolTimer[a] / Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._CoolTime;
            }
        }
        return 0;
    }
    /// <summary>
    /// 남은 쿨타임
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public float ActiveSkillCoolTime(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (l_SkillIndex[a] == index)
                return l_CoolTimer[a];
        }
        return 0;
    }
    /// <summary>
    /// 활성시간 오브젝트 표시(%)
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public float ActiveSkillActiveTimeValue(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (l_SkillIndex[a] == index)
            {
                // Skills with no effect time report no active ratio.
                if (Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._EffectTime == 0)
                {
                    return 0;
                }
                else
                {
                    // Skill 403 stores its starting amount in l_CycleTimer when it is used, so its
                    // ratio is measured against that value instead of EffectTime.
                    if (index == 403)
                        return l_ActiveTimer[a] / l_CycleTimer[a];
                    else
                        return l_ActiveTimer[a] / Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._EffectTime;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 남은 유지시간
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public float ActiveSkillActiveTime(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (l_SkillIndex[a] == index)
                return l_ActiveTimer[a];
        }
        return 0;
    }
    /// <summary>
    /// 강화 여부
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public bool ActiveSkillReinforcementCheck(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (l_SkillIndex[a] == index)
                return l_Reinforcement[a];
        }
        return false;
    }
    #endregion
    /// <summary>
    /// 스킬 등록
    /// </summary>
    /// <param name="skillNum">스킬번호</param>
    public bool AddActiveSkill(int skillNum)
    {
        for (int a = 0; a < l_SkillNum.Count; a++)
        {
            if (skillNum == l_SkillNum[a])
                return false;
        }

        l_SkillIndex.Add(Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[skillNum]._SkillIndex);
        l_SkillNum.Add(skillNum);
        l_CycleTimer.Add(0);
        l_ActiveTimer.Add(0);
        l_CoolTimer.Add(0);
        l_Reinforcement.Add(false);
        l_ChargeExp.Add(0);
        return true;
    }
    /// <summary>
    /// 초기화
    /// </summary>
    public void ResetActiveSkill()
    {
        // Keeps the registered skills but zeroes their timers, charge and reinforced flag.
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            l_CycleTimer[a] = 0;
            l_ActiveTimer[a] = 0;
            l_CoolTimer[a] = 0;
            l_Reinforcement[a] = false;
            l_ChargeExp[a] = 0;
        }
    }
    #region 관리및기능
    /// <summary>
    /// 충전
    /// </summary>
    public void ActiveSkillCharge()
    {
        // Each call adds a fixed 1 point of charge to every skill except 404, capped at that
        // skill's charge cap.
        float addExp = 1;
        for (int a = 0; a < l_ChargeExp.Count; a++)
        {
            //보급지원은 충전 x
            if (l_SkillIndex[a] == 404)
                continue;
            float maxCharge = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._IncreaseExp * Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillLevel + Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._MaxExp;

            float attackBonus = 0;
            //젭드대원정 - 보급관 - 보급전문가
            attackBonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2210);
            attackBonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2310);
            maxCharge = UnityEngine.Mathf.CeilToInt(maxCharge * (1 + attackBonus * 0.01f));

            // The clamp holds the charge between 0 and the cap, so extra calls at full charge have
            // no effect.
            l_ChargeExp[a] = UnityEngine.Mathf.Clamp(l_ChargeExp[a] + addExp, 0, maxCharge);
        }
    }
    /// <summary>
    /// 스킬 관리
    /// </summary>
    public void ActiveSkillControlAutoBombing()
    {
        // Only skill 403 is affected: each call removes 1 from its active timer, whatever the
        // frame time, and the clamp stops it at zero.
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            //오토폭격
            if (l_SkillIndex[a] == 403)
                l_ActiveTimer[a] = UnityEngine.Mathf.Clamp(l_ActiveTimer[a] - 1, 0, l_ActiveTimer[a]);
        }
    }
    /// <summary>
    /// Per-frame tick. Outside the S_Attack state it counts down the cycle and active timers by
    /// frame time for every skill except 403. The clamp's upper bound is the old value, so a timer
    /// never goes below zero or rises.
    /// </summary>
    public void ActiveSkillControl()
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            //오토폭격
            if (l_SkillIndex[a] != 403)
            {
                if (Game_Manager._Game_Manager._GameStatus != GameStatus.S_Attack)
                {
                    l_CycleTimer[a] = UnityEngine.Mathf.Clamp(l_CycleTimer[a] - UnityEngine.Time.deltaTime, 0, l_CycleTimer[a]);
                    l_ActiveTimer[a] = UnityEngine.Mathf.Clamp(l_ActiveTimer[a] - UnityEngine.Time.deltaTime, 0, l_ActiveTimer[a]);
                }
            }


            // Cooldown only runs once the effect has ended. While the effect runs, the reinforced
            // flag also stays fixed.
            if (l_ActiveTimer[a] == 0)
            {
                //맥스 차지량 체크
                float maxCharge = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._IncreaseExp * Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillLevel + Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._MaxExp;

                float attackBonus = 0;
                //젭드대원정 - 보급관 - 보급전문가
                attackBonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2210);
                attackBonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2310);
                maxCharge = UnityEngine.Mathf.CeilToInt(maxCharge * (1 + attackBonus * 0.01f));

                // Marks the skill as reinforced when its charge has reached the cap, so the next
                // use applies the extra level.
                l_Reinforcement[a] = l_ChargeExp[a] >= maxCharge;

                l_CoolTimer[a] = UnityEngine.Mathf.Clamp(l_CoolTimer[a] - UnityEngine.Time.deltaTime, 0, l_CoolTimer[a]);
            }

        }
    }
    /// <summary>
    /// 스킬 사용
    /// </summary>
    /// <param name="index">스킬인덱스</param>
    public void ActiveSkillUse(int index)
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            if (index == l_SkillIndex[a])
            {
                // Restarts the effect cycle timer; case 403 below overwrites it.
                l_CycleTimer[a] = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._EffectCycle;
                float value = 0;
                float bonus = 0;
                switch (index)
                {
                    case 401:
                        value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._EffectTime;
                        //외무성 - 영향력 활동 - 성과
                        bonus += Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(302);
                        //매달 - 공군전술단 - 외해양공격전문가, 호위전투기유도원격제어전문가
                        bonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2202);
                        bonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2302);

                        // Effect time scaled by percent bonuses and rounded up; 20 seconds with a
                        // 10 percent bonus gives ceil(22) = 22.
                        l_ActiveTimer[a] = UnityEngine.Mathf.CeilToInt(value * (1+bonus * 0.01f));
                        break;
                    case 402:

                        value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._EffectTime;
                        //외무성 - 영향력 활동 - 성과
                        bonus += Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(302);

                        l_ActiveTimer[a] = UnityEngine.Mathf.CeilToInt(value * (1 + bonus * 0.01f));
                        break;
                    case 403:
                        // A reinforced use counts as one level higher in the status-value formula.
                        int level = 0;
                        if (l_Reinforcement[a])
                            level++;

                        // Base StatusValue[0] plus InceaseValue per level above 1. At level 3 with
                        // reinforcement, 5 + 2 * (3 - 1 + 1) = 11.
                        value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._StatusValue[0] + Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._InceaseValue * (Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillLevel - 1 + level);

                        //외무성 - 영향력 활동 - 성과
                        bonus = 0;
                        bonus += Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(302);
                        //매달 - 공군전술단 - 충분한 화력, 외해양폭격전문가
                        bonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2203);
                        bonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2303);

                        value = UnityEngine.Mathf.CeilToInt(value * (1 + bonus * 0.01f));
                        // Both timers receive the same value, so the active ratio for 403 starts
                        // at 1 and falls as ActiveSkillControlAutoBombing counts down.
                        l_ActiveTimer[a] = value;
                        l_CycleTimer[a] = value;
                        break;
                    case 404:
                        value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._EffectTime;
                        //외무성 - 영향력 활동 - 성과
                        bonus += Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(302);
                        l_ActiveTimer[a] = UnityEngine.Mathf.CeilToInt(value * (1 + bonus * 0.01f));
                        // Clears the cooldowns of the other skills; this skill's own cooldown is
                        // still set right after the switch.
                        ActiveSkillCooltimeReset();
                        break;
                }

                // Every matched skill gets a new cooldown. The base CoolTime is scaled by percent
                // bonuses, so 60 with a 20 percent total becomes 72.
                value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[a]]._SkillData._CoolTime;
                bonus = 0;
                //외무성 - 영향력 활동 - 빠른비상
                bonus += Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(301);
                //매달 - 공군전술단 - 활주로 운영전문가, 위병운영전문가
                bonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2206);
                bonus += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(2306);

                l_CoolTimer[a] = UnityEngine.Mathf.CeilToInt(value * (1 + bonus * 0.01f));
                //강화스킬 쓰면 충전량 초기화
                if (l_Reinforcement[a])
                    l_ChargeExp[a] = 0;
                // Stops after the first matching entry.
                break;
            }
        }
        // The achievement coroutine, the daily quest count and the save below run even when the
        // index was not found in the list.
        switch (index)
        {
            //적기 피해증가
            case 401:
                Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.AntiAirAce());
                break;
            //혈세지원 발동
            case 402:
                Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.BudgetSupportAce());
                break;
            //오토폭격 발동
            case 403:
                Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.AutoBombingAce());
                break;
            //보급지원
            case 404:

                break;
        }
        
        Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.AddStack("QUEST_UseSkill");
        // Persists the new timers and charge right after the use.
        Load_Manager._Load_Manager.SaveGameData();
    }
    /// <summary>
    /// 적기 피해 증가
    /// </summary>
    public void ActiveSkillEnemyPlaneDamage()
    {
        // Applies the damage of skill 401 only when it is registered, its effect is running and
        // its cycle timer has expired.
        int index = ActiveSkillGetCheck(401);

        //스킬이 없으면 리턴
        if (index < 0)
            return;

        if (l_ActiveTimer[index] == 0)
            return;

        //시간이 남았으면 리턴
        if (l_CycleTimer[index] > 0)
            return;

        // Rearms the cycle so the damage is dealt once per EffectCycle rather than every call.
        l_CycleTimer[index] = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillData._EffectCycle;

        int level = 0;
        if (l_Reinforcement[index])
            level++;
        float value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillData._StatusValue[0] + Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillData._InceaseValue * (Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillLevel - 1 + level);

        // Converts the percentage to a fraction; 5 becomes 0.05, so a plane with 1000 max health
        // takes ceil(50) = 50 damage.
        value *= 0.01f;
        switch (Game_Manager._Game_Manager._GameStatus)
        {
            //1차작전
            case GameStatus.S_Fight:
                //적기에 체력 피해
                for (int a = 0; a < Game_Manager._Game_Manager.l_LegionList[2].l_Data.Count; a++)
                {
                    //살아있는 적기만 계산
                    if (Game_Manager._Game_Manager.l_LegionList[2].l_Data[a]._PlaneStatus.CheckHealth() == 0)
                        continue;
                    Game_Manager._Game_Manager.l_LegionList[2].l_Data[a]._PlaneStatus.ChangeHealth(-UnityEngine.Mathf.CeilToInt(value * Game_Manager._Game_Manager.l_LegionList[2].l_Data[a]._PlaneStatus._MaxHealth));
                    if (Game_Manager._Game_Manager.l_LegionList[2].l_Data[a]._PlaneStatus.CheckHealth() == 0)
                        Load_Manager._Load_Manager._LocalGame_Data.EnemyPlaneReward(-1, 2, Game_Manager._Game_Manager.l_LegionList[2].l_Data[a]._ThisT, 0);
                }
                // The single entry of list 4 is hit only when that list is active and the plane is
                // still alive.
                if (Game_Manager._Game_Manager.l_LegionList[4]._IsActive && Game_Manager._Game_Manager.l_LegionList[4].l_Data[0]._PlaneStatus.CheckHealth() > 0)
                {
                    Game_Manager._Game_Manager.l_LegionList[4].l_Data[0]._PlaneStatus.ChangeHealth(-UnityEngine.Mathf.CeilToInt(value * Game_Manager._Game_Manager.l_LegionList[4].l_Data[0]._PlaneStatus._MaxHealth)); ;
                    if (Game_Manager._Game_Manager.l_LegionList[4].l_Data[0]._PlaneStatus.CheckHealth() == 0)
                        Load_Manager._Load_Manager._LocalGame_Data.EnemyPlaneReward(-1, 4, Game_Manager._Game_Manager.l_LegionList[4].l_Data[0]._ThisT, 0);
                }
                break;
            // In S_Event, and in any state not listed, no damage is dealt.
            case GameStatus.S_Event:
                break;
        }
    }
    /// <summary>
    /// 적기 격추시 추가 재화 보너스
    /// </summary>
    public float ActiveSkillEnemyPlaneRewardBonus()
    {
        // Returns the level-scaled value of skill 402 while its effect runs, and 0 when it is not
        // registered or has ended.
        int index = ActiveSkillGetCheck(402);
        if (index < 0)
            return 0;
        if (l_ActiveTimer[index] > 0)
        {
            int level = 0;
            if (l_Reinforcement[index])
                level++;
            float value = Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillData._StatusValue[0] + Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillData._InceaseValue * (Load_Manager._Load_Manager._LocalGame_Data.l_AbilityContainer[l_SkillNum[index]]._SkillLevel - 1 + level);

            return value;
        }
        else
            return 0;
    }
    /// <summary>
    /// 자동폭격 체크
    /// </summary>
    public bool ActiveSkillAutoAirRaid()
    {
        // True only while skill 403 is registered and its active timer is above zero.
        int index = ActiveSkillGetCheck(403);
        if (index < 0)
            return false;
        return l_ActiveTimer[index] > 0;
    }
    /// <summary>
    /// 보급지원 쿨 초기화
    /// </summary>
    public void ActiveSkillCooltimeReset()
    {
        for (int a = 0; a < l_SkillIndex.Count; a++)
        {
            // Every cooldown except that of skill 404 is zeroed, so the skill that calls this
            // keeps its own.
            if (l_SkillIndex[a] == 404)
                continue;

            l_CoolTimer[a] = 0;
        }
    }
    #endregion
}
