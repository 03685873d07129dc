/*
 * Keeps one persistent ad object that serves two sources: Unity Ads rewarded placements, shown on
 * demand, and AdColony interstitials, cached in a small pool that Update refills. Awake sets up
 * the AdsControl value and registers the AdColony callbacks. Each frame, used or expiring
 * interstitials are pruned and a new one may be requested on a timer. A finished view from either
 * source calls AdsControl.ReturnEndAds, which grants the reward recorded before the ad was shown.
 */
using UnityEngine;
using System.Collections.Generic;

using AdColony;

using UnityEngine.Advertisements;

public class AD_Manager : MonoBehaviour 
{

	//============================================================================================

	public static AD_Manager _AD_Manager;
	/// <summary>
	/// AdsControl is a struct, so calls through this field change the stored value rather than a
	/// copy.
	/// </summary>
	public AdsControl _AdsControl;

	//============================================================================================

	private string _AdType = string.Empty;

	//============================================================================================
	// ★☆★☆★ 광고 데이터 설정 ★☆★☆★
	
	// 광고 첫 생성시 딜레이시간.
	private const float _TimeDelayInterval = 15f;

	// 에드콜로니 사용 유무.
	public bool _AdColonyCheck;

	// 광고 초기화 체크.
	private bool _IsAdInitialized = false;

	// 광고 생성 딜레이시간.
	private float _TimeDelay = 0f;

	//============================================================================================
	
	// 에드콜로니 ID 값들.
	
	private string _AppID = "YOUR_ADCOLONY_APP_ID";
	
	private string[] a_ZoneIDs = new string[] 
	{
		// 버프 광고1.
		"YOUR_ADCOLONY_ZONE_ID_1",
		
		// 버프 광고2.
		"YOUR_ADCOLONY_ZONE_ID_2",
		
		// 보상 광고1.
		"YOUR_ADCOLONY_ZONE_ID_3",
		
		// 회복 광고1.
		"YOUR_ADCOLONY_ZONE_ID_4",
		
		// 회복 광고2.
		"YOUR_ADCOLONY_ZONE_ID_5",
		
		// 역사 광고.
		"YOUR_ADCOLONY_ZONE_ID_6",
	};
	
	/// <summary>
	/// Parallel lists where index i describes the same interstitial in both. A true flag marks it
	/// closed or expiring, so both lists must grow and shrink together.
	/// </summary>
	private List<InterstitialAd> l_InterstitialAd = new List<InterstitialAd>();
	private List<bool> l_InterstitialAdCheck = new List<bool>();


	//============================================================================================

	void Awake()
	{
		// The first instance survives scene loads, and any later duplicate destroys its own
		// object.
		if (_AD_Manager == null)
        {
            _AD_Manager = this;
            DontDestroyOnLoad(this.gameObject);

	        _AdsControl = default(AdsControl);
	        _AdsControl.SetData();

			AdColonyInit ();
        }
        else
        {
            Destroy(this.gameObject);
        }
	}

	public void Update()
	{
		RefreshAd ();
	}

	private void AdColonyInit()
	{
		// AdColony is forced off on iOS whatever the inspector value, so no callbacks are
		// registered there.
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_AdColonyCheck = false;
		}

