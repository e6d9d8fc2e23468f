/*
 * Builds an interstitial ad for interstitialId and starts loading it with a default ad request.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobControl : MonoBehaviour
{
	public string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";

	public void RequestInterstitial()
	{
		InterstitialAd interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}
}
