// The host's scenes: Init, Menu and Level1, built from plain objects the way the game's scripts
// expect them (tags, names, components, fields, prefabs). Blank textures, meshes and short clips
// stand in for the art.
using UnityEngine;
using Craneballs.InAppPurchase;

public static class Sceny {

	/// <summary>
	/// Entries are set by key, so calling this again only replaces the same three.
	/// </summary>
	public static void Registruj () {
		Scena.sceny["Init"] = Init;
		Scena.sceny["Menu"] = Menu;
		Scena.sceny["Level1"] = Level1;
	}

	/// <summary>
	/// The parent is set through transform.parent, which keeps the world pose. A new object starts
	/// at the world origin, so one made here stays there whatever its parent's position; the
	/// overload below then sets a local offset.
	/// </summary>
	static GameObject Objekt (string jmeno, GameObject rodic = null, string tag = null, bool aktivni = true) {
		var go = new GameObject(jmeno);
		if (rodic != null)
			go.transform.parent = rodic.transform;
		if (tag != null)
			go.tag = tag;
		// The active state is set last, after parent and tag. Objects made with aktivni false
		// start hidden, and their children, though active themselves, are inactive in the
		// hierarchy.
		go.SetActive(aktivni);
		return go;
	}

	/// <summary>At x, y, z from the parent.</summary>
	static GameObject Objekt (string jmeno, float x, float y, float z, GameObject rodic = null, string tag = null) {
		var go = Objekt(jmeno, rodic, tag);
		// Set after parenting, so Armature at 0, 1, 0 under Zombik ends one unit above the
		// zombie's origin.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Sizes are full widths along x, y and z, and spoust makes the box a trigger. The collider is
	/// returned so callers can set its center or give it to a script.
	/// </summary>
	static BoxCollider Kvadr (GameObject go, float x, float y, float z, bool spoust = false) {
		var c = go.AddComponent<BoxCollider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = spoust;
		return c;
	}

	static Rigidbody Telo (GameObject go, bool kinematicke, float odpor = 0) {
		// An existing Rigidbody is reused, such as one a script's RequireComponent added, so a
		// second one is never added and only the flags change.
		var rb = go.GetComponent<Rigidbody>() ?? go.AddComponent<Rigidbody>();
		rb.isKinematic = kinematicke;
		rb.drag = odpor;
		return rb;
	}

	static UILabel Popisek (string jmeno, GameObject rodic, string text = "") {
		var l = Objekt(jmeno, rodic).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	static UIButton Tlacitko (string jmeno, GameObject rodic) {
		return Objekt(jmeno, rodic).AddComponent<UIButton>();
	}

	static AudioClip Klip (string jmeno) {
		return new AudioClip(jmeno, 1);
	}

	static AudioClip[] Klipy (string jmeno) {
		// Appends 1 and 2: Klipy("Mee") gives clips named Mee1 and Mee2.
		return new[] { Klip(jmeno + "1"), Klip(jmeno + "2") };
	}

	static Texture2D Textura (string jmeno) {
		// A 1×1 texture that carries only a name.
		var t = new Texture2D(1, 1);
		t.name = jmeno;
		return t;
	}

	/// <summary>
	/// The source is returned so a script field can hold it, as the car's engine sound does below.
	/// </summary>
	static AudioSource Zvuk (GameObject go, string klip, bool smycka) {
		var a = go.AddComponent<AudioSource>();
		a.clip = Klip(klip);
		a.loop = smycka;
		return a;
	}

	/// <summary>The main camera with its music and banner; the menu adds Menu, a level its effects.</summary>
	static GameObject Kamera (float y, float z) {
		// Tagged MainCamera at x 0. Its music source loops, and the banner script's position is
		// set to the bottom.
		var go = Objekt("Kamera", 0, y, z, null, "MainCamera");
		go.AddComponent<Camera>();
		Zvuk(go, "Hudba", true);
		go.AddComponent<AdMob_moje>().pozice = GoogleMobileAds.Api.AdPosition.Bottom;
		return go;
	}

	/// <summary>
	/// Builds no camera or UI, only root objects with their managers, and NactiMenu's object is
	/// made last.
	/// </summary>
	static void Init () {
		Objekt("GameCenter", null, "GameCenter").AddComponent<GameCenterManager>();
		var obchod = Objekt("CraneballsInAppPurchaseController");
		// The purchase list, three items each with an id and a formatted price, is set right after
		// the controller is added. PurchaseController_moje then joins the same object.
		obchod.AddComponent<PurchaseController>().purchases = new[] {
			new Purchase { id = "com.elvomex.goat.addSeconds", formattedPrice = "$0.99" },
			new Purchase { id = "com.elvomex.goat.boostTime", formattedPrice = "$1.99" },
			new Purchase { id = "com.elvomex.goat.removeAds", formattedPrice = "$2.99" },
		};
		obchod.AddComponent<PurchaseController_moje>();
		Objekt("NactiMenu").AddComponent<NactiMenu>();
	}

	static void Menu () {
		// The menu camera stands at (0, 1, -10) and carries the Menu script, whose fields are
		// filled one by one below.
		var kamera = Kamera(1, -10);
		var menu = kamera.AddComponent<Menu>();

		// The five panels are root objects, all active at first.
		menu.panelLoading = Objekt("panelLoading");
		menu.panelHlavni = Objekt("panelHlavni");
		menu.panelNastaveni = Objekt("panelNastaveni");
		menu.panelObchod = Objekt("panelObchod");
		menu.panelGamepad = Objekt("panelGamepad");

		// hrat is the main panel's active button and also gets the hover sprite, the red hover
		// colour and both navigations below.
		var hrat = Tlacitko("activeButtonHlavni", menu.panelHlavni);
		menu.activeButtonHlavni = hrat.gameObject;
		var nastaveni = Tlacitko("TlacitkoNastaveni", menu.panelHlavni);
		var obchod = Tlacitko("TlacitkoObchod", menu.panelHlavni);
		hrat.hoverSprite2D = new Sprite();
		hrat.hoverSprite2D.name = "TlacitkoZvyraznene";
		hrat.hover = Color.red;
		// Plain navigation, and the one a controller gets instead.
		var navigace = hrat.gameObject.AddComponent<UIKeyNavigation>();
		navigace.onDown = obchod.gameObject;
		var prenavigace = hrat.gameObject.AddComponent<GUIpredelejNavigaci>();
		prenavigace.zmenKdyzMamGamepad = true;
		prenavigace.onDown = nastaveni.gameObject;
		prenavigace.onRight = obchod.gameObject;
		// Three SchovejKdyz scripts, each with a different flag set, go on the shop button,
		// GamepadInfo and TlacitkoHodnotit.
		obchod.gameObject.AddComponent<SchovejKdyz>().deaktivujKdyzNeniInternet = true;
		Objekt("GamepadInfo", menu.panelHlavni).AddComponent<SchovejKdyz>().nemamGamepad = true;
		Objekt("TlacitkoHodnotit", menu.panelHlavni).AddComponent<SchovejKdyz>().jeToAndroid = true;
		var promo = Objekt("Promo", menu.panelHlavni);
		// The renderer is added before StreamTextura, which gets two named blank textures and a
		// link string.
		promo.AddComponent<MeshRenderer>();
		var streamTextura = promo.AddComponent<StreamTextura>();
		streamTextura.zalozniTexturaAndroid = Textura("PromoAndroid");
		streamTextura.zalozniOdkazAndroid = "market://details?id=com.elvomex.goat";
		streamTextura.zalozniTexturaIOS = Textura("PromoIOS");

		// The settings panel holds its active button, two toggles, a slider, two labels and the
		// touch and tilt buttons, all wired into Menu's fields.
		menu.activeButtonNastaveni = Objekt("activeButtonNastaveni", menu.panelNastaveni);
		menu.toggleEveryPlay = Objekt("toggleEveryPlay", menu.panelNastaveni).AddComponent<UIToggle>();
		menu.labelEveryPlay = Popisek("labelEveryPlay", menu.panelNastaveni, "VIDEO");
		menu.toggleHudba = Objekt("toggleHudba", menu.panelNastaveni).AddComponent<UIToggle>();
		menu.sliderGrafika = Objekt("sliderGrafika", menu.panelNastaveni).AddComponent<UISlider>();
		menu.popisekGrafiky = Popisek("popisekGrafiky", menu.panelNastaveni);
		menu.ovladaniTouch = Tlacitko("ovladaniTouch", menu.panelNastaveni);
		menu.ovladaniTilt = Tlacitko("ovladaniTilt", menu.panelNastaveni);

		// The shop panel holds labels and check objects for the purchases, plus two buttons.
		menu.activeButtonObchod = Objekt("activeButtonObchod", menu.panelObchod);
		menu.labelSekundyPopis = Popisek("labelSekundyPopis", menu.panelObchod);
		menu.labelSekundyStav = Popisek("labelSekundyStav", menu.panelObchod);
		menu.checkDoubleTimeStav = Objekt("checkDoubleTimeStav", menu.panelObchod);
		menu.checkRemoveAddsStav = Objekt("checkRemoveAddsStav", menu.panelObchod);
		menu.labelDoubleTimePopis = Popisek("labelDoubleTimePopis", menu.panelObchod);
		menu.labelRemoveAddsPopis = Popisek("labelRemoveAddsPopis", menu.panelObchod);
		menu.buttonDoubleTime = Tlacitko("buttonDoubleTime", menu.panelObchod);
		menu.buttonRemoveAds = Tlacitko("buttonRemoveAds", menu.panelObchod);

		menu.activeButtonGamepad = Objekt("activeButtonGamepad", menu.panelGamepad);

		// KonfigurujJoysticky sits on its own root object and gets every panel but panelLoading.
		Objekt("KonfigurujJoysticky").AddComponent<KonfigurujJoysticky>().zapniPanely =
			new[] { menu.panelHlavni, menu.panelNastaveni, menu.panelObchod, menu.panelGamepad };
	}

	static void Level1 () {
		// Prefabs
		var skoreCislo = Objekt("SkoreCislo");
		skoreCislo.AddComponent<TextMesh>();
		// Tagged "Zombie Prefab", with a kinematic body and a 0.6×2×0.6 box centred at y 1, so the
		// box spans 0 to 2 above its origin. Three LOD children carry renderers.
		var zombik = Objekt("Zombik", null, "Zombie Prefab");
		zombik.AddComponent<Animator>();
		zombik.AddComponent<Zombie>();
		Telo(zombik, true);
		Kvadr(zombik, 0.6f, 2, 0.6f).center = new Vector3(0, 1, 0);
		foreach (var lod in new[] { "Zombie_LOD0", "Zombie_LOD1", "Zombie_LOD2" })
			Objekt(lod, zombik).AddComponent<MeshRenderer>();
		// The armature: what a lick holds and the achievements' triggers see.
		var kostra = Objekt("Armature", 0, 1, 0, zombik, "Zombie Armature");
		// The armature's box is 1.8 high and centred one unit up, so it covers 0.1 to 1.9 above
		// the zombie's origin.
		Kvadr(kostra, 0.5f, 1.8f, 0.5f);
		Telo(kostra, true);
		kostra.AddComponent<VeciObecne>();
		var jazykPrefab = Objekt("Liznuti");
		Telo(jazykPrefab, true);
		jazykPrefab.AddComponent<SpringJoint>();
		jazykPrefab.AddComponent<FixedJoint>();
		jazykPrefab.AddComponent<Liznuti>();
		// Order matters: prefaby[3] to [6] are read below as the time bonus, the points bonus and
		// the two explosions.
		var prefaby = new[] { skoreCislo, zombik, jazykPrefab, Objekt("CasBonus"), Objekt("BodyBonus"), Objekt("VybuchLQ"), Objekt("VybuchHQ") };
		// Each prefab reaches Scena.Sablona only after its components and children are in place.
		foreach (var p in prefaby)
			Scena.Sablona(p);

		// Engine and its UI
		var engineObjekt = Objekt("Engine", null, "Engine");
		Zvuk(engineObjekt, "Vybuch", false);
		var engine = engineObjekt.AddComponent<Engine>();
		engineObjekt.AddComponent<ButtonyIngame>();
		engineObjekt.AddComponent<Achievmenty_Zasobnik>();
		engine.skoreCisloPrefab = skoreCislo.transform;
		engine.zombikPrefab = zombik.transform;
		engine.casBonusPrefab = prefaby[3].transform;
		engine.bodyBonusPrefab = prefaby[4].transform;
		engine.vybuchPrefabLQ = prefaby[5].transform;
		engine.vybuchPrefabHQ = prefaby[6].transform;
		engine.AudioVybuchy = Klipy("Vybuch");

		// Every Engine panel starts inactive. The buttons and labels made under them stay inactive
		// in the hierarchy until their panel is switched on.
		engine.loadingPanel = Objekt("loadingPanel", null, null, false);
		engine.akcelerometrPanel = Objekt("akcelerometrPanel", null, null, false);
		engine.vrchniPanel = Objekt("vrchniPanel", null, null, false);
		engine.vlastnostiPanel = Objekt("vlastnostiPanel", null, null, false);
		engine.gamepadPanel = Objekt("gamepadPanel", null, null, false);
		engine.activeButtonGamepadPanel = Objekt("activeButtonGamepadPanel", engine.gamepadPanel);
		engine.pauzaPanel = Objekt("pauzaPanel", null, null, false);
		engine.activeButtonPauzaPanel = Objekt("activeButtonPauzaPanel", engine.pauzaPanel);
		engine.hudbaToggle = Objekt("hudbaToggle", engine.pauzaPanel).AddComponent<UIToggle>();
		engine.ratePanel = Objekt("ratePanel", null, null, false);
		engine.activeButtonRatePanel = Objekt("activeButtonRatePanel", engine.ratePanel);
		engine.dohranoPanel = Objekt("dohranoPanel", null, null, false);
		engine.activeButtonDohranoPanel = Objekt("activeButtonDohranoPanel", engine.dohranoPanel);
		engine.konecTimeBonus = Popisek("konecTimeBonus", engine.dohranoPanel);
		engine.konecScore = Popisek("konecScore", engine.dohranoPanel);
		engine.konecNapis = Popisek("konecNapis", engine.dohranoPanel, "GAME OVER");
		engine.vyberOvladaniPanel = Objekt("vyberOvladaniPanel", null, null, false);
		engine.scoreLabel = Popisek("scoreLabel", engine.vrchniPanel);
		engine.casLabel = Popisek("casLabel", engine.vrchniPanel);
		engine.scorePridavekLabel = Popisek("scorePridavekLabel", engine.vrchniPanel);
		engine.scorePridavekLabel.gameObject.AddComponent<AnimacePruhlednosti>();
		engine.pauzaButton = Objekt("pauzaButton", engine.vrchniPanel);
		engine.recIndikator = Objekt("recIndikator", engine.vrchniPanel);
		engine.buttonLiznuti = Tlacitko("buttonLiznuti", engine.vlastnostiPanel);

		// The level camera stands at (0, 5, -10), and its blur effect is added disabled.
		var kamera = Kamera(5, -10);
		kamera.AddComponent<ColorCorrectionEffect>();
		kamera.AddComponent<Vignetting>();
		kamera.AddComponent<Bloom>();
		kamera.AddComponent<BlurEffect>().enabled = false;
		var trepani = kamera.AddComponent<Trepani>();
		// Trepani's clamps, x -1 to 1 and y 4 to 6, enclose the camera's starting x 0 and y 5.
		trepani.clampX0 = -1;
		trepani.clampX1 = 1;
		trepani.clampY0 = 4;
		trepani.clampY1 = 6;

		// The goat, facing +z, with its tongue, head and the switch that wakes things near it
		var koza = Objekt("Koza", 5, 0, -5, null, "Player");
		// The goat's 0.8×1×1.4 box is centred half a unit up, so it spans y 0 to 1 and rests on
		// the ground. Its body is dynamic with drag 5.
		Kvadr(koza, 0.8f, 1, 1.4f).center = new Vector3(0, 0.5f, 0);
		Telo(koza, false, 5);
		koza.AddComponent<Animator>();
		Zvuk(koza, "Mee", false);
		var ovladani = koza.AddComponent<Ovladani>();
		// Jazyk and Hlava share the point (0, 0.6, 0.9) from the goat, in front of its centre
		// along +z.
		ovladani.jazyk = Objekt("Jazyk", 0, 0.6f, 0.9f, koza);
		ovladani.poziceTrknuti = Objekt("Hlava", 0, 0.6f, 0.9f, koza);
		ovladani.instanceLiznuti = jazykPrefab.transform;
		ovladani.casTrvaniTrkani = 0.5f;
		ovladani.radiusTrknuti = 1;
		ovladani.silaTrknuti = 10;
		ovladani.AudioNormal = Klipy("Mee");
		ovladani.AudioLiznuti = Klipy("Lizani");
		ovladani.AudioSmrt = Klipy("Smrt");
		ovladani.AudioUblizeni = Klipy("Au");
		ovladani.AudioRekord = Klipy("Rekord");
		ovladani.guiJoystickVrsek = Textura("JoystickVrsek");
		ovladani.guiJoystickSpodek = Textura("JoystickSpodek");
		// VeciPrepinac gets a trigger sphere of radius 2, half a unit up, and holds it in kolider.
		var prepinac = Objekt("VeciPrepinac", 0, 0.5f, 0, koza);
		var sfera = prepinac.AddComponent<SphereCollider>();
		sfera.radius = 2;
		sfera.isTrigger = true;
		prepinac.AddComponent<VeciPrepinac>().kolider = sfera;

		// The ground is a static 200×1×200 box centred at y -0.5, so its top is at y 0, where the
		// goat, things and spawns stand.
		Kvadr(Objekt("Zem", 0, -0.5f, 0), 200, 1, 200);

		// Spawn points
		Objekt("RespawnKoza1", 0, 0, 0, null, "Respawn Koza");
		// Spawn points are plain tagged objects. Only the two zombie ones carry Respawn, and the
		// second also gets zombiePari and its own texture.
		Objekt("RespawnKoza2", 20, 0, 0, null, "Respawn Koza");
		Objekt("RespawnZombie1", -10, 0, 13.5f, null, "Respawn").AddComponent<Respawn>();
		var pari = Objekt("RespawnZombie2", 10, 0, -10, null, "Respawn").AddComponent<Respawn>();
		pari.zombiePari = true;
		pari.texturaZombika = Textura("ZombieTanecnik");
		Objekt("RespawnCas1", 3, 0.5f, -5, null, "Respawn Cas");
		Objekt("RespawnCas2", -3, 0.5f, -5, null, "Respawn Cas");
		Objekt("RespawnBody", 0, 0.5f, -8, null, "Respawn Body");

		// Things
		Vec<Veci>("Krabice", 0, 10).body = 50;
		// Each thing's points go into body. Krabice gets 50 and Mic 20.
		Vec<Veci>("Mic", 5, 10).body = 20;
		var sud = Vec<VeciVybusne>("Sud", -10, 10);
		sud.body = 100;
		sud.gameObject.AddComponent<MeshFilter>();
		sud.gameObject.AddComponent<MeshRenderer>();
		sud.vybuchnutyModel = new Mesh();
		sud.vybuchnutyModel.name = "SudVybuchly";
		sud.vybuchnutaTextura = Textura("SudVybuchlyTextura");
		// Sud2 gets only its points, with no mesh, exploded model or texture as Sud has.
		Vec<VeciVybusne>("Sud2", -7, 10).body = 100;
		// At z 10.5, a little off the row. Its Animator goes into jmenoAnimatoru, with trigger
		// "Zvon" and a 0.5 wait.
		var zvonek = Vec<VecLiznutelna>("Zvonek", 10, 10.5f);
		zvonek.prehrejAnimaciPriLiznuti = true;
		zvonek.jmenoAnimatoru = zvonek.gameObject.AddComponent<Animator>();
		zvonek.jakDlouhoCeka = 0.5f;
		zvonek.jmenoTriggeru = "Zvon";

		// Tagged Vozidlo with a kinematic body. The looping Motor source goes to
		// PrehrejZvukKdyzSeHybe.
		var auto = Objekt("Trabant_000", -14, 0.75f, 10, null, "Vozidlo");
		Kvadr(auto, 2, 1.5f, 3);
		Telo(auto, true);
		auto.AddComponent<Animator>();
		auto.AddComponent<Vozidlo>();
		auto.AddComponent<PrehrejZvukKdyzSeHybe>().zvuk = Zvuk(auto, "Motor", true);

		// Gadgets
		var katapult = Objekt("Katapult", 20, 0.5f, 20);
		var k = katapult.AddComponent<Katapult>();
		// A MeshCollider for contact plus a separate 2-unit trigger box. The trigger name is set
		// and the animation name left empty, the reverse of Dvere below.
		k.kolider = katapult.AddComponent<MeshCollider>();
		k.boxTrigger = Kvadr(katapult, 2, 2, 2, true);
		k.jmenoAnimatoru = katapult.AddComponent<Animator>();
		k.jmenoTriggeru = "Vystrel";
		k.jmenoAnimace = "";
		k.jakDlouhoCeka = 0.5f;

		var trampolina = Objekt("Trampolina", 25, 0.5f, 20);
		// Turned 90 degrees about z, with a dynamic body, a 1-unit box for collisions and a 2-unit
		// trigger.
		trampolina.transform.rotation = Quaternion.Euler(0, 0, 90);
		Telo(trampolina, false);
		var t = trampolina.AddComponent<TrampolinaOdraz>();
		t.colliderProKolizi = Kvadr(trampolina, 1, 1, 1);
		t.colliderProTrigger = Kvadr(trampolina, 2, 2, 2, true);

		var plosina = Objekt("Plosina", 30, 0.5f, 20).AddComponent<ParentniObjekt>();
		// A 3×1×3 trigger is the platform's only collider.
		Kvadr(plosina.gameObject, 3, 1, 3, true);
		plosina.trigger = true;
		plosina.zapniIsKinematic = true;

		var dvere = Objekt("Dvere", 35, 0.5f, 20);
		Kvadr(dvere, 2, 2, 2, true);
		var animace = dvere.AddComponent<PrehrejAnimaci>();
		animace.jmenoAnimatoru = dvere.AddComponent<Animator>();
		animace.jmenoTriggeru = "";
		animace.jmenoAnimace = "Otevri";
		animace.jakDlouhoCeka = 0.2f;

		var zed = Objekt("Zed", 40, 1, 20);
		Kvadr(zed, 2, 2, 1);
		Telo(zed, false);
		// The wall has a dynamic body. Its two bricks, children half a unit to either side, get
		// kinematic bodies and are passed as an array.
		zed.AddComponent<RozpadSlozenehoObjektu>().ostatniObjekty =
			new[] { Telo(Objekt("Cihla1", -0.5f, 0, 0, zed), true), Telo(Objekt("Cihla2", 0.5f, 0, 0, zed), true) };

		var vlajka = Objekt("Vlajka", 0, 0, -20);
		vlajka.AddComponent<MeshRenderer>();
		// The flag at (0, 0, -20) gets cloth components and AktivujVlajku.
		vlajka.AddComponent<InteractiveCloth>();
		vlajka.AddComponent<ClothRenderer>();
		vlajka.AddComponent<AktivujVlajku>();

		// Achievements
		Spoust("Cliffhanger", -20).AddComponent<Achievment_cliffhanger>();
		// Spoust triggers stand at z -20 from x -20 to -50. The slide's exit is given the entry's
		// object.
		Spoust("HorskaDraha", -25).AddComponent<Achievment_rollercoaster>();
		Spoust("HorskaDrahaAuto", -30).AddComponent<Achievment_rollercoasterAuto>();
		Spoust("RuskeKolo", -35).AddComponent<Achievment_russianWheel>();
		var vstup = Spoust("SkluzavkaVstup", -40).AddComponent<Achievment_skluzavka_IN>();
		Spoust("SkluzavkaVystup", -50).AddComponent<Achievment_skluzavka_OUT>().inGameobject = vstup.gameObject;
		Spoust("TajnaLokace", -45).AddComponent<Achievment_tajnaLokace>();
		// Achievment objects sit at y -50, below the ground, which reaches only y -1. The gate's
		// 3×2×1 trigger is added here, and Branka stands apart at (5, 0, 20) with an offset one
		// unit up.
		var branka = Achievment("BrankaTrigger").AddComponent<Achievment_branka>();
		Kvadr(branka.gameObject, 3, 2, 1, true);
		branka.branka = Objekt("Branka", 5, 0, 20);
		branka.offsetPoziceBranky = new Vector3(0, 1, 0);
		// These achievement objects get no collider.
		Achievment("AchievmentBody").AddComponent<Achievment_body>();
		Achievment("AchievmentZabiti").AddComponent<Achievment_pocetZabitych>();
		Achievment("AchievmentTimeBonusy").AddComponent<Achievment_timeBonusy>();
		Achievment("AchievmentVlak").AddComponent<Achievment_vlak>();

		var reklamy = Objekt("Reklamy");
		// Both ad scripts share one root object.
		reklamy.AddComponent<AdColony_moje>();
		reklamy.AddComponent<CRANE_AppLovin>();
	}

	static T Vec<T> (string jmeno, float x, float z) where T : VeciObecne {
		// Things are 1-unit boxes at y 0.5, so they rest on the ground at y 0.
		var go = Objekt(jmeno, x, 0.5f, z);
		Kvadr(go, 1, 1, 1);
		// T is added before Telo, which reuses any Rigidbody that T's RequireComponent brought.
		// Each thing gets drag 2 and the Bum clip for collisions.
		var vec = go.AddComponent<T>();
		Telo(go, false, 2);
		vec.audioKolize = Klip("Bum");
		return vec;
	}

	static GameObject Achievment (string jmeno) {
		return Objekt(jmeno, 0, -50, 0);
	}

	static GameObject Spoust (string jmeno, float x) {
		// 2-unit trigger boxes centred at y 1, standing on the ground at z -20.
		var go = Objekt(jmeno, x, 1, -20);
		Kvadr(go, 2, 2, 2, true);
		return go;
	}
}
