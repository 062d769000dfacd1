using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// On the "GoogleAdd" prefab. The banner and the interstitial are static, so they outlive scene
/// loads as native ads do; the first object to wake creates and requests them.
/// </summary>
public class AdsCotroller : MonoBehaviour {
	const string bannerId = "BANNER_AD_UNIT_ID";
	const string interstitialId = "INTERSTITIAL_AD_UNIT_ID";
	static BannerView bannerView;
	static InterstitialAd interstitial;

	void Awake () {
		if (bannerView == null) {
			bannerView = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
			bannerView.LoadAd (new AdRequest.Builder ().Build ());
		}
		if (interstitial == null)
			RequestInterstitial ();
	}
	static void RequestInterstitial () {
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
	public static void ShowAdsBnner () {
		bannerView.Show ();
	}
	public static void HideAds () {
		bannerView.Hide ();
	}
	/// <summary>
	/// Shows the interstitial when it has loaded, and requests the next one.
	/// </summary>
	public static void ShowAds () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
}
