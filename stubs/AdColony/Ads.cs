// Stands in for the AdColony SDK; no ad unless a test makes one ready.
using System;
using System.Collections.Generic;

namespace AdColony
{
	public enum AdEnd { Finished, Skipped, Failed }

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
		internal AdEnd End;
	}

	public static class Ads
	{
		public static event Action<List<Zone>> OnConfigurationCompleted;
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action OnRequestInterstitialFailed;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<InterstitialAd> OnClosed;
		public static event Action<InterstitialAd> OnExpiring;

		public static string AppId;
		public static string[] ZoneIds = new string[0];

		static readonly Dictionary<string, AdEnd> fills = new Dictionary<string, AdEnd>();
		static int lastAdId;

		// Test-only.
		public static void MakeReady(string zoneId, AdEnd end)
		{
			fills[zoneId] = end;
		}

		public static void Configure(string appId, AppOptions appOptions, params string[] zoneIds)
		{
			AppId = appId;
			ZoneIds = zoneIds;
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			AdEnd end;
			if (fills.TryGetValue(zoneId, out end) == false)
			{
				if (OnRequestInterstitialFailed != null)
					OnRequestInterstitialFailed();
				return;
			}

			fills.Remove(zoneId);
			InterstitialAd ad = new InterstitialAd { Id = (++lastAdId).ToString(), ZoneId = zoneId, End = end };
			if (OnRequestInterstitial != null)
				OnRequestInterstitial(ad);
		}

		public static void ShowAd(InterstitialAd ad)
		{
			if (ad.End == AdEnd.Failed)
			{
				if (OnExpiring != null)
					OnExpiring(ad);
				return;
			}

			if (OnOpened != null)
				OnOpened(ad);
			if (OnClosed != null)
				OnClosed(ad);
		}
	}
}
