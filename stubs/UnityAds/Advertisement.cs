// Stands in for Unity Ads; no ad unless a test makes one ready.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static readonly Dictionary<string, ShowResult> readyAds = new Dictionary<string, ShowResult>();

		public static readonly List<string> ShownPlacements = new List<string>();

		// Test-only.
		public static void SetReady(string placementId, ShowResult end)
		{
			readyAds[placementId] = end;
		}

		public static bool IsReady(string placementId)
		{
			return readyAds.ContainsKey(placementId);
		}

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult end;
			if (readyAds.TryGetValue(placementId, out end))
			{
				readyAds.Remove(placementId);
				ShownPlacements.Add(placementId);
			}
			else
			{
				end = ShowResult.Failed;
			}

			// The callback runs at once inside Show. Unity Ads calls it only after the ad has
			// closed.
			if (options != null && options.resultCallback != null)
				options.resultCallback(end);
		}
	}
}
