/*
 * Tests for the menu scene: start-up routing through Init, first-run defaults and carrying over
 * old saves, the graphics description, the shop, the reset key combination and gamepad navigation.
 * Tests load scenes with `Nahraj` after setting prefs and read the UI through `Text`, `Aktivni`
 * and `Najdi`. Purchases are fed to the shop's controller by `Koupeno`, which calls its bought or
 * restored callback directly, so no store is involved. Purchase state is checked in
 * `EncryptedPlayerPrefs`, while plain `PlayerPrefs` keys of the same name are shown not to count.
 */
using Craneballs.InAppPurchase;
using UnityEngine;
using Xunit;

public class MenuTests : HraTest {

	[Fact]
	public void StartJdeZInitDoMenu () {
		// Loading Init goes on to Menu and keeps a "GameCenter"-tagged object alive. The shop
		// button starts disabled and the rate button hidden.
		Nahraj("Init");
		Assert.Equal("Menu", Scena.aktualni);
		Assert.NotNull(GameObject.FindWithTag("GameCenter"));
		Assert.True(Aktivni("panelHlavni"));
		Assert.False(Aktivni("panelObchod"));
		Assert.False(Najdi<UIButton>("TlacitkoObchod").isEnabled);
		Assert.False(Aktivni("TlacitkoHodnotit"));
		Assert.Equal("PromoAndroid", Najdi<MeshRenderer>("Promo").material.mainTexture.name);

		// Opened straight, the menu goes through Init first.
		Znovu();
		Nahraj("Menu");
		Assert.Equal("Menu", Scena.aktualni);
		Assert.NotNull(GameObject.FindWithTag("GameCenter"));
	}

	[Fact]
	public void PrvniSpusteniNastaviVychoziHodnotyNeboPrevezmeStareUlozeni () {
		// A first run stores 60 s as "Cas", plays the music and marks touch control as the chosen
		// one.
		Nahraj("Init");
		Assert.Equal(60, EncryptedPlayerPrefs.GetFloat("Cas"));
		Assert.True(Najdi<AudioSource>("Kamera").isPlaying);
		Assert.False(Najdi<UIToggle>("toggleHudba").startsActive);
		Assert.Equal(Color.blue, Najdi<UIButton>("ovladaniTouch").defaultColor);
		Assert.Equal("VIDEO", Text("labelEveryPlay"));

		// The old version kept Cas and the best score plainly; both move over, Cas gets the 30 s once.
		Znovu();
		PlayerPrefs.SetInt("PrvniSpusteni", 1);
		PlayerPrefs.SetFloat("Cas", 45);
		PlayerPrefs.SetInt("NejlepsiSkore", 300);
		PlayerPrefs.SetInt("Everyplay", 1);
		PlayerPrefs.SetInt("akcelerometrOvladani", 1);
		Nahraj("Init");
		// The old plain "Cas" of 45 gets the one-off 30 s on moving over, giving 75. The old best
		// score is copied as it was.
		Assert.Equal(75, EncryptedPlayerPrefs.GetFloat("Cas"));
		Assert.Equal(300, EncryptedPlayerPrefs.GetInt("NejlepsiSkore"));
		Assert.False(Najdi<AudioSource>("Kamera").isPlaying);
		Assert.Equal("[e60000]RECORDING[-] VIDEO", Text("labelEveryPlay"));
		Assert.Equal(Color.blue, Najdi<UIButton>("ovladaniTilt").defaultColor);
	}

	[Fact]
	public void PopisekGrafikyJenNaKrocich () {
		PlayerPrefs.SetFloat("Grafika", 0.5f);
		Nahraj("Init");
		var menu = Najdi<Menu>("Kamera");
		Assert.Equal("+ Much better view distance", Text("popisekGrafiky"));
		// 0.6 is not one of the slider's steps, so the description keeps the text it had for 0.5.
		// Only reaching the step at 1 changes it.
		Najdi<UISlider>("sliderGrafika").value = 0.6f;
		menu.NastavPopisekGrafiky();
		Assert.Equal("+ Much better view distance", Text("popisekGrafiky"));
		Najdi<UISlider>("sliderGrafika").value = 1;
		menu.NastavPopisekGrafiky();
		Assert.Equal("+ Higher framerate &\nBetter explosion", Text("popisekGrafiky"));
	}

