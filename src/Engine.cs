/*
 * Runs one timed level. Awake builds the scene from tagged spawn markers and loads the graphics
 * settings, the stored time bank and the best score. Start then shows a control screen or the
 * loading panel. Update counts the time down while startHry is set and calls LevelJeDohran when it
 * runs out; that stops the goat and the zombies and leads to a rating prompt or to MenuPoHre.
 * MenuPoHre saves a new high score and turns the score into extra seconds on the encrypted Cas
 * value, which is the next level's starting time.
 */
using UnityEngine;
using ChartboostSDK;

public class Engine : MonoBehaviour {

	public bool
		startHry,
		levelDohran,
		padlRekord;

	public int
		skore;

	public float
		cas;

	public int
		pocetZabitych,
		zbyvaObjektu,
		nejlepsiSkore,
		pocetTimeBonusu,
		pocetTimeBonusuSebranych;

	public Transform 
		skoreCisloPrefab,
		zombikPrefab,
		casBonusPrefab,
		bodyBonusPrefab;

	public GameObject
		loadingPanel,
		akcelerometrPanel,
		vrchniPanel,
		vlastnostiPanel,
		gamepadPanel, activeButtonGamepadPanel,
		pauzaPanel, activeButtonPauzaPanel,
		ratePanel, activeButtonRatePanel,
		dohranoPanel, activeButtonDohranoPanel,
		vyberOvladaniPanel;

	public UILabel
		konecTimeBonus,
		konecScore,
		konecNapis,
		scorePridavekLabel,
		scoreLabel,
		casLabel;

	public UIButton
		buttonLiznuti;

	public GameObject
		recIndikator,
		pauzaButton;

	public UIToggle
		hudbaToggle;

	//Reference na hrdinu v levelu
	private GameObject koza;
	private GameCenterManager gameCenterManager;
	//Reference na ovladani kozy
	private Ovladani ovladani;

	//Reference na scriptik animujici text s plusovymi body za kill
	[HideInInspector]
	public AnimacePruhlednosti scorePridavekAnimace;
	private ButtonyIngame inGameButtonky;

	public Transform vybuchPrefabLQ, vybuchPrefabHQ;
	[HideInInspector]
	public Transform vybuchPrefab;

	public AudioClip[] AudioVybuchy;


	/// <summary>
	/// The Grafika value (0 to 1) is scaled to 0 to 100, and the checks run in rising order, so
	/// later thresholds overwrite earlier settings. For example, 0.5 gives 50: low-memory mode on,
	/// quality level 2, image effects off, 30 fps and the low-quality explosion. Only exactly 100
	/// gets 60 fps and the high-quality explosion.
	/// </summary>
	void NastavGrafiku(){
		int grafika = (int)(PlayerPrefs.GetFloat("Grafika")*100);
		
		if(grafika >= 0){
			Everyplay.SetLowMemoryDevice(false);
			QualitySettings.SetQualityLevel(0);
		}
		if(grafika >= 25){
			Everyplay.SetLowMemoryDevice(true);
			QualitySettings.SetQualityLevel(1);
		}
		if(grafika >= 50){
			QualitySettings.SetQualityLevel(2);
		}
		if(grafika >= 75){
			Camera.main.GetComponent<ColorCorrectionEffect>().enabled = true;
			Camera.main.GetComponent<Vignetting>().enabled = true;
			Camera.main.GetComponent<Bloom>().enabled = true;
		}
		if(grafika == 100){
			Application.targetFrameRate = 60;
			vybuchPrefab = vybuchPrefabHQ;
		}
		
		if(grafika < 75){
			Camera.main.GetComponent<ColorCorrectionEffect>().enabled = false;
			Camera.main.GetComponent<Vignetting>().enabled = false;
			Camera.main.GetComponent<Bloom>().enabled = false;
		}
		if(grafika < 100){
			Application.targetFrameRate = 30;
			vybuchPrefab = vybuchPrefabLQ;
		}
	}

	void Awake () {
		// With no object tagged GameCenter, the Init scene is loaded instead and none of the setup
		// below runs.
		if(GameObject.FindWithTag("GameCenter") == null){
			Application.LoadLevel("Init");
			return;
		}

		NastavGrafiku();

		if(PlayerPrefs.GetInt("Hudba") == 1){
			// The toggle starts in the opposite state to the Hudba flag: with music on (1), it
			// starts inactive.
			hudbaToggle.startsActive = false;
			Camera.main.audio.Play();
		}else{
			hudbaToggle.startsActive = true;
		}

		// Time.timeScale persists across scene loads, and this class sets it to 0 for its start
		// screens, so it is reset to normal speed here.
		Time.timeScale = 1;

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			gameCenterManager = GameObject.FindWithTag("GameCenter").GetComponent<GameCenterManager>();
		}

