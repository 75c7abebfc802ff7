// Stand-in for the Unity Ads service: ads are supported, ready once initialized, and Show plays
// the ad at once and reports Finished through the callback.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static bool isSupported { get { return true; } }
		public static void Initialize(string gameId, bool testMode) { initialized = true; }
		public static bool IsReady() { return initialized; }
		public static bool IsReady(string placementId) { return initialized; }
		public static void Show(ShowOptions options) { Show("video", options); }

		public static void Show(string placementId, ShowOptions options)
		{
			Console.WriteLine("Ad played: " + placementId);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
