// Stand-in for the Chartboost ad plugin: no ad service is reached. Caching and showing a rewarded video
// are answered a second later on the engine's clock, as from a network.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Chartboost
{
	public static event Action<string> didCacheRewardedVideoEvent;
	public static event Action<string, string> didFailToLoadRewardedVideoEvent;
	public static event Action<string, string> didFinishRewardedVideoEvent;
	public static event Action<int> didCompleteRewardedVideoEvent;
	// Whether the network has an ad to give; only tests turn it off.
	public static bool hasads = true;
	internal static HashSet<string> cached = new HashSet<string>();

	// Starts the plugin afresh, with nothing cached.
	public static void init(string appId, string appSignature, string androidAppId, string androidAppSignature, bool option)
	{
		cached.Clear();
	}

	internal static void cache(string location)
	{
		Time.after(1, () =>
		{
			if (!hasads)
			{
				didFailToLoadRewardedVideoEvent?.Invoke(location, "no ad to give");
				return;
			}
			cached.Add(location);
			didCacheRewardedVideoEvent?.Invoke(location);
		});
	}

	// Plays and uses up the cached video; with none cached, the load fails.
	internal static void show(string location)
	{
		bool played = cached.Remove(location);
		Time.after(1, () =>
		{
			if (!played)
			{
				didFailToLoadRewardedVideoEvent?.Invoke(location, "no video cached");
				return;
			}
			didCompleteRewardedVideoEvent?.Invoke(1);
			didFinishRewardedVideoEvent?.Invoke(location, "closed");
		});
	}
}

public class ChartboostAndroid
{
	public static void cacheRewardedVideo(string location) { Chartboost.cache(location); }
	public static bool hasCachedRewardedVideo(string location) { return Chartboost.cached.Contains(location); }
	public static void showRewardedVideo(string location) { Chartboost.show(location); }
}