		koza = GameObject.FindWithTag("Player");

		SpawnKozy();

		nejlepsiSkore = EncryptedPlayerPrefs.GetInt("NejlepsiSkore");

		inGameButtonky = this.GetComponent<ButtonyIngame>();

		ovladani = koza.GetComponent<Ovladani>();

		//Pres svuj Respawn point vytvoreni zombika a odstraneni Respawn pointu z paměti
		GameObject[] respawnyZombie = GameObject.FindGameObjectsWithTag("Respawn");
		// Each zombie marker yields one zombie with a random yaw and the marker's settings, and
		// the marker is then destroyed. Paired zombies keep the default animator speed; the others
		// get a random speed from 0.7 to 1.3.
		foreach(GameObject respawn in respawnyZombie){
			Quaternion rotace = Quaternion.Euler(0, Random.Range(0, 360), 0);
			Transform zombik = Instantiate(zombikPrefab, respawn.transform.position, rotace) as Transform;
			Zombie zombieScript = zombik.gameObject.GetComponent<Zombie>();

			zombieScript.zombieSimulant = respawn.GetComponent<Respawn>().zombieSimulant;
		   	zombieScript.zastavHo  = respawn.GetComponent<Respawn>().zastavHo;
			zombieScript.muzeObzivnout  = respawn.GetComponent<Respawn>().muzeObzivnout;

			if(respawn.GetComponent<Respawn>().zombiePari == true){
				zombieScript.zombiePari = true;
			}else{
				zombik.gameObject.GetComponent<Animator>().speed = Random.Range(0.7f, 1.3f);
			}

			// A marker texture replaces the material texture on all three LOD children.
			if(respawn.GetComponent<Respawn>().texturaZombika != null){
				zombik.transform.FindChild("Zombie_LOD0").renderer.material.mainTexture = respawn.GetComponent<Respawn>().texturaZombika;
				zombik.transform.FindChild("Zombie_LOD1").renderer.material.mainTexture = respawn.GetComponent<Respawn>().texturaZombika;
				zombik.transform.FindChild("Zombie_LOD2").renderer.material.mainTexture = respawn.GetComponent<Respawn>().texturaZombika;
			}
			Destroy(respawn);
		}

		//Pres svuj Respawn point v levelu vytvor Time Bonus a odstrani Respawn point
		GameObject[] respawnyCasu = GameObject.FindGameObjectsWithTag("Respawn Cas");
		foreach(GameObject respawn in respawnyCasu){
			Instantiate(casBonusPrefab, respawn.transform.position, respawn.transform.rotation);
			pocetTimeBonusu++;
			Destroy(respawn);
		}

		GameObject[] respawnyBody = GameObject.FindGameObjectsWithTag("Respawn Body");
		foreach(GameObject respawn in respawnyBody){
			Instantiate(bodyBonusPrefab, respawn.transform.position, respawn.transform.rotation);
			Destroy(respawn);
		}

		Camera.main.GetComponent<AdMob_moje>().NovaReklama_admob();
		// The banner is created and hidden at once, and LevelJeDohran shows it when play ends.
		Camera.main.GetComponent<AdMob_moje>().SchovejReklamu_admob(false);

		Chartboost.cacheInterstitial( CBLocation.Default );

		//V levelu najdi vsechny Veci a VeciVybusne
		Veci[] veci = FindObjectsOfType(typeof(Veci)) as Veci[];
		VeciVybusne[] veciVybusne = FindObjectsOfType(typeof(VeciVybusne)) as VeciVybusne[];

		// The remaining-object count starts as the number of Veci plus VeciVybusne components in
		// the scene.
		zbyvaObjektu = veci.Length + veciVybusne.Length;

		scorePridavekAnimace = scorePridavekLabel.GetComponent<AnimacePruhlednosti>();

		// The level's starting time is the stored time bank, which MenuPoHre and DejOdmenuZaVideo
		// increase.
		cas = EncryptedPlayerPrefs.GetFloat("Cas");

