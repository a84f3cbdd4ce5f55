// Stand-in for the Heyzap ads SDK: no ads are fetched or shown. After HeyzapAds.Start, a fetched
// interstitial or incentivized ad is available until it is shown. A shown incentivized ad tells the
// display listener "incentivized_result_complete", or "incentivized_result_incomplete" when the host
// or a test clears NextCompletes. Each request prints one line.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		internal static bool started;

		public static void Start(string publisherId, int options)
		{
			started = true;
			Debug.Log("Heyzap: start publisher " + publisherId);
		}
	}

	public static class HZInterstitialAd
	{
		static bool fetched;

		public static void Fetch()
		{
			fetched = HeyzapAds.started;
			Debug.Log("Heyzap: fetch an interstitial" + (fetched ? "" : ": not started"));
		}

		public static bool IsAvailable() { return fetched; }

		public static void Show()
		{
			Debug.Log("Heyzap: show an interstitial" + (fetched ? "" : ": none fetched"));
			fetched = false;
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string state, string tag);

		/// <summary>Whether a shown incentivized ad is watched to the end; a host or test sets it.</summary>
		public static bool NextCompletes = true;

		const string DefaultTag = "default";

		static bool fetched;
		static AdDisplayListener listener;

		public static void Fetch()
		{
			fetched = HeyzapAds.started;
			Debug.Log("Heyzap: fetch an incentivized ad" + (fetched ? "" : ": not started"));
		}

		public static bool IsAvailable() { return fetched; }

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		public static void Show()
		{
			if (!fetched)
			{
				Debug.Log("Heyzap: show an incentivized ad: none fetched");
				return;
			}
			fetched = false;
			string state = NextCompletes ? "incentivized_result_complete" : "incentivized_result_incomplete";
			Debug.Log("Heyzap: show an incentivized ad: " + state);
			if (listener != null) listener(state, DefaultTag);
		}
	}
}
