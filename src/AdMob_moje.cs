/*
 * Creates, hides, shows or destroys one AdMob smart banner at the position set in the inspector,
 * choosing the iOS or Android unit ID by platform. Each method acts only when the encrypted
 * inAPP_removeAds value is 0 and the game is not running as a Windows editor or player.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMob_moje : MonoBehaviour {

	public AdPosition pozice;

	BannerView bannerView;

	public void NovaReklama_admob(){

		if(EncryptedPlayerPrefs.GetInt("inAPP_removeAds") == 0 && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.WindowsPlayer){
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				bannerView = new BannerView("YOUR_ADMOB_IOS_BANNER_UNIT_ID", AdSize.SmartBanner, pozice);
			}else{
				bannerView = new BannerView("YOUR_ADMOB_ANDROID_BANNER_UNIT_ID", AdSize.SmartBanner, pozice);
			}

			// Create an empty ad request.
			AdRequest request = new AdRequest.Builder().Build();
			// Load the banner with the request.
			bannerView.LoadAd(request);

			print("Vytvarim ADMOB");
		}
	}

	public void SchovejReklamu_admob(bool destroy){

		if(EncryptedPlayerPrefs.GetInt("inAPP_removeAds") == 0 && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.WindowsPlayer){
			// Destroy, Hide and Show all use bannerView, so NovaReklama_admob must have run first
			// under the same conditions.
			if(destroy == true){
				bannerView.Destroy();
				print("Mazu ADMOB");
			}else{
				bannerView.Hide();
				print("Schovavam ADMOB");
			}
		}
	}

	public void ZobrazReklamu_admob(){

		if(EncryptedPlayerPrefs.GetInt("inAPP_removeAds") == 0 && Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.WindowsPlayer){
			bannerView.Show();
			print("Odkryvam ADMOB");
		}
	}



}
