// Stand-in for Unity Ads (UnityEngine.Advertisements): no videos are played. After Initialize an
// ad is ready at every placement; showing one reports NextResult, the result that the host or a
// test chose (Finished unless set to Skipped or Failed). Each request prints one line.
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
		/// <summary>What the next shown video ends with; a host or test sets it.</summary>
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId) { Initialize(gameId, false); }

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Unity Ads: initialize game " + gameId + (testMode ? " in test mode" : ""));
		}

		public static bool IsReady() { return isInitialized; }

		public static bool IsReady(string placementId) { return isInitialized; }

		public static void Show() { Show(null, null); }

		public static void Show(string placementId, ShowOptions options)
		{
			string where = string.IsNullOrEmpty(placementId) ? "the default placement" : "placement " + placementId;
			ShowResult result = isInitialized ? NextResult : ShowResult.Failed;
			Debug.Log("Unity Ads: show a video at " + where + ": " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