	[Fact]
	public void ObchodUkazeCenyAKoupeneVeci () {
		// A plain pref of the same name, as an edited save would hold, buys nothing.
		PlayerPrefs.SetInt("inAPP_boostTime", 1);
		Nahraj("Init");
		// Prices come from the shop's product data, wrapped in the colour tags the labels use.
		Assert.Equal("[000000]Add 10 sec.[-] [9e0000]$0.99[-]", Text("labelSekundyPopis"));
		Assert.Equal("[000000]Double time[-] [9e0000]$1.99[-]", Text("labelDoubleTimePopis"));
		Assert.Equal("[000000]Remove ads[-] [9e0000]$2.99[-]", Text("labelRemoveAddsPopis"));
		Assert.Equal("+0 sec", Text("labelSekundyStav"));
		Assert.False(Scena.Najdi("checkDoubleTimeStav").activeSelf);
		Assert.True(Najdi<UIButton>("buttonDoubleTime").isEnabled);

		Znovu();
		// Twenty added seconds show as "+20 sec". The two one-time purchases disable their
		// buttons, and the flag asking to open the shop is reset to 0 once it has been used.
		EncryptedPlayerPrefs.SetInt("inAPP_addSeconds", 20);
		EncryptedPlayerPrefs.SetInt("inAPP_boostTime", 1);
		EncryptedPlayerPrefs.SetInt("inAPP_removeAds", 1);
		PlayerPrefs.SetInt("jdiDoShopu", 1);
		Nahraj("Init");
		Assert.True(Aktivni("panelObchod"));
		Assert.Equal(0, PlayerPrefs.GetInt("jdiDoShopu"));
		Assert.Equal("+20 sec", Text("labelSekundyStav"));
		Assert.True(Aktivni("checkDoubleTimeStav"));
		Assert.True(Aktivni("checkRemoveAddsStav"));
		Assert.False(Najdi<UIButton>("buttonDoubleTime").isEnabled);
		Assert.False(Najdi<UIButton>("buttonRemoveAds").isEnabled);
	}

	/// <summary>
	/// Looks up the purchase by id, or builds a bare one for ids the controller doesn't know, so
	/// that unknown purchases can be tested too. With `obnoveno` it goes through the restore
	/// callback instead of the buy callback.
	/// </summary>
	static void Koupeno (string id, bool obnoveno = false) {
		var obchod = Scena.Najdi("CraneballsInAppPurchaseController");
		var nakup = obchod.GetComponent<PurchaseController>().GetPurchaseByID(id) ?? new Purchase { id = id };
		if (obnoveno)
			obchod.GetComponent<PurchaseController_moje>().PurchaseRestored("t2", "t1", nakup, 1, 0);
		else
			obchod.GetComponent<PurchaseController_moje>().PurchaseBought("t1", nakup, 1, 0);
	}

	[Fact]
	public void NakupSeProjeviVObchode () {
		Nahraj("Init");
		// Buying double time ticks it at once. Buying added seconds raises the counter to +10 and
		// the stored time from 60 to 70.
		Koupeno("com.elvomex.goat.boostTime");
		Assert.True(Scena.Najdi("checkDoubleTimeStav").activeSelf);
		Assert.False(Najdi<UIButton>("buttonDoubleTime").isEnabled);
		Koupeno("com.elvomex.goat.addSeconds");
		Assert.Equal("+10 sec", Text("labelSekundyStav"));
		Assert.Equal(70, EncryptedPlayerPrefs.GetFloat("Cas"));
	}

