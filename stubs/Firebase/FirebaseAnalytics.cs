// Stands in for Firebase Analytics: the events are kept.
using System.Collections.Generic;

namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public static readonly List<string> Events = new List<string>();

		public static void LogEvent(string name)
		{
			// Only records the name; nothing is sent, unlike Firebase.
			Events.Add(name);
		}
	}
}
