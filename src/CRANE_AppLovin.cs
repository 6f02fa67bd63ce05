/*
 * Starts the AppLovin SDK outside the Windows editor, preloads a rewarded ad and registers this
 * object's name so that SDK events arrive as onAppLovinEventReceived messages. An approved reward
 * loads the next rewarded ad and grants the Engine's video reward. Video start and stop events
 * pause and resume the music.
 */
using UnityEngine;

public class CRANE_AppLovin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(Application.platform != RuntimePlatform.WindowsEditor){
			AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
			AppLovin.InitializeSdk();
			AppLovin.LoadRewardedInterstitial();
			AppLovin.SetUnityAdListener(gameObject.name);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void onAppLovinEventReceived(string ev){
	    Debug.Log("EVENT:" + ev);
	    if(string.Equals(ev, "LOADEDBANNER")){
	    }
	    if(string.Equals(ev, "LOADEDINTER")){
	    }
	    if(string.Equals(ev, "LOADEDREWARDED")){
	    }
	    if(string.Equals(ev, "LOADFAILED")){
	    }
	    if(ev.Contains("REWARDAPPROVED")){
			AppLovin.LoadRewardedInterstitial();
			GameObject.FindWithTag("Engine").GetComponent<Engine>().DejOdmenuZaVideo();
		}
	    if(string.Equals(ev, "VIDEOBEGAN")){
		    Camera.main.audio.Stop();
		}
		if(string.Equals(ev, "VIDEOSTOPPED")){
			if(PlayerPrefs.GetInt("Hudba") == 1){
				Camera.main.audio.Play();
			}
		}
	}
}
