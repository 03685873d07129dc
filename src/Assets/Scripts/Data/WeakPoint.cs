using UnityEngine;

//The boss's weak point in the boss event (legion 3): taps and bullets wear it down; when it breaks, its encounter effect
//(_BossEncounter_Data, e.g. "BOSS_WEAPON" = the boss holds fire for _EffectValue seconds) becomes the last one and a new weak point comes.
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

    //Remaining part 0..1
    public float WeakPointHP()
    {
        return _HP / _MaxHP;
    }

    //damage is negative; true when this hit broke the weak point
    public bool WeakPointHPControl(Air_Method air, float damage, bool isTouch)
    {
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
