// Stand-in for the ad plug-in (the ad service is not rebuilt): it records whether a banner is
// shown and logs; no ads are served.
using UnityEngine;

public static class AdlibPlugin
{
	public enum BannerSize { Banner_320x50 }

	public static bool isBannerShown;

	public static void ShowBanner(BannerSize size, bool top = false, bool center = false, int margin = 0)
	{
		isBannerShown = true;
		Debug.Log("Ad banner shown");
	}

	public static void HideBanner()
	{
		isBannerShown = false;
		Debug.Log("Ad banner hidden");
	}

	public static void LoadInterstitialAd() { Debug.Log("Ad interstitial requested"); }
}
