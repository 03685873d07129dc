/*
 * Shows a wait-time reward panel. Refresh keeps the panel visible only while the date data reports
 * a return reward, and then fills it through SetInfo. SetInfo shows the waited and limit times,
 * the fill icon, the reward amount, the bonus animation and the bonus ad button. BonusReward
 * requests the ad, BonusRewardResult redraws, and GetReward plays an effect from the icon before
 * claiming.
 */
using UnityEngine;

public struct WaitTimeRewardPopup {

    public Transform _RootT;

    public UILabel _WaitTimerL;
    public UILabel _LimitTimerL;

    public UISprite _IconS;

    public UILabel _RewardL;

    public TweenScale _RewardTS;

    public UI_CustomButton _BonusRewardB;

    public void SetUI(Transform rootT) {
        this._RootT = rootT;

        for (int i = 0; i < this._RootT.childCount; i++) {
            switch (this._RootT.GetChild(i).name) {

                case "WaitTimer":
                this._WaitTimerL = this._RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                break;
                case "LimitTimer":
                this._LimitTimerL = this._RootT.GetChild(i).GetChild(0).GetComponent<UILabel>();
                break;
                case "Icon":
                this._IconS = this._RootT.GetChild(i).GetComponent<UISprite>();
                break;
                case "Reward":
                this._RewardL = this._RootT.GetChild(i).GetComponent<UILabel>();
                this._RewardTS = this._RootT.GetChild(i).GetComponent<TweenScale>();
                break;
                case "BonusReward":
                this._BonusRewardB = this._RootT.GetChild(i).GetComponent<UI_CustomButton>();
                break;
            }
        }
    }

    public void Refresh() {

        bool isReward = Load_Manager._Load_Manager._LocalGame_Data._Date_Data.IsReturnRewardCheck();

        // SetActive is called only when the visibility actually has to change.
        if (this._RootT.gameObject.activeSelf != isReward) {
            NGUITools.SetActive(this._RootT.gameObject, isReward);
        }

        if(isReward == false) {
            return;
        }

        this.SetInfo();
    }

    public void SetInfo() {
        // The limit is rounded up to a whole number. The waited time is clamped into the range 0
        // to that limit. For example, a limit of 60 and a wait of 75 show 60 for both, with the
        // icon fully filled.
        int limitMin = Mathf.CeilToInt(Load_Manager._Load_Manager._LocalGame_Data.GetGameReturnTimer());
        int waitMin = Load_Manager._Load_Manager._LocalGame_Data._Date_Data.ReturnRewardMin();

        waitMin = Mathf.Clamp(waitMin, 0, limitMin);

        this._WaitTimerL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(waitMin);
        this._LimitTimerL.text = Load_Manager._Load_Manager._LocalGame_Data.SetTimerText(limitMin);

        this._IconS.fillAmount = (((float)waitMin) / ((float)limitMin));

        this._RewardL.text = Load_Manager._Load_Manager._LocalGame_Data._BudgetMD.ConvertText(Load_Manager._Load_Manager._LocalGame_Data._Date_Data.ReturnReward());

        bool isBonus = Load_Manager._Load_Manager._LocalGame_Data._Date_Data.IsBonusReward();

        // Once a bonus is granted, the reward scale tween restarts from its start on every SetInfo
        // call.
        if (isBonus) {
            this._RewardTS.ResetToBeginning();
            this._RewardTS.PlayForward();
        }

        // The bonus button appears only while no bonus has been granted and the bonus ad is
        // available.
        this._BonusRewardB.SetActiveGameObject((!isBonus) && 
                                               AD_Manager._AD_Manager._AdsControl.PopupAdActive(AdType.ReturnRewardBonus));
    }

    public void BonusReward() {
        AD_Manager._AD_Manager._AdsControl.PopupAdView(AdType.ReturnRewardBonus);
    }

    public void BonusRewardResult() {
        this.SetInfo();
    }

    public void GetReward() {
        // The effect starts from the icon's transform before the reward is claimed.
        UI_Reward._UI_Reward.WaitTimeRewardEffect(this._IconS.transform);

        Load_Manager._Load_Manager._LocalGame_Data._Date_Data.GetReturnReward();
    }
}
