/*
 * Drives the main menu scene. On Awake it falls back to the Init scene when no GameCenter-tagged
 * object exists, and it runs WPresage.Initialize once per process. On Start it migrates and seeds
 * saved settings, sets the music, shows the main panel and syncs the settings widgets from
 * PlayerPrefs. A jdiDoShopu flag opens the shop panel instead, one time only. When the purchase
 * controller object exists, a coroutine waits on the static inAppyAppleNacteny flag and then fills
 * the shop labels and buttons from encrypted prefs and store prices.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	
	/// <summary>
	/// Set only by PrvniSpusteni after it copies old plain Cas and NejlepsiSkore values, so that
	/// the first-run defaults later in that method do not overwrite them.
	/// </summary>
	private bool prechazimZeStareVerze;
	
	public GameObject panelLoading;
	
	public GameObject panelHlavni;
	public GameObject activeButtonHlavni;
	
	public GameObject panelNastaveni;
	public GameObject activeButtonNastaveni;
	
	public GameObject panelObchod;
	public GameObject activeButtonObchod;
	
	public GameObject panelGamepad;
	public GameObject activeButtonGamepad;
	
	public UIToggle toggleEveryPlay;
	public UILabel labelEveryPlay;
	
	public UIToggle toggleHudba;
	
	public UISlider sliderGrafika;
	public UILabel popisekGrafiky;
	
	public UIButton ovladaniTouch;
	public UIButton ovladaniTilt;
	
	
	/// <summary>
	/// Static, so it survives scene reloads, and WPresage.Initialize runs only on the first Menu
	/// Awake of the process.
	/// </summary>
	public static bool initOgury = false;
	
	/// <summary>
	/// Static flag that NactiInAppyGUI polls every half second; this class never sets it, so the
	/// shop labels are filled only after other code sets it to true.
	/// </summary>
	public static bool inAppyAppleNacteny;

	public UILabel labelSekundyPopis;
	public UILabel labelSekundyStav;
	public GameObject checkDoubleTimeStav;
	public GameObject checkRemoveAddsStav;
	public UILabel labelDoubleTimePopis;
	public UILabel labelRemoveAddsPopis;
	public UIButton buttonDoubleTime;
	public UIButton buttonRemoveAds;
	
	/// <summary>
	/// Without an object tagged GameCenter, the Init scene has not run yet, so Init is loaded, and
	/// it goes on to Menu.
	/// </summary>
	void Awake ()
	{
		if (GameObject.FindWithTag("GameCenter") == null)
		{
			Application.LoadLevel("Init");
		}
		
		if (!initOgury)
		{
			WPresage.Initialize();
			initOgury = true;
		
			print("Ogury init");
		}
	}
	
	void Start ()
	{
		// Time.timeScale persists across scene loads, so the menu restores normal time flow here.
		Time.timeScale = 1;
		
		Camera.main.GetComponent<AdMob_moje>().NovaReklama_admob();
		
		// Must run before the music and widget setup below, because it writes the Hudba, Everyplay
		// and Grafika defaults that they read.
		PrvniSpusteni();
		
		// Hudba 1 means music is on; any other value, including the 0 read for a missing key,
		// stops it.
		if (PlayerPrefs.GetInt("Hudba") == 1)
		{
			GetComponent<AudioSource>().Play();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
		
		NGUITools.SetActive(panelHlavni, true);
		NGUITools.SetActive(panelNastaveni, false);
		NGUITools.SetActive(panelLoading, false);
		NGUITools.SetActive(panelObchod, false);
		
		PocatecniStavTlacitek();
		
		// One-shot flag that is reset to 0 here, so only the next Menu load opens straight into
		// the shop.
		if (PlayerPrefs.GetInt("jdiDoShopu") == 1)
		{
			NGUITools.SetActive(panelHlavni, false);
			NGUITools.SetActive(panelObchod, true);
			
			PlayerPrefs.SetInt("jdiDoShopu", 0);
			
			UICamera.selectedObject = activeButtonObchod;
		}
		
		// The in-app GUI is filled only when the controller object exists, because NactiInAppyGUI
		// looks it up by name and reads its prices.
		if (GameObject.Find("CraneballsInAppPurchaseController") != null)
		{
			NactiInAppyGUIKontrola();
		}
	}

	private void PocatecniStavTlacitek ()
	{
		if (PlayerPrefs.GetInt("Everyplay") == 1)
		{
			toggleEveryPlay.startsActive = false;
			labelEveryPlay.text = "[e60000]RECORDING[-] VIDEO";
		}
		
		if (PlayerPrefs.GetInt("Hudba") == 1)
		{
			toggleHudba.startsActive = false;
		}
		
		// Grafika is a 0 to 1 slider value; a missing key reads as 0, the lowest quality step.
		sliderGrafika.value = PlayerPrefs.GetFloat("Grafika");
		NastavPopisekGrafiky();
		
		// The active control scheme is shown by painting its button blue and the other white; 1
		// selects tilt and any other value selects touch.
		if (PlayerPrefs.GetInt("akcelerometrOvladani") == 1) //akcelerometr
		{
			ovladaniTilt.defaultColor = Color.blue;
			ovladaniTouch.defaultColor = Color.white;
		}
		else //touchpad
		{
			ovladaniTilt.defaultColor = Color.white;
			ovladaniTouch.defaultColor = Color.blue;
		}
	}
	
	public void NastavPopisekGrafiky ()
	{
		// Scaling to a whole percentage means only exact steps match a case. For example, 0.25
		// gives 25 and the second label, while 0.7499 truncates to 74, matches no case and leaves
		// the label unchanged.
		int grafikaToInt = (int)(sliderGrafika.value * 100);
		
		switch (grafikaToInt)
		{
		case 0:
			
			popisekGrafiky.text = "Lowest quality";
			break;
			
		case 25: //lepsi textury
			
			popisekGrafiky.text = "+ Better Textures &\nView distance";
			break;
			
		case 50: //delsi viewdistance
			
			popisekGrafiky.text = "+ Much better view distance";
			break;
			
		case 75: //korekce barev
			
			popisekGrafiky.text = "+ Color correction &\nGlow effect";
			break;
			
		case 100: //vsechno
			
			popisekGrafiky.text = "+ Higher framerate &\nBetter explosion";
			break;
		}
	}
	
	private void PrvniSpusteni ()
	{
		// A PrvniSpusteni value of 1 marks data saved in plain PlayerPrefs. Cas and NejlepsiSkore
		// are copied into EncryptedPlayerPrefs and the marker is deleted, so the copy happens
		// once.
		if (PlayerPrefs.GetInt("PrvniSpusteni") == 1)
		{
			float casBackup = PlayerPrefs.GetFloat("Cas");
			EncryptedPlayerPrefs.SetFloat("Cas", casBackup);
			
			PlayerPrefs.DeleteKey("PrvniSpusteni");
			
			int nejlepsiSkoreBackup = PlayerPrefs.GetInt("NejlepsiSkore");
			EncryptedPlayerPrefs.SetInt("NejlepsiSkore", nejlepsiSkoreBackup);
			
			prechazimZeStareVerze = true;
		}
		
		// Each PrvniSpusteni_N key guards its own one-time step, so each step runs once per
		// install even on installs that already passed earlier steps.
		if (PlayerPrefs.GetInt("PrvniSpusteni_1") == 0)
		{
			if (prechazimZeStareVerze == false)
			{
				PlayerPrefs.SetInt("Everyplay", 0);
				PlayerPrefs.SetInt("Hudba", 1);
				
				EncryptedPlayerPrefs.SetFloat("Cas", 30);
			}
			
			PlayerPrefs.SetInt("PrvniSpusteni_1", 1);
		}
		
		if (PlayerPrefs.GetInt("PrvniSpusteni_2") == 0)
		{
			// Adds 30 to the stored Cas once. A fresh install gets 30 from the step above and ends
			// with 60, while a migrated save gets its old value plus 30.
			EncryptedPlayerPrefs.SetFloat("Cas", EncryptedPlayerPrefs.GetFloat("Cas") + 30);
			
			PlayerPrefs.SetInt("PrvniSpusteni_2", 1);
		}
		
		if (PlayerPrefs.GetInt("PrvniSpusteni_3") == 0)
		{
			// Graphics is raised to the top step of 1.0 only when KonfigurujJoysticky.shield is
			// true; otherwise the stored Grafika is kept.
			if (KonfigurujJoysticky.shield == true)
			{
				PlayerPrefs.SetFloat("Grafika", 1);
			}
			
			PlayerPrefs.SetInt("PrvniSpusteni_3", 1);
		}
	}
	
	public void NactiInAppyGUIKontrola ()
	{
		StartCoroutine(NactiInAppyGUI());
	}
	
	IEnumerator NactiInAppyGUI ()
	{
		// Waits in 0.5 s steps instead of blocking, so the menu keeps running until the flag turns
		// true.
		while (inAppyAppleNacteny == false)
		{
			yield return new WaitForSeconds(0.5f);
		}
		
		Craneballs.InAppPurchase.PurchaseController purchaseController = GameObject.Find("CraneballsInAppPurchaseController").GetComponent<Craneballs.InAppPurchase.PurchaseController>();
		
		// Text in square brackets in these labels is NGUI colour markup, and [-] ends the colour.
		labelSekundyStav.text = "+" + EncryptedPlayerPrefs.GetInt("inAPP_addSeconds").ToString() + " sec";
		
		checkDoubleTimeStav.SetActive( (EncryptedPlayerPrefs.GetInt("inAPP_boostTime") == 1) ? true : false );
		checkRemoveAddsStav.SetActive( (EncryptedPlayerPrefs.GetInt("inAPP_removeAds") == 1) ? true : false );
		
		labelSekundyPopis.text = "[000000]Add 10 sec.[-] [9e0000]" + purchaseController.GetPurchaseByID("com.elvomex.goat.addSeconds").formattedPrice + "[-]";
		labelDoubleTimePopis.text = "[000000]Double time[-] [9e0000]" + purchaseController.GetPurchaseByID("com.elvomex.goat.boostTime").formattedPrice + "[-]";
		labelRemoveAddsPopis.text = "[000000]Remove ads[-] [9e0000]" + purchaseController.GetPurchaseByID("com.elvomex.goat.removeAds").formattedPrice + "[-]";
		
		// One-time purchases that are already owned have their buy buttons disabled.
		if (EncryptedPlayerPrefs.GetInt("inAPP_boostTime") == 1)
		{
			buttonDoubleTime.isEnabled = false;
		}
		
		if (EncryptedPlayerPrefs.GetInt("inAPP_removeAds") == 1)
		{
			buttonRemoveAds.isEnabled = false;
		}
	}
	
	void Update ()
	{
		// All three keys must be held together. Every PlayerPrefs key is then removed and Init
		// reloads, so the first-run steps above run again.
		if ( Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.R))
		{
			PlayerPrefs.DeleteAll();
			Application.LoadLevel("Init");
		}
	}
}
