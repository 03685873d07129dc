/// <summary>
/// Tracks four ad-reward buffs, each with a level from 0 to 2 and one shared countdown. SetData
/// loads the buff definitions and must run before a_Buff_Data is read, since the constructor leaves
/// the slots null. SelectAds, ContinueAds and AllAdsBuff raise levels or extend the timer, then
/// save and refresh the plane stats. AdTimerControl counts the timer down each frame and clears
/// every level when it reaches zero.
/// </summary>
[System.Serializable]
public class AdsContainer
{
    #region 변수
    public string[] a_Index;
    public int[] a_Level;
    public Buff_Data[] a_Buff_Data;
    public float _Timer;
    #endregion

    public AdsContainer()
    {
        a_Index = new string[4];
        a_Level = new int[4];
        a_Buff_Data = new Buff_Data[4];
        _Timer = 0;
    }

    /// <summary>
    /// 광고 데이터 값 셋팅
    /// </summary>
    public void SetData(bool buffCheck)
    {
        a_Index[0] = "Buff_101";
        a_Buff_Data[0] = Load_Manager._Load_Manager.SetBuffData(a_Index[0]);
        a_Index[1] = "Buff_201";
        a_Buff_Data[1] = Load_Manager._Load_Manager.SetBuffData(a_Index[1]);
        a_Index[2] = "Buff_301";
        a_Buff_Data[2] = Load_Manager._Load_Manager.SetBuffData(a_Index[2]);
        if (buffCheck)
        {
            // With buffCheck, slot 2 starts at its maximum level; BuffCount then leaves that slot
            // out of the total.
            a_Level[2] = 2;
        }
        a_Index[3] = "Buff_401";
        a_Buff_Data[3] = Load_Manager._Load_Manager.SetBuffData(a_Index[3]);
    }

    /// <summary>
    /// 보상형 광고 선택
    /// </summary>
    /// <param name="selectNum">선택 opt번호</param>
    /// <param name="buffCheck">상한증가 버프</param>
    public void SelectAds(int selectNum, bool buffCheck)
    {
        if(selectNum ==2 && buffCheck)
        {
            // Raises the chosen buff by one level, capped at 2.
            a_Level[selectNum] = UnityEngine.Mathf.Clamp(a_Level[selectNum] + 1, 0, 2);
        }
        else
        {
            a_Level[selectNum] = UnityEngine.Mathf.Clamp(a_Level[selectNum] + 1, 0, 2);
        }


        // Extends the shared timer to at least the type 0 duration but never shortens it.
        float value = GetBuffTimer(0);
        if (value > _Timer)
            _Timer = value;
        
        Load_Manager._Load_Manager.SaveGameData();
        Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneStatusConvert();
    }

    /// <summary>
    /// 광고 시청후 갱신
    /// </summary>
    public void ContinueAds()
    {
        float value = GetBuffTimer(1);
        if (value > _Timer)
            _Timer = value;

        Load_Manager._Load_Manager.SaveGameData();
        Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneStatusConvert();
    }
    /// <summary>
    /// 광고 풀 버프
    /// </summary>
    public void AllAdsBuff()
    {
        for (int a = 0; a < a_Level.Length; a++)
        {
            a_Level[a] = 2;
        }
        float value = GetBuffTimer(2);
        // Unlike the other methods, this one adds the full duration to the time already left.
        _Timer += value;

        Load_Manager._Load_Manager.SaveGameData();
        Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneStatusConvert();
    }

    /// <summary>
    /// 활성 버프 갯수
    /// </summary>
    public int BuffCount(bool buffCheck)
    {
        int count = 0;
        for (int a = 0; a < a_Level.Length; a++)
        {
            if (a == 2 && buffCheck)
                continue;
            // Sums levels, so four buffs at level 2 count as 8; slot 2 is skipped when buffCheck
            // holds.
            count += UnityEngine.Mathf.Clamp(a_Level[a], 0, 2);
        }
        return count;
    }

    /// <summary>
    /// 활성 버프 최대
    /// </summary>
    public bool IsBuffCountMax(bool buffCheck)
    {
        return BuffCount(buffCheck) >= 5;
    }
    /// <summary>
    /// 활성 버프 최대
    /// </summary>
    public bool IsBuffMax(int selectNum)
    {
        //버프 별 최대치
        return a_Level[selectNum] >= 2;
    }

    /// <summary>
    /// 버프 시간 관리
    /// </summary>
    public void AdTimerControl(bool buffCheck)
    {
        // Counts down by frame time; the clamp keeps the timer from dropping below zero.
        _Timer = UnityEngine.Mathf.Clamp(_Timer - UnityEngine.Time.deltaTime, 0, _Timer);

        if (_Timer == 0)
        {
            // The reset, save and stat refresh run once when the timer reaches zero, because
            // afterwards the count is zero, or only the slot skipped by buffCheck holds a level.
            if (BuffCount(buffCheck) > 0)
            {
                for (int a = 0; a < a_Level.Length; a++)
                {
                    a_Level[a] = 0;
                }
                SetData(buffCheck);

                Load_Manager._Load_Manager.SaveGameData();
                Load_Manager._Load_Manager._LocalGame_Data.RuntimePlaneStatusConvert();
            }
        }
    }
    /// <summary>
    /// 보상형 광고 버프 시간 가져오기
    /// </summary>
    /// <param name="type">보상형 광고 버프 종류</param>
    public float GetBuffTimer(int type)
    {
        // Durations are in seconds: type 0 gives 300, types 1 and 2 give 600, and any other type
        // stays at 60, before flat bonuses are added.
        float value = 60;
        switch (type)
        {
            case 0:
                value *= 5;
                break;
            case 1:
                value *= 10;
                break;
            case 2:
                value *= 10;
                break;
        }
        //외무성 - 영향력 활동 - 홍보대사
        value += Load_Manager._Load_Manager._LocalGame_Data._DiplomacyContainer.ResultDiplomacyBonus(401);
        //매달 - 공군전술단 - 미디어사
        value += Load_Manager._Load_Manager._LocalGame_Data.MedalBuffControl(1105);

        return value;
    }
}
