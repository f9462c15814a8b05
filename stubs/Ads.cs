// Stand-ins for the Unity Ads and Google Mobile Ads services: no ad is fetched; what would be shown
// is printed for the player instead.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId) { initialized = true; }

		public static void Show()
		{
			if (initialized) Console.WriteLine("Unity ad shown");
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }
}

/// <summary>Stand-in for the Google Mobile Ads plug-in's banner and interstitial script.</summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	bool loaded;

	public void RequestBanner() { Console.WriteLine("banner shown"); }

	public void RequestInterstitial() { loaded = true; }

	public void ShowInterstitial()
	{
		if (loaded) Console.WriteLine("interstitial shown");
		loaded = false;
	}
}
