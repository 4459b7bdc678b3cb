// Stand-in for the ad network service (banner and interstitial ads): it shows no ads; it only keeps
// the banner state and raises onBannerShow when a banner is asked for.
using System;
using UnityEngine;

public class TGAds : MonoBehaviour
{
	/// <summary>Raised when a banner is shown, so canvases can make room for it.</summary>
	public event Action onBannerShow;

	/// <summary>True between ShowBanner and HideBanner.</summary>
	public bool BannerShown { get; private set; }

	/// <summary>The canvas last checked against the banner, and how many checks were made.</summary>
	public Canvas LastCheckedCanvas { get; private set; }
	public int BannerChecks { get; private set; }

	/// <summary>How many interstitials were asked for.</summary>
	public int InterstitialsShown { get; private set; }

	public void ShowBanner()
	{
		BannerShown = true;
		if (onBannerShow != null)
		{
			onBannerShow();
		}
	}

	public void HideBanner()
	{
		BannerShown = false;
	}

	/// <summary>The real service fits the canvas around a shown banner; here it only records the canvas.</summary>
	public void CheckBannerDisplayed(Canvas canvas)
	{
		LastCheckedCanvas = canvas;
		BannerChecks++;
	}

	public void ShowInterstitial(bool b)
	{
		InterstitialsShown++;
	}
}
