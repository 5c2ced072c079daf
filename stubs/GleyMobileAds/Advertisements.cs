// Stand-in for the ad service: no ad network is reached. Once initialized, an ad is always
// available; showing one logs it and calls back at once. The user's consent is kept in PlayerPrefs.
using System;
using UnityEngine;

public enum BannerPosition { BOTTOM }

public enum BannerType { SmartBanner }

public class Advertisements {
	public static Advertisements Instance = new Advertisements ();
	public bool debug = true;
	bool initialized;

	public bool UserConsentWasSet () {
		return PlayerPrefs.GetInt ("UserConsent", -1) != -1;
	}
	public void SetUserConsent (bool accept) {
		PlayerPrefs.SetInt ("UserConsent", accept ? 1 : 0);
		PlayerPrefs.Save ();
	}
	public void Initialize () {
		initialized = true;
		Debug.Log ("Ads initialized, consent " + PlayerPrefs.GetInt ("UserConsent", -1));
	}
	public bool IsInterstitialAvailable () {
		return initialized;
	}
	public void ShowInterstitial (Action interstitialClosed) {
		Debug.Log ("Interstitial shown");
		interstitialClosed ();
	}
	public bool IsBannerAvailable () {
		return initialized;
	}
	public void ShowBanner (BannerPosition position, BannerType bannerType) {
		Debug.Log ("Banner shown " + position + " " + bannerType);
	}
	public bool IsRewardVideoAvailable () {
		return initialized;
	}
	public void ShowRewardedVideo (Action<bool> completeMethod) {
		Debug.Log ("Rewarded video shown");
		completeMethod (true);
	}
}

namespace GleyMobileAds {
	public static class ScreenWriter {
		public static void Write (object message) {
			Debug.Log (message);
		}
	}
}