		if (_AdColonyCheck == true) 
		{
			AppOptions app_ad_ = new AppOptions ();
			
			// 셋업.
			Ads.Configure (_AppID, app_ad_, a_ZoneIDs);
			
			// 성공 이벤트.
			Ads.OnConfigurationCompleted += 
			(List<Zone> zones_) => {
				if(zones_ == null || zones_.Count <= 0) return;
				
				_IsAdInitialized = true;
			};
			
			// 광고 받기 성공.
			Ads.OnRequestInterstitial += 
			(InterstitialAd ad_) => {
				l_InterstitialAd.Add(ad_);
				l_InterstitialAdCheck.Add(false);
			};
			
			// 광고 받기 실패.
			Ads.OnRequestInterstitialFailed += 
			() => {
			};
			
			// 광고 열림.
			Ads.OnOpened += 
			(InterstitialAd ad_) => {
				
			};
			
			// 광고 닫힘.
			Ads.OnClosed += 
			(InterstitialAd ad_) => {
				
				// 광고 리턴.
				_AdsControl.ReturnEndAds ();
				
				// The closed ad is matched by Id and only flagged here; RefreshAd removes it on a
				// later frame.
				for(int i = 0; i < l_InterstitialAd.Count; ++i)
				{
					if(l_InterstitialAd[i].Id != ad_.Id)
						continue;
					
					l_InterstitialAdCheck[i] = true;
					break;
				}
			};
			
			// 광고 만료.
			Ads.OnExpiring += 
			(InterstitialAd ad_) => {
				for(int i = 0; i < l_InterstitialAd.Count; ++i)
				{
					if(l_InterstitialAd[i].Id != ad_.Id)
						continue;
					
					l_InterstitialAdCheck[i] = true;
					break;
				}
			};
		}



	}

	public void RefreshAd()
	{
		// Stepping i back after a removal keeps the element that shifted into slot i from being
		// skipped, e.g. flags [true, true, false] shrink to [false].
		for(int i = 0; i < l_InterstitialAdCheck.Count; ++i)
		{
			if(l_InterstitialAdCheck[i] == false)
				continue;

			l_InterstitialAd.RemoveAt(i);
			l_InterstitialAdCheck.RemoveAt(i);
			--i;
		}

		// 비디오 광고는 3개까지.
		if(l_InterstitialAdCheck.Count < 3)
		{
			// 시간 딜레이가 지났다면.
			if(_TimeDelay < Time.unscaledTime)
			{
				// 다음 광고 요정 간격.
				_TimeDelay = Time.unscaledTime + _TimeDelayInterval;

				AdOptions ad_option_ = new AdOptions();
				ad_option_.ShowPrePopup = false;
				ad_option_.ShowPostPopup = false;;
				
				// At most one ad is requested per interval, for the first zone with no cached ad.
				// With zones 0 and 1 cached, zone 2 is requested; an empty pool requests zone 0.
				// Because _TimeDelay starts at 0, the first request goes out almost at once, then
				// at most every 15 seconds.
				for(int i = 0; i < a_ZoneIDs.Length; ++i)
				{
					bool check_ = false;
					
					for(int j = 0; j < l_InterstitialAd.Count; ++j)
					{
						check_ = l_InterstitialAd[j].ZoneId.Equals(a_ZoneIDs[i]);
						
						if(check_)
							break;
					}
					
					if(check_)
						continue;
					
					Ads.RequestInterstitialAd(a_ZoneIDs[i], ad_option_);
					break;
				}
			}
		}

	} 

	// 광고 보기.
	public void ViewAd()
	{
		// Shows the first unflagged interstitial and does nothing when all are flagged or the pool
		// is empty.
		for(int i = 0; i < l_InterstitialAdCheck.Count; ++i)
		{
			if(l_InterstitialAdCheck[i] == true)
				continue;

			Ads.ShowAd(l_InterstitialAd[i]);
			break;
		}
	}

	// 광고 준비 체크.
	public bool AdReadyCheck()
	{
		// True exactly when ViewAd would have something to show.
		bool ready_check_ = false;

		for(int i = 0; i < l_InterstitialAdCheck.Count; ++i)
		{
			if(l_InterstitialAdCheck[i] == true)
				continue;

			ready_check_ = true;
			break;
		}

		return ready_check_;
	}


	// 유니티 광고 체크.
	public bool IsRewardAdCheck()
	{
		return IsRewardAdCheck ("air_Buff_Ads_01");
	}

	public bool IsRewardAdCheck(string _AdType)
	{
		if(Advertisement.IsReady(_AdType) == true)
			return true;
		else
			return false;
	}

	// 유니티 광고 보기.
	public void ShowRewardedAd(string _AdType )
	{
		if(Advertisement.IsReady(_AdType) == true)
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			this._AdType = _AdType;
			Advertisement.Show(_AdType, options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		// Only a finished view grants the reward; skipped or failed views grant nothing.
		switch (result)
		{
		case ShowResult.Finished: _AdsControl.ReturnEndAds (); break;
		case ShowResult.Skipped: break;
		case ShowResult.Failed: break;
		}
	}






}
