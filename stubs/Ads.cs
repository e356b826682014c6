// Plain stand-ins for the two ad networks, Google Mobile Ads and Chartboost: they show no ad and print one
// line for each request.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request) { Console.WriteLine("Ad: interstitial loaded for " + adUnitId); }
	}
}

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		public static void showInterstitial(CBLocation location) { Console.WriteLine("Ad: Chartboost interstitial at " + location); }
	}
}
