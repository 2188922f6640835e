// Stand-in for the AdMob ad plugin: no ad service is reached. An interstitial request is answered a second
// later on the engine's clock, as from a network; displaying one writes a line and counts it.
using System;
using UnityEngine;

public class AdMob
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;
	// Whether the network has an ad to give; only tests turn it off.
	public static bool hasads = true;
	// Interstitials displayed so far.
	public static int shown;
	static bool loaded;

	public static void requestInterstital(string androidId, string iosId)
	{
		Time.after(1, () =>
		{
			if (!hasads)
			{
				interstitialFailedToReceiveAdEvent?.Invoke("no ad to give");
				return;
			}
			loaded = true;
			interstitialReceivedAdEvent?.Invoke();
		});
	}

	public static void displayInterstital()
	{
		if (!loaded) return;
		loaded = false;
		shown++;
		Debug.Log("interstitial shown");
	}
}
