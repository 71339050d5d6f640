// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements). No ad is fetched: it prints what it
// shows, and Show answers Finished unless a test has set another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool allowPrecache;
		public static bool isInitialized;
		// The answer of the next Show; only a test sets another.
		public static ShowResult resultForTest = ShowResult.Finished;

		public static void Initialize(string appId, bool testMode)
		{
			isInitialized = true;
			Console.WriteLine("Unity Ads initialized: " + appId);
		}
		public static bool isReady() { return isInitialized; }
		public static void Show(string zoneId, ShowOptions options)
		{
			Console.WriteLine("video ad shown: " + (zoneId ?? "(default)"));
			options.resultCallback(resultForTest);
		}
	}
}
