/*
 * Tracks a boss weak point's HP and the encounter it will set off. Each break keeps the current
 * encounter as the last one, draws a new one and refills HP to the maximum.
 */
using UnityEngine;

//Breaking it sets off its encounter effect
[System.Serializable]
public class WeakPoint
{
    public BossEncounter_Data _BossEncounter_Data;
    public BossEncounter_Data _LastBossEncounter_Data;
    public float _MaxHP;
    public float _HP;

    public void SetData(int maxHP)
    {
        _MaxHP = maxHP;
        _HP = _MaxHP;
        _BossEncounter_Data = Load_Manager._Load_Manager.SetBossEncounterData();
        _LastBossEncounter_Data = new BossEncounter_Data();
    }

    //0..1
    public float WeakPointHP()
    {
        return _HP / _MaxHP;
    }

    //damage is negative; true when it broke
    public bool WeakPointHPControl(Air_Method air, float damage, bool isTouch)
    {
        // The clamp keeps HP within 0 and the maximum, so healing cannot overfill it and an
        // overkill hit lands on exactly 0.
        _HP = Mathf.Clamp(_HP + damage, 0f, _MaxHP);

        if (_HP > 0f)
        {
            return false;
        }

        _LastBossEncounter_Data = _BossEncounter_Data;
        _BossEncounter_Data = Load_Manager._Load_Manager.SetBossEncounterData();
        _HP = _MaxHP;

        return true;
    }
}
