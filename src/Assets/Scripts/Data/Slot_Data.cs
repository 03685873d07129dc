/*
 * Keeps the live state of one plane slot: its type, current tier, the candidates for the next
 * tier, the plane's base stats, the positions of its fitted items in the shared item list, and two
 * timers. NewPlane, ResetSlot, LoadSlot_Data and NextTierPlane all rebuild the slot through
 * SetTierData, then SetPlaneData, then SetPlaneItem. That order matters because the plane lookup
 * reads the tier's plane index, and the item scan reads the plane's item list.
 * GetPlaneStatusOverall adds item, academy, ad, field communication and elite bonuses on top of
 * the base stats through AddStatus, taking percentage bonuses from the base values.
 */
using System.Collections.Generic;
using UnityEngine;

// type 0 = bomber, 1 = fighter; tier 0 = empty slot
[System.Serializable]
public class Slot_Data
{
    public int _TypeNum;
    public PlaneTier_Data _CurrentTier_Data;
    /// <summary>
    /// An empty list means no upgrade is offered, so TierCost returns 0 and NextTierPlane does
    /// nothing.
    /// </summary>
    public List<PlaneTier_Data> _NextTier_Data;
    public Plane_Data _Plane_Data;
    public Air_Method _Air_Method;
    /// <summary>
    /// These five fields hold positions in LocalGame_Data.l_ItemContainer, not item data indices;
    /// -1 means no item of that kind fits this plane.
    /// </summary>
    public int _WeaponNum;
    public int _MaterialNum;
    public int _EngineNum;
    public int _BombbayNum;
    public int _BombNum;
    public float _RetireTimer;
    public float _RepairCoolTimer;

    public Slot_Data()
    {
        _TypeNum = 0;
        _CurrentTier_Data = new PlaneTier_Data();
        _NextTier_Data = new List<PlaneTier_Data>();
        _Plane_Data = new Plane_Data();
        _Air_Method = null;
        _WeaponNum = -1;
        _MaterialNum = -1;
        _EngineNum = -1;
        _BombbayNum = -1;
        _BombNum = -1;
        _RetireTimer = 0;
        _RepairCoolTimer = 0;
    }

    /// <summary>
    /// Starts a fresh tier 1 plane, while ResetSlot below leaves the tier at its default, which
    /// SetTierData treats as empty when it is 0 or below; both zero the timers through SetSlot.
    /// </summary>
    public void NewPlane(int type)
    {
        _CurrentTier_Data = new PlaneTier_Data();
        _CurrentTier_Data._Tier = 1;
        SetSlot(type);
    }

    public void ResetSlot(int type)
    {
        _CurrentTier_Data = new PlaneTier_Data();
        SetSlot(type);
    }

    /// <summary>
    /// Unlike SetSlot, this keeps the saved retire and repair timers instead of zeroing them; the
    /// saved health is not read here.
    /// </summary>
    public void LoadSlot_Data(int type, SaveSlot_Data data)
    {
        _CurrentTier_Data = new PlaneTier_Data(data._CurrentTier_Data);
        SetTierData(type);
        SetPlaneData(type, _CurrentTier_Data._PlaneIndex);
        SetPlaneItem();
        _RetireTimer = data._RetireTimer;
        _RepairCoolTimer = data._RepairCoolTimer;
    }

    void SetSlot(int type)
    {
        SetTierData(type);
        SetPlaneData(type, _CurrentTier_Data._PlaneIndex);
        SetPlaneItem();
        _RetireTimer = 0;
        _RepairCoolTimer = 0;
    }

