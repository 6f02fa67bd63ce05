/*
 * At Start, hides or disables the UI object it sits on when the condition of any enabled flag
 * holds. The conditions are no internet, Android, gamepad absence or presence, no Everyplay
 * support, or a PlayerPrefs int other than 1. Each check is independent, so several flags combine
 * as an OR.
 */
using UnityEngine;

public class SchovejKdyz : MonoBehaviour {
	
	public bool neniInternet;
	public bool jeToAndroid;
	public bool jeToWindowsPhone;
	public bool nemamGamepad;
	public bool mamGamepad;
	public bool kdyzNeniPodporaEveryplay;
	public bool deaktivujKdyzNeniInternet;
	public bool deaktivujKdyzNeniPodporaEveryplay;
	
	public bool schovejKdyzNeniJedna;
	public string schovejKdyzNeniJednaPromenna;
	
	void Start ()
	{
		if (neniInternet)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
		
		if (jeToAndroid)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
		
		if (jeToWindowsPhone)
		{
			
		}
		
		
		if (nemamGamepad)
		{
			// Hides the object when neither gamepad nor shield is reported; the mamGamepad case
			// below is the opposite.
			if (KonfigurujJoysticky.gamepad == false && KonfigurujJoysticky.shield == false)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
		
		if (mamGamepad)
		{
			if (KonfigurujJoysticky.gamepad == true || KonfigurujJoysticky.shield == true)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
		
		if (deaktivujKdyzNeniInternet)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				GetComponent<UIButton>().isEnabled = false;
			}
		}
		
		if (kdyzNeniPodporaEveryplay)
		{
			if (Everyplay.IsSupported() == false)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
		
		if (deaktivujKdyzNeniPodporaEveryplay)
		{
			if (Everyplay.IsSupported() == false)
			{
				GetComponent<UIButton>().isEnabled = false;
				
				// Switching the object off and on after disabling the button runs its disable and
				// enable handlers again.
				gameObject.SetActive(false);
				gameObject.SetActive(true);
			}
		}
		
		if (schovejKdyzNeniJedna)
		{
			// A missing key reads as 0, so the object stays hidden until that pref is exactly 1.
			if (PlayerPrefs.GetInt(schovejKdyzNeniJednaPromenna) != 1)
			{
				NGUITools.SetActive(gameObject, false);
			}
		}
	}
}
