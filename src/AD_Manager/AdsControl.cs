/*
 * Routes rewarded-ad requests from game popups to an ad source and grants the matching reward when
 * a view ends. PopupAdView records the requested AdType, tries a Unity Ads placement first, and
 * falls back to a cached AdColony interstitial. The completion callbacks in AD_Manager then call
 * ReturnEndAds, which reads that recorded type to pick the reward and clears it. The *TypeCheck
 * methods let popups ask beforehand whether an ad could be shown, all through PopupAdActive and
 * the same Unity-then-AdColony order.
 */
using UnityEngine;




//============================================================================================

public struct AdsControl
{
	public AdType _LastAdType;

	public void SetData()
	{
		_LastAdType = AdType.None;
	}

	/// <summary>
	/// Grants the reward for _LastAdType, where None matches no branch, then hides any pause frame
	/// and resets the type. The daily quest and achievement steps run for every completed view,
	/// even when the type is None.
	/// </summary>
	public void ReturnEndAds()
	{
		// 선택 버프 광고.
		if(_LastAdType == AdType.Buff01)
		{
			Load_Manager._Load_Manager._LocalGame_Data.SelectAds(0);
			UI_Manager._UI_Manager.AdsBuffPopupRefresh();
		}
		// 선택 버프 광고.
		else if(_LastAdType == AdType.Buff02)
		{
			Load_Manager._Load_Manager._LocalGame_Data.SelectAds(1);
			UI_Manager._UI_Manager.AdsBuffPopupRefresh();
		}
		// 선택 버프 광고.
		else if(_LastAdType == AdType.Buff03)
		{
			Load_Manager._Load_Manager._LocalGame_Data.SelectAds(2);
			UI_Manager._UI_Manager.AdsBuffPopupRefresh();
		}
		// 선택 버프 광고.
		else if(_LastAdType == AdType.Buff04)
		{
			Load_Manager._Load_Manager._LocalGame_Data.SelectAds(3);
			UI_Manager._UI_Manager.AdsBuffPopupRefresh();
		}
		// 컨티뉴 버프 광고.
		else if(_LastAdType == AdType.BuffContinue)
		{
			Load_Manager._Load_Manager._LocalGame_Data.ContinueAds();
			UI_Manager._UI_Manager.BuffPopup_Continue();
		}
		// 공습 버프 광고.
		else if(_LastAdType == AdType.BuffAirRaid)
		{
			UI_Manager._UI_Manager.AirRaid_AdsBonusReward();
		}
		// 스킬 쿨 타임 초기화 광고.
		else if(_LastAdType == AdType.SkillCoolTime)
		{
			UI_Manager._UI_Manager.ActiveSkillPopup_Continue(404, true);
		}
		// 보상 보너스 버프.
		else if(_LastAdType == AdType.ReturnRewardBonus)
		{
			Load_Manager._Load_Manager._LocalGame_Data._Date_Data.BonusReward();
			UI_Manager._UI_Manager.WaitTimeRewardPopup_BonusRewardResult();
		}
		// 역사 모드 리트라이 버프.
		else if(_LastAdType == AdType.RetryHistoricalMode)
		{
			Load_Manager._Load_Manager._LocalGame_Data._HistoricalModeContainer.Retry();
			UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.FadeInUI();
		}


		// Either UI manager may be null, so each pause frame is hidden only when its manager
		// exists.
		if(UI_Manager._UI_Manager != null)
			NGUITools.SetActive(UI_Manager._UI_Manager._PauseFrame.gameObject, false, false);

		if(UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
			NGUITools.SetActive(UI_HistoricalMode_Manager._UI_HistoricalMode_Manager._PauseFrame.gameObject, false, false);
		
		SetData ();
		
		Load_Manager._Load_Manager._LocalGame_Data._DayOnceQuest_Data.AddStack("QUEST_Ads");
		Achievement_Manager._Achievement_Manager.StartCoroutine(Achievement_Manager._Achievement_Manager.AdView());
	}
	
	//============================================================================================
	
	
	// 팝업시 버프 광고체크.
	public bool PopupBuffTypeCheck()
	{
		// Returns true as soon as any buff check passes, Buff01 first. With AdColony enabled and
		// an interstitial cached, the Buff01 check already succeeds, so that case decides the
		// result.
		bool check_ = false;
		
		check_ = PopupAdActive (AdType.Buff01);
		
		if(check_)
			return true;
		
		check_ = PopupAdActive (AdType.Buff02);
		
		if(check_)
			return true;
		
		check_ = PopupAdActive (AdType.Buff03);
		
		if(check_)
			return true;
		
		check_ = PopupAdActive (AdType.Buff04);
		
		if(check_)
			return true;
		
		return false;
	}
	
	// 팝업시 버프 광고체크.
	public bool PopupBuffContinueTypeCheck()
	{
		bool check_ = false;
		
		check_ = PopupAdActive (AdType.BuffContinue);
		
		if(check_)
			return true;
		
		return false;
	}
	
	// 팝업시 공습 버프 광고체크.
	public bool AirRaidBonusTypeCheck()
	{
		bool check_ = false;
		
		check_ = PopupAdActive (AdType.BuffAirRaid);
		
		if(check_)
			return true;
		
		return false;
	}

	// 팝업시 역사 모드 리트라이 광고체크.
	public bool RetryHistoricalModeTypeCheck()
	{
		bool check_ = false;
		
		check_ = PopupAdActive (AdType.RetryHistoricalMode);
		
		if(check_)
			return true;
		
		return false;
	}

	// 팝업시 스킬 쿨타임 보상 광고체크.
	public bool SkillCoolTimeTypeCheck()
	{
		bool check_ = false;
		
		check_ = PopupAdActive (AdType.SkillCoolTime);
		
		if(check_)
			return true;
		
		return false;
	}

	// 팝업시 보상 보너스 광고체크.
	public bool ReturnRewardBonusTypeCheck()
	{
		bool check_ = false;
		
		check_ = PopupAdActive (AdType.ReturnRewardBonus);
		
		if(check_)
			return true;
		
		return false;
	}
	
	
	/// <summary>
	/// Every type without a case, including None, yields an empty string.
	/// </summary>
	public string ConvertAdColonyType(AdType type)
	{
		string result_ = string.Empty;
		
		switch(type)
		{
			// 버프 광고1 ID
		case AdType.Buff01:		result_ = "YOUR_ADCOLONY_ZONE_ID_7";	break;
			// 버프 광고2 ID
		case AdType.Buff02:		result_ = "YOUR_ADCOLONY_ZONE_ID_8";	break;
			// 버프 광고3 ID
		case AdType.Buff03:		result_ = "YOUR_ADCOLONY_ZONE_ID_9";	break;
			// 버프 광고4 ID
		case AdType.Buff04:		result_ = "YOUR_ADCOLONY_ZONE_ID_1";	break;
			// 버프 광고5 ID
		case AdType.BuffContinue: result_ = "YOUR_ADCOLONY_ZONE_ID_2";	break;
			// 보상 광고1 ID
		case AdType.BuffAirRaid: result_ = "YOUR_ADCOLONY_ZONE_ID_3";	break;
			
		}
		
		return result_;
	}
	
	/// <summary>
	/// Popup indices 0 to 3 match the SelectAds indices used in ReturnEndAds, and 4 maps to
	/// BuffContinue. Any other number, e.g. 5 or -1, gives None.
	/// </summary>
	public AdType AdTypeSelect(int typeNum)
	{
		AdType result_ = AdType.None;
		
		switch(typeNum)
		{
		case 0: result_ = AdType.Buff01; break;
		case 1: result_ = AdType.Buff02; break;
		case 2: result_ = AdType.Buff03; break;
		case 3: result_ = AdType.Buff04; break;
		case 4: result_ = AdType.BuffContinue; break;
		}
		
		return result_;
	}
	
	// 버프 옵션 팝업에서 광고 보기 체크하기.
	public bool PopupAdActive(AdType type)
	{
		bool check_ = false;
		
		if(check_ == false)
		{
			switch(type)
			{
			case AdType.Buff01: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("air_Buff_Ads_01"); break;
			case AdType.Buff02: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("air_Buff_Ads_02"); break;
			case AdType.Buff03: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("air_Buff_Ads_03"); break;
			case AdType.Buff04: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("air_Buff_Ads_04"); break;
			case AdType.BuffContinue: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("air_Buff_Ads_05"); break;
			case AdType.BuffAirRaid: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("ground_Buff_Ads_01"); break;
			// SkillCoolTime, ReturnRewardBonus and RetryHistoricalMode share one Unity Ads
			// placement, so their readiness is always identical.
			case AdType.SkillCoolTime: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("recovery_Ads_01"); break;
			case AdType.ReturnRewardBonus: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("recovery_Ads_01"); break;
			case AdType.RetryHistoricalMode: check_ = AD_Manager._AD_Manager.IsRewardAdCheck("recovery_Ads_01"); break;
			}
		}
		
		// AdColony is consulted only as a fallback and only when enabled. Any cached interstitial
		// counts, whatever its zone.
		if(AD_Manager._AD_Manager._AdColonyCheck)
		{
			if(check_ == false)
			{
				check_ = AD_Manager._AD_Manager.AdReadyCheck();
			}
		}
		
		return check_;
	}
	
	// 버프 옵션 팝업에서 광고 보기.
	public void PopupAdView(AdType type)
	{
		// The type is recorded before anything is shown, because ReturnEndAds takes no type and
		// reads this field to choose the reward.
		_LastAdType = type;
		
		bool check_ = false;
		
		if(check_ == false)
		{
			check_ = UnityAdCheck(type);
		}
		
		// The AdColony fallback checks only the cached pool. That pool fills only through the
		// callback registered when AdColony is enabled.
		if(check_ == false)
		{
			check_ = AdColonyCheck();
		}
		
		// Pause is skipped only when an ad actually started. If neither source was ready, only the
		// recorded type has changed.
		if(check_)
		{
			if(UI_Manager._UI_Manager != null)
				UI_Manager._UI_Manager.PauseSkip();

			if(UI_HistoricalMode_Manager._UI_HistoricalMode_Manager != null)
				UI_HistoricalMode_Manager._UI_HistoricalMode_Manager.PauseSkip();
		}
	}
	
	//--------------------------------------------------------------------------------------------
	
	// 유니티 광고 체크하기.
	private bool UnityAdCheck(AdType type)
	{
		// This mirrors the type-to-placement mapping in PopupAdActive. Keep the two switches in
		// step so readiness checks and views target the same placement.
		string ad_type_ = string.Empty;
		
		switch(type)
		{
			// 버프 광고
		case AdType.Buff01: ad_type_ = "air_Buff_Ads_01"; break;
		case AdType.Buff02: ad_type_ = "air_Buff_Ads_02"; break;
		case AdType.Buff03: ad_type_ = "air_Buff_Ads_03"; break;
		case AdType.Buff04: ad_type_ = "air_Buff_Ads_04"; break;
		case AdType.BuffContinue: ad_type_ = "air_Buff_Ads_05"; break;
			// 보상 광고
		case AdType.BuffAirRaid: ad_type_ = "ground_Buff_Ads_01"; break;
		case AdType.SkillCoolTime: ad_type_ = "recovery_Ads_01"; break;
		case AdType.ReturnRewardBonus: ad_type_ = "recovery_Ads_01"; break;
		case AdType.RetryHistoricalMode: ad_type_ = "recovery_Ads_01"; break;
		}
		
		if(AD_Manager._AD_Manager.IsRewardAdCheck(ad_type_) == true)
		{
			AD_Manager._AD_Manager.ShowRewardedAd (ad_type_);
			
			return true;
		}
		else
		{
			return false;
		}
	}

	
	//--------------------------------------------------------------------------------------------
	
	// 에드콜로니 광고 시청.
	private bool AdColonyCheck()
	{
		if(AD_Manager._AD_Manager.AdReadyCheck())
		{
			AD_Manager._AD_Manager.ViewAd();
			
			return true;
		}
		else
		{
			return false;
		}
	}
	
	
	//============================================================================================
}
