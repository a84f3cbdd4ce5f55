// Stand-in for the Chartboost SDK (ChartboostSDK): no ads are fetched or shown. After
// CreateWithAppId, a cached interstitial or rewarded video is ready at its location; showing one
// uses it up (auto-caching makes the next one ready). A shown rewarded video completes, firing
// didCompleteRewardedVideo, unless the host or a test clears CompleteRewardedVideos. Each request
// prints one line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		public CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public enum CBImpressionError { Internal, NoAdFound }

	public static class Chartboost
	{
		/// <summary>Whether a shown rewarded video is watched to the end; a host or test sets it.</summary>
		public static bool CompleteRewardedVideos = true;

		const int RewardPerVideo = 1;

		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		static bool created, autoCache;
		static readonly HashSet<string> interstitials = new HashSet<string>();
		static readonly HashSet<string> rewardedVideos = new HashSet<string>();

		public static void CreateWithAppId(string appId, string appSignature)
		{
			created = true;
			Debug.Log("Chartboost: start app " + appId);
		}

		public static void setAutoCacheAds(bool autoCacheAds)
		{
			autoCache = autoCacheAds;
			Debug.Log("Chartboost: auto-cache ads " + (autoCacheAds ? "on" : "off"));
		}

		public static void cacheInterstitial(CBLocation location) { Cache(interstitials, "interstitial", location); }

		public static void cacheRewardedVideo(CBLocation location) { Cache(rewardedVideos, "rewarded video", location); }

		public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location.ToString()); }

		public static void showInterstitial(CBLocation location)
		{
			bool shown = TakeCached(interstitials, location);
			Debug.Log("Chartboost: show an interstitial at " + location + (shown ? "" : ": none cached"));
		}

		public static void showRewardedVideo(CBLocation location)
		{
			if (!TakeCached(rewardedVideos, location))
			{
				Debug.Log("Chartboost: show a rewarded video at " + location + ": none cached");
				return;
			}
			Debug.Log("Chartboost: show a rewarded video at " + location + ": " + (CompleteRewardedVideos ? "completed" : "closed early"));
			if (CompleteRewardedVideos && didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, RewardPerVideo);
		}

		public static void showMoreApps(CBLocation location)
		{
			Debug.Log("Chartboost: show more apps at " + location);
		}

		static void Cache(HashSet<string> cached, string kind, CBLocation location)
		{
			if (created) cached.Add(location.ToString());
			Debug.Log("Chartboost: cache " + kind + " at " + location + (created ? "" : ": not started"));
		}

		// Uses up the cached ad at the location; with auto-caching a new one is cached at once.
		static bool TakeCached(HashSet<string> cached, CBLocation location)
		{
			if (!cached.Contains(location.ToString())) return false;
			if (!autoCache) cached.Remove(location.ToString());
			return true;
		}
	}
}