	[Fact]
	public void ObnoveniNedavaSekundyANeznamyNakupNicNemeni () {
		Nahraj("Init");
		// Restoring added seconds gives nothing, so a consumable can't be claimed twice, and an
		// unknown id changes nothing. The upper-case id still restores remove-ads, so ids match
		// regardless of case.
		Koupeno("com.elvomex.goat.addSeconds", true);
		Koupeno("com.elvomex.goat.nic");
		Assert.Equal("+0 sec", Text("labelSekundyStav"));
		Assert.Equal(60, EncryptedPlayerPrefs.GetFloat("Cas"));
		Assert.False(Scena.Najdi("checkRemoveAddsStav").activeSelf);
		Koupeno("COM.ELVOMEX.GOAT.REMOVEADS", true);
		Assert.True(Scena.Najdi("checkRemoveAddsStav").activeSelf);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("inAPP_removeAds"));
	}

	[Fact]
	public void CtrlAltRSmazeNastaveniAZacneZnovu () {
		Nahraj("Init");
		EncryptedPlayerPrefs.SetFloat("Cas", 5);
		// Ctrl+R alone does nothing. `UnionWith` keeps those keys and adds Alt, and Ctrl+Alt+R
		// then wipes the settings and restarts into Menu with the default 60 s.
		Input.klavesy.UnionWith(new[] { KeyCode.LeftControl, KeyCode.R });
		Scena.Cekej(0.5f);
		Assert.Equal(5, EncryptedPlayerPrefs.GetFloat("Cas"));
		Input.klavesy.UnionWith(new[] { KeyCode.LeftControl, KeyCode.LeftAlt, KeyCode.R });
		Scena.Cekej(0.5f);
		Assert.Equal("Menu", Scena.aktualni);
		Assert.Equal(60, EncryptedPlayerPrefs.GetFloat("Cas"));
	}

	[Fact]
	public void OvladacZapneNavigaciTlacitky () {
		Nahraj("Init");
		// Without a controller, key navigation is off and the hover colour stays white.
		Assert.False(Najdi<UIKeyNavigation>("activeButtonHlavni").enabled);
		Assert.Equal(Color.white, Najdi<UIButton>("activeButtonHlavni").hover);
		Assert.False(Aktivni("GamepadInfo"));

		Znovu();
		// A connected joystick switches on button navigation, which goes down from the main button
		// to settings and nowhere up. It also gives the red hover colour and shows the gamepad
		// help.
		Input.joysticky.Add("Gamepad");
		Nahraj("Init");
		var navigace = Najdi<UIKeyNavigation>("activeButtonHlavni");
		Assert.True(KonfigurujJoysticky.gamepad);
		Assert.True(navigace.enabled);
		Assert.Equal("TlacitkoNastaveni", navigace.onDown.name);
		Assert.Null(navigace.onUp);
		Assert.Equal(Color.red, Najdi<UIButton>("activeButtonHlavni").hover);
		Assert.True(Aktivni("GamepadInfo"));
		// In a level, a controller's first run shows its help and waits.
		EncryptedPlayerPrefs.SetFloat("Cas", 60);
		Nahraj("Level1");
		Assert.True(Aktivni("gamepadPanel"));
		Assert.Equal("activeButtonGamepadPanel", UICamera.selectedObject.name);
		Assert.Equal(0, Time.timeScale);

		// A Shield is told apart from other controllers, and gets the top graphics.
		Znovu();
		// A controller with this name is told apart from generic gamepads: `shield` is set and
		// `gamepad` is not, and the graphics pref is forced to the top step, 1.
		Input.joysticky.Add("NVIDIA Corporation NVIDIA Controller v01.03");
		Nahraj("Init");
		Assert.True(KonfigurujJoysticky.shield);
		Assert.False(KonfigurujJoysticky.gamepad);
		Assert.Equal(1, PlayerPrefs.GetFloat("Grafika"));
	}
}