    public void SetTierData(int type)
    {
        _TypeNum = type;
        // For an empty slot the type is stored, the current tier data is kept as it is and no next
        // tier is offered.
        if (_CurrentTier_Data._Tier <= 0)
        {
            _NextTier_Data = new List<PlaneTier_Data>();
            return;
        }
        // Several planes can share a tier, so the entry whose plane index matches the current one
        // is kept, falling back to the first entry; an empty result leaves the current data
        // unchanged.
        List<PlaneTier_Data> l_Tier = Load_Manager._Load_Manager.SetPlaneTierData(type, _CurrentTier_Data._Tier);
        if (l_Tier.Count > 0)
        {
            PlaneTier_Data tier = l_Tier[0];
            for (int i = 0; i < l_Tier.Count; ++i)
            {
                if (l_Tier[i]._PlaneIndex == _CurrentTier_Data._PlaneIndex)
                {
                    tier = l_Tier[i];
                    break;
                }
            }
            _CurrentTier_Data = new PlaneTier_Data(tier);
        }
        // The next tier is always the current tier plus one, for example tier 3 looks up tier 4.
        _NextTier_Data = Load_Manager._Load_Manager.SetPlaneTierData(type, _CurrentTier_Data._Tier + 1);
    }

    public void SetPlaneData(int type, int planeIndex)
    {
        _Plane_Data = Load_Manager._Load_Manager.SetPlaneData(type, planeIndex);
    }

    // 2nd digit: 1 weapon, 2 material / bombbay, 3 engine / bomb
    public void SetPlaneItem()
    {
        // Clearing all five first means an item that no longer fits this plane does not survive
        // from an earlier scan.
        _WeaponNum = -1;
        _MaterialNum = -1;
        _EngineNum = -1;
        _BombbayNum = -1;
        _BombNum = -1;
        List<ItemContainer> l_Item = Load_Manager._Load_Manager._LocalGame_Data.l_ItemContainer;
        for (int i = 0; i < l_Item.Count; ++i)
        {
            if (!_Plane_Data.l_ItemIndex.Contains(l_Item[i]._PlaneItem_DataIndex))
            {
                continue;
            }
            // Integer division keeps the leading digits, for example data index 220105 / 10000 =
            // 22, a bomb bay. If several fitting items share a kind, the one later in the list
            // wins.
            switch (l_Item[i]._PlaneItem_DataIndex / 10000)
            {
                case 11:
                case 21:
                    _WeaponNum = i;
                    break;
                case 12:
                    _MaterialNum = i;
                    break;
                case 13:
                    _EngineNum = i;
                    break;
                case 22:
                    _BombbayNum = i;
                    break;
                case 23:
                    _BombNum = i;
                    break;
            }
        }
    }

    public int TierCost()
    {
        return (_NextTier_Data.Count > 0) ? _NextTier_Data[0]._TierUpgradeCost : 0;
    }

    public void NextTierPlane()
    {
        if (_NextTier_Data.Count == 0)
        {
            return;
        }
        // The cost is charged before the tier is replaced, because TierCost reads _NextTier_Data,
        // which SetTierData rebuilds below.
        Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.Minus(TierCost());
        _CurrentTier_Data = new PlaneTier_Data(_NextTier_Data[0]);
        SetTierData(_TypeNum);
        SetPlaneData(_TypeNum, _CurrentTier_Data._PlaneIndex);
        SetPlaneItem();
        if (_Air_Method != null && _Air_Method.CheckBody())
        {
            _Air_Method.RuntimeCustom(GetPlaneStatusOverall());
        }
        Load_Manager._Load_Manager.SaveGameData();

        Achievement_Manager achievement = Achievement_Manager._Achievement_Manager;
        // Type 0 goes to the bomber achievements, and any other type goes to the fighter ones.
        if (_TypeNum == 0)
        {
            achievement.StartCoroutine(achievement.BomberTier(_CurrentTier_Data._Tier));
            achievement.StartCoroutine(achievement.AllSlotBomberFullTier());
        }
        else
        {
            achievement.StartCoroutine(achievement.FighterTier(_CurrentTier_Data._Tier));
            achievement.StartCoroutine(achievement.AllSlotFighterFullTier());
        }
    }

    public void SetRetire(float timer)
    {
        _RetireTimer = timer;
    }

