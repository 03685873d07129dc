/*
 * Sends fixed analytics labels through the platform manager's GPGS_FireBaseSendLog, with one
 * method per tracked event such as ad start, ad end and each buff type. Only AdPush keeps state:
 * _AdPushSelect limits it to one log per instance, while the other methods log on every call.
 */
using UnityEngine;
public class FireBase_Manager : MonoBehaviour {

    public bool _OneStage;
    public bool _AdPushSelect;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OneDayOneStage()
    {
        // The flag is set just before the test, so the log is sent on every call.
        _OneStage = true;

        if (_OneStage)
        {
            Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("일별 게임 유저");
        }
    }


    /// <summary>
    /// The body is empty, so nothing is sent.
    /// </summary>
    public void NewUser()
    {
    }

    public void AdPush()
    {
        if (!_AdPushSelect)
        {
            // The flag is set before sending, so repeat calls skip the log.
            _AdPushSelect = true;
            Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("광고 시작 횟수");
        }
    }

    public void AdStart()
    {
        // Sends the same label as AdPush, but with no once-only guard.
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("광고 시작 횟수");
    }

    public void AdEnd()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("광고 종료 횟수");
    }

    /// <summary>
    /// Each of the four numbered buff methods sends its own label.
    /// </summary>
    public void AdBuffType01()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("공격력 버프 횟수");
    }

    public void AdBuffType02()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("예산 버프 횟수");
    }

    public void AdBuffType03()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("자동 공격 버프 횟수");
    }

    public void AdBuffType04()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("명령서 버프 횟수");
    }


    public void AdBuffContinue()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("버프 연장 횟수");
    }

    public void AdBuffAirRaid()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("지상전 버프 횟수");
    }

    public void AdBuffSkillReset()
    {
        Platform_Manager._Platform_Manager.GPGS_FireBaseSendLog("스킬 초기화 버프 횟수");
    }
}
