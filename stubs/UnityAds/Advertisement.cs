// Stand-in for Unity Ads 2.x (namespace UnityEngine.Advertisements): Advertisement.IsReady/Show, ShowOptions, ShowResult.
// There is no ad network here: no placement is ready unless a test's own call (SetReady) makes one ready and says how the ad
// ends; Show then plays that ad once and calls the game's resultCallback with that end, as the network would.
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

		// Placements shown so far (what the game asked for).
		public static readonly List<string> ShownPlacements = new List<string>();

		// Test-only: the next ad of this placement is ready and ends with `end`.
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

			if (options != null && options.resultCallback != null)
				options.resultCallback(end);
		}
	}
}
