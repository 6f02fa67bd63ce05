// Plain stand-ins for the other ad SDKs: Chartboost, AdColony, AppLovin and Ogury (Presage). There
// is no ad network here; each logs what it is asked to do.
using System;
using UnityEngine;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation();
	}

	public static class Chartboost {
		public static void cacheInterstitial (CBLocation location) { Debug.Log("Chartboost: cache interstitial"); }
	}
}

/// <summary>No video is ever available here, so AdColony_moje falls back to AppLovin.</summary>
public static class AdColony {
	public static Action OnVideoStarted;
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;
	public static Action<bool, string> OnAdAvailabilityChange;

	public static void Configure (string app_version, string app_id, params string[] zone_ids) { Debug.Log("AdColony: configure " + app_id); }
	public static bool IsVideoAvailable (string zone_id) { return false; }
	public static bool IsV4VCAvailable (string zone_id) { return false; }
	public static void ShowVideoAd (string zone_id) { Debug.Log("AdColony: show video " + zone_id); }
	public static void OfferV4VC (bool postPopup, string zone_id) { Debug.Log("AdColony: offer V4VC " + zone_id); }
	public static void ShowV4VC (bool postPopup, string zone_id) { Debug.Log("AdColony: show V4VC " + zone_id); }
}

/// <summary>A rewarded video plays at once and is reported to the listener object as watched.</summary>
public static class AppLovin {
	static string posluchac;

	public static void SetSdkKey (string sdkKey) { Debug.Log("AppLovin: SDK key set"); }
	public static void InitializeSdk () { Debug.Log("AppLovin: initialise"); }
	public static void LoadRewardedInterstitial () { Debug.Log("AppLovin: load rewarded video"); }
	public static void SetUnityAdListener (string gameObjectName) { posluchac = gameObjectName; }

	public static void ShowRewardedInterstitial () {
		Debug.Log("AppLovin: show rewarded video");
		GameObject go = GameObject.Find(posluchac);
		if (go == null)
			return;
		foreach (var udalost in new[] { "VIDEOBEGAN", "REWARDAPPROVED", "VIDEOSTOPPED" })
			go.SendMessage("onAppLovinEventReceived", udalost);
	}
}

public class WHandlerImpl { }

public static class WPresage {
	public static void Initialize () { Debug.Log("Ogury: initialise"); }
	public static void AdToServe (string type, WHandlerImpl handler) { Debug.Log("Ogury: ad to serve " + type); }
}
