// Stand-in for the Chartboost SDK (not the real one): caching is answered at once, showing prints the ad, and a shown rewarded video completes and pays its reward.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name) { this.name = name; }

		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		// what a completed rewarded video pays
		public static int reward_amount = 1;

		static HashSet<string> cached_interstitials = new HashSet<string>();
		static HashSet<string> cached_videos = new HashSet<string>();

		public static void cacheInterstitial(CBLocation location) { cached_interstitials.Add(location.ToString()); }
		public static bool hasInterstitial(CBLocation location) { return cached_interstitials.Contains(location.ToString()); }

		public static void showInterstitial(CBLocation location)
		{
			if (!cached_interstitials.Remove(location.ToString()))
			{
				Engine.print_line("ad: chartboost interstitial not cached (" + location + ")");
				return;
			}
			Engine.print_line("ad: chartboost interstitial (" + location + ")");
		}

		public static void cacheRewardedVideo(CBLocation location) { cached_videos.Add(location.ToString()); }
		public static bool hasRewardedVideo(CBLocation location) { return cached_videos.Contains(location.ToString()); }

		// the video plays to its end and the reward is raised
		public static void showRewardedVideo(CBLocation location)
		{
			if (!cached_videos.Remove(location.ToString()))
			{
				Engine.print_line("ad: chartboost rewarded video not cached (" + location + ")");
				return;
			}
			Engine.print_line("ad: chartboost rewarded video (" + location + ")");
			if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, reward_amount);
		}
	}
}
