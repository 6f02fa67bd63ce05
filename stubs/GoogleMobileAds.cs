// Plain stand-in for the Google Mobile Ads (AdMob) SDK: no network; the banner keeps whether it is
// loaded, shown or destroyed and logs what it is asked to do.
using UnityEngine;

namespace GoogleMobileAds.Api {

	public enum AdPosition { Bottom }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest(); }
		}
	}

	public class BannerView {
		string jednotka;
		bool nacteno, zobrazeno, zniceno;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			jednotka = adUnitId;
			Debug.Log("AdMob: banner " + adUnitId + " at the " + position);
		}

		public void LoadAd (AdRequest request) { nacteno = !zniceno; Stav("load"); }
		public void Show () { zobrazeno = nacteno; Stav("show"); }
		public void Hide () { zobrazeno = false; Stav("hide"); }
		public void Destroy () { zniceno = true; nacteno = zobrazeno = false; Stav("destroy"); }

		void Stav (string co) {
			Debug.Log("AdMob: " + co + " " + jednotka + " (loaded " + nacteno + ", shown " + zobrazeno + ", destroyed " + zniceno + ")");
		}
	}
}
