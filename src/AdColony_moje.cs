/*
 * Wraps AdColony ads. Awake routes the SDK's four callbacks to private handlers, and Start then
 * configures the SDK with the app ID and two zone IDs, so the handlers are in place before any ad
 * can play. Callers pick a zone for an interstitial or a rewarded video. A rewarded request with
 * no AdColony ad falls back to AppLovin. The handlers stop the main camera's music while a video
 * plays and restart it only when the Hudba preference is 1. A successful reward is passed to the
 * object tagged Engine.
 */
using UnityEngine;

public class AdColony_moje : MonoBehaviour {

	public const string ADCOLONY_APP_VERSION = "version:1.0,store:google";
	public const string ADCOLONY_APP_ID = "YOUR_ADCOLONY_APP_ID";
	public const string ADCOLONY_ZONE_ID = "YOUR_ADCOLONY_ZONE_ID";
	public const string ADCOLONY_ZONE_ID2 = "YOUR_ADCOLONY_ZONE_ID";

	void Awake () 
	{
		AdColony.OnVideoStarted 		= OnVideoStarted;
		AdColony.OnVideoFinished 		= OnVideoFinished;
		AdColony.OnV4VCResult 			= OnV4VCResult;
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
	}

	void Start () 
	{
		initAdColony();
	}

	public void initAdColony()
	{
		AdColony.Configure( ADCOLONY_APP_VERSION, ADCOLONY_APP_ID, ADCOLONY_ZONE_ID, ADCOLONY_ZONE_ID2 );
	}

	public void showInterstitialsAdColony(string zoneID)
	{
		if( AdColony.IsVideoAvailable( zoneID ) )
		{
			Debug.Log( "Play AdColony Video" );
			AdColony.ShowVideoAd( zoneID );
		}
		else
		{
			Debug.Log( "Video Not Available" );
		}
	}

	public void showRewardedVideosAdColony(string zoneID, bool prePopup, bool postPopup)
	{
		// prePopup picks OfferV4VC over ShowV4VC, and postPopup is passed to either one as its
		// first argument.
		if( AdColony.IsV4VCAvailable( zoneID ) )
		{
			Debug.Log( "Play AdColony V4VC Ad" );

			if ( prePopup )
				AdColony.OfferV4VC(postPopup, zoneID);
			else
				AdColony.ShowV4VC(postPopup, zoneID);
		}
		else
		{
			Debug.Log( "V4VC Ad Not Available" );

			//Pokus se spustit AppLovin pokud je adcolony prazny
			AppLovin.ShowRewardedInterstitial();
			// Loading right after showing queues the next AppLovin rewarded ad for a later
			// request.
			AppLovin.LoadRewardedInterstitial();
		}
	}
	

	// Mute / Unmute game audio outside of adcolony's handling
	private void OnVideoStarted()
	{
		Camera.main.audio.Stop();  //pausne hudbu behem hrani reklamy
		Debug.Log("On Video Started");
    }


    private void OnVideoFinished( bool ad_was_shown )
    {
    	//unity audio - unmute audio when video resumes
    	Debug.Log ("On Video Finished, and Ad was shown: " + ad_was_shown );
		
		if(PlayerPrefs.GetInt("Hudba") == 1){
			Camera.main.audio.Play(); //unpausne hudbu po skonceni reklamy
		}

    }
	private void OnV4VCResult( bool success, string name, int amount )
	{
		if ( success )
		{
			Debug.Log ( "V4VC SUCCESS: name = " + name + ", amount = " + amount );

			GameObject.FindWithTag("Engine").GetComponent<Engine>().DejOdmenuZaVideo();
		}
		else
		{
	    	Debug.LogWarning( "V4VC FAILED!" );
		}
	}

	private void OnAdAvailabilityChange( bool avail, string zone_id )
	{
		Debug.Log( "Ad Availability Changed to available=" + avail + " In zone: " + zone_id );
	}
}