    // parts, academy, ad buff, field communication, elite bonus
    public Plane_Data GetPlaneStatusOverall()
    {
        LocalGame_Data localGame_Data = Load_Manager._Load_Manager._LocalGame_Data;
        // AddStatus takes percentages from _Plane_Data rather than from retVal, so bonuses never
        // compound on each other.
        Plane_Data retVal = new Plane_Data(_Plane_Data);

        int[] a_ItemNum = { _WeaponNum, _MaterialNum, _EngineNum, _BombbayNum, _BombNum };
        for (int i = 0; i < a_ItemNum.Length; ++i)
        {
            // Kinds with no fitting item and items at level 0 or below add nothing.
            if (a_ItemNum[i] < 0 || localGame_Data.l_ItemContainer[a_ItemNum[i]]._PlaneItem_DataLevel <= 0)
            {
                continue;
            }
            PlaneItem_Data item = localGame_Data.ItemStatusConvert(a_ItemNum[i]);
            for (int j = 0; j < item.l_ItemStatus.Count; ++j)
            {
                AddStatus(retVal, item.l_ItemStatus[j]._ItemStatusIndex, item.l_ItemStatus[j]._ItemStatusValue);
            }
        }

        for (int i = 0; i < localGame_Data.l_AbilityContainer.Count; ++i)
        {
            AbilityContainer abilicon = localGame_Data.l_AbilityContainer[i];
            // Only academy skills with condition C01 count toward plane stats.
            if (abilicon._SkillData._ConditionIndex.Equals("C01"))
            {
                AddStatus(retVal, abilicon._SkillData._AbilityStatus, localGame_Data.AcademySkillStatusConvert(abilicon._SkillIndex));
            }
        }

        AdsContainer adsContainer = localGame_Data._AdsContainer;
        // Ad buff level n reads effect value n-1, for example level 2 uses a_EffectValue[1]; level
        // 0 adds nothing.
        if (adsContainer.a_Level[0] > 0)
        {
            AddStatus(retVal, "AD", adsContainer.a_Buff_Data[0].a_EffectValue[adsContainer.a_Level[0] - 1]);
        }

        // An active field communication at SelectFieldCommunication(3) adds a flat 100 percent of
        // base attack damage.
        if (localGame_Data.l_FieldCommunicationContainer[localGame_Data.SelectFieldCommunication(3)]._IsUsed)
        {
            AddStatus(retVal, "AD", 100);
        }

        CustomContainer customContainer = localGame_Data._CustomContainer;
        // The elite bonus code loses its CUSTOM_ prefix, for example CUSTOM_HP becomes HP, so that
        // AddStatus can match it.
        AddStatus(retVal, customContainer.GetCustomEliteBonusStatusIndex(_TypeNum).Replace("CUSTOM_", string.Empty), customContainer.GetCustomEliteBonus(_TypeNum));

        return retVal;
    }

    // HP, AD, MS, TS, FS: % of the plane's own; the rest added
    void AddStatus(Plane_Data data, string code, float value)
    {
        // Two +10 HP bonuses on a base of 1000 give 1200, not 1210. HP and AD round each addition
        // to an int, and unknown codes are ignored.
        switch (code)
        {
            case "HP":
                data._Health += Mathf.RoundToInt(_Plane_Data._Health * value * 0.01f);
                break;
            case "AD":
                data._Atk_Damage01 += Mathf.RoundToInt(_Plane_Data._Atk_Damage01 * value * 0.01f);
                break;
            case "MS":
                data._MaxMoveSpeed += _Plane_Data._MaxMoveSpeed * value * 0.01f;
                break;
            case "TS":
                data._OptimizedTurnAnglePerSec += _Plane_Data._OptimizedTurnAnglePerSec * value * 0.01f;
                break;
            case "FS":
                data._FireSuppressionTime += _Plane_Data._FireSuppressionTime * value * 0.01f;
                break;
            case "CR":
                data._CriticalRate += value;
                break;
            case "FR":
                data._FireRate += value;
                break;
            case "BR":
                data._BreakRate += value;
                break;
            case "FA":
                data._Atk_FireAngle += value;
                break;
            case "BB":
                data._BudgetBonus += value;
                break;
        }
    }
}
