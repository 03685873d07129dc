// Stands in for the AdColony SDK; no ad is ever ready.
using System;
using System.Collections.Generic;

namespace AdColony
{
	public class AppOptions
	{
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class Zone
	{
	}

	public class InterstitialAd
	{
		public string Id;
		public string ZoneId;
	}

	public static class Ads
	{
		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action OnRequestInterstitialFailed;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnExpiring;

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds)
		{
		}

		/// <summary>
		/// Here every request fails at once and OnRequestInterstitial never fires, unlike the SDK,
		/// which raises it when an ad fills.
		/// </summary>
		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			if (OnRequestInterstitialFailed != null)
				OnRequestInterstitialFailed();
		}

		public static void ShowAd(InterstitialAd ad)
		{
			if (OnOpened != null)
				OnOpened(ad);
			if (OnClosed != null)
				OnClosed(ad);
		}
	}
}