		if(PlayerPrefs.GetInt("Everyplay") == 1){
			NGUITools.SetActive(recIndikator, true);
			Everyplay.StartRecording();
		}else{
			NGUITools.SetActive(recIndikator, false);
		}

	}

	void Start () {
		UvodniObrazovka();
	}

	void UvodniObrazovka () {
		//Prepina mezi zobrazenim pro Gamepad a normalnim ovladanim
		if((KonfigurujJoysticky.gamepad || KonfigurujJoysticky.shield) && PlayerPrefs.GetInt("gamepadOvladaniZobrazeno") != 1){
			NGUITools.SetActive(gamepadPanel, true);
			UICamera.selectedObject = activeButtonGamepadPanel;
			Time.timeScale = 0;
			Camera.main.GetComponent<BlurEffect>().enabled = true;
		}else if(PlayerPrefs.GetInt("nabidkaOvladaniZobrazena") != 1 && PlayerPrefs.GetInt("akcelerometrOvladani") != 1 && !KonfigurujJoysticky.gamepad && !KonfigurujJoysticky.shield){
			NGUITools.SetActive(vyberOvladaniPanel, true);
			Time.timeScale = 0;
			Camera.main.GetComponent<BlurEffect>().enabled = true;
		}else{
			NGUITools.SetActive(loadingPanel, true);
			Invoke("VypniLoading", 2.1f);
			NastavOvladaciPanely();
		}
	}

	public void NastavOvladaciPanely(){
			// Reads the saved control mode. A gamepad or shield then overrides it with key control
			// and hides the touch panels.
			ovladani.akcelerometrOvladani = PlayerPrefs.GetInt("akcelerometrOvladani") == 1 ? true : false;

			if(ovladani.akcelerometrOvladani){
				NGUITools.SetActive(akcelerometrPanel, true);
			}else{
				NGUITools.SetActive(akcelerometrPanel, false);
			}

			//Zapne ovladaci panel (pokud se nemuzem ovladat pres gamepad nebo NVIDIA Shield, protoze mame vestaveny joystick v opacnem pripade)
			if(KonfigurujJoysticky.shield || KonfigurujJoysticky.gamepad){
				ovladani.klavesoveOvladani = true;
				NGUITools.SetActive(vlastnostiPanel, false);
				NGUITools.SetActive(akcelerometrPanel, false);
			}else{
				NGUITools.SetActive(vlastnostiPanel, true);
			}

			NGUITools.SetActive(vrchniPanel, true);

			//Unselectne zvoleny gui element (MEGA NUTNE JINAK SE SPATNE ZOBRAZUJE PANEL POD KURZOREM PRI DOTYKANI OBRAZOVKY)
			UICamera.selectedObject = null;
	}

	void VypniLoading(){
		NGUITools.SetActive(loadingPanel, false);
	}

	void Update () {
		if(startHry && !levelDohran){
			// Time drops only while the level is running, and the label turns red below 10
			// seconds. At zero, LevelJeDohran sets levelDohran, so this branch stops and the level
			// end runs once.
			cas = cas - Time.deltaTime;
			if(cas < 10){
				casLabel.color = Color.red;
				if(cas <= 0){
					LevelJeDohran();
					print("Konec hry, cas vyprsel");
				}
			}else{
				casLabel.color = new Vector4(1,1,1,0.7843f);
			}
		}

		if(Input.GetButtonDown("Pauza") && !levelDohran == true)
		{
			inGameButtonky.PauzniHru();
			print ("VOLAM");
		}

		scoreLabel.text = "score | " +  skore.ToString();
		// The label shows whole seconds truncated toward zero, so 9.8 shows as 9.
		casLabel.text = ((int)cas).ToString();

		// The banner needs a nonzero earlier best, so a first-ever score shows none. padlRekord is
		// set below this check, so the banner appears from the next frame.
		if(nejlepsiSkore != 0 && padlRekord && !levelDohran){
			scorePridavekLabel.text = "NEW\nHIGHSCORE";
			scorePridavekAnimace.animuj = true;
		}

		if(skore > nejlepsiSkore){
			padlRekord = true;
		}
	}

	public void DejOdmenuZaVideo(){
		// Adds one second to the stored time bank, which becomes the next level's starting time,
		// and shows the bonus on the end label.
		float pridanyCas = 1;
		konecTimeBonus.text = "+" + pridanyCas.ToString() + " sec.";
		EncryptedPlayerPrefs.SetFloat("Cas", EncryptedPlayerPrefs.GetFloat("Cas") + pridanyCas);
	}

	public void SpawnKozy(){
		GameObject[] respawn = GameObject.FindGameObjectsWithTag("Respawn Koza");
		// Integer Random.Range excludes its upper bound, so any Respawn Koza marker can be picked,
		// and at least one must exist.
		int randomPointy = Random.Range(0, respawn.Length);

		koza.transform.position = respawn[randomPointy].transform.position;
		koza.transform.rotation = respawn[randomPointy].transform.rotation;
	}

	public void LevelJeDohran(){
		levelDohran = true;
		// Time scale is set back to 1 so the end screens run even if play was frozen.
		Time.timeScale = 1;

		//Dame vedet AdMobu, ze je hrac v UI a muze se zobrazit reklama
		Camera.main.GetComponent<AdMob_moje>().ZobrazReklamu_admob();

		//Zapne blur efekt
		Camera.main.GetComponent<BlurEffect>().enabled = true;

		//Odesle do Everyplay score a vypne nahravani hrace
		if(PlayerPrefs.GetInt("Everyplay") == 1){
			Everyplay.SetMetadata("Score", skore);
			Everyplay.StopRecording();
		}

		//Schova ve hre UI vypina koza
		NGUITools.SetActive(vlastnostiPanel, false);
		NGUITools.SetActive(akcelerometrPanel, false);
		NGUITools.SetActive(pauzaButton, false);

		if(EncryptedPlayerPrefs.GetInt("inAPP_removeAds") == 0){
			WPresage.AdToServe("interstitial", new WHandlerImpl());
		}

		ovladani.KozaUmre();
		ovladani.kozaSchopnosti = false;
		
		//Zombikum nastavi stav zastaveni
		Zombie[] zombici = FindObjectsOfType(typeof(Zombie)) as Zombie[];
		foreach(Zombie zombik in zombici){
			zombik.zastavHo = true;
		}

		//Navyseni poctu dokonceni levelu a vyzadani ratingu
		PlayerPrefs.SetInt("PocetDohrani", PlayerPrefs.GetInt("PocetDohrani") + 1);

		// The rating prompt appears from the fifth finished level on, only after a new record and
		// until Ratovano is set. This branch does not call MenuPoHre, so the high score and the
		// time reward are not saved here.
		if(PlayerPrefs.GetInt("PocetDohrani") >= 5 && padlRekord && PlayerPrefs.GetInt("Ratovano") == 0){
			NGUITools.SetActive(ratePanel, true);
			NGUITools.SetActive(pauzaPanel, false);
			UICamera.selectedObject = activeButtonRatePanel;
		}else{
			MenuPoHre();
		}
		
		print("Level dohran");
	}

	//Vola se pokud neni na obrazovce Rating panel
	public void MenuPoHre(){

		NGUITools.SetActive(pauzaPanel, false);
		NGUITools.SetActive(dohranoPanel, true);

		UICamera.selectedObject = activeButtonDohranoPanel;

		if(padlRekord == true){
			EncryptedPlayerPrefs.SetInt("NejlepsiSkore", skore);
			konecScore.enabled = false;
			konecNapis.text = "NEW HIGHSCORE";
		}else{
			konecScore.text = nejlepsiSkore.ToString();
		}
		
		// This local cas shadows the field: it holds the stored time bank, not the remaining
		// countdown.
		float cas = EncryptedPlayerPrefs.GetFloat("Cas");
		// The reward is the score divided by six times the bank, rounded to three decimals and
		// doubled with inAPP_boostTime. For example, a score of 120 with 10 s banked gives 120 /
		// 60 = 2, or 4 when boosted, so the bank becomes 14.
		float odmenaCasu = skore / (cas * 6);
		
		odmenaCasu = Mathf.Round(odmenaCasu *1000) / 1000;//zaokrouhli na trimist
		
		string info = odmenaCasu.ToString();
		
		if(EncryptedPlayerPrefs.GetInt("inAPP_boostTime") == 1)
		{
			odmenaCasu = odmenaCasu * 2; 
			info += " x 2";
		}
		cas = Mathf.Round(cas *1000) / 1000;
		
		// The label shows the old bank in black NGUI color markup, with the reward on the next
		// line and x 2 added when boosted.
		konecTimeBonus.text = "[000000]" + cas.ToString() + "[-]\n+" + info + " sec.";
		
		float novyCas = cas + odmenaCasu;
		
		EncryptedPlayerPrefs.SetFloat("Cas", novyCas);

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			gameCenterManager.sendLeaderboard(skore, "com.elvomex.goat.score");
			// The time leaderboard gets the new bank truncated to whole seconds.
			gameCenterManager.sendLeaderboard((long)novyCas, "com.elvomex.goat.time");
		}

		print("Konec hry");
	}

	public AudioClip VratNahodnyZvuk( AudioClip[] klipy ){
		// Integer Random.Range excludes its upper bound, so every clip can be picked, and the
		// array must not be empty.
		return klipy[Random.Range(0,klipy.Length)];
	}
}
