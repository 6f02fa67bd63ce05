/*
 * Tests for starting a level, the countdown and scoring, the end-of-level reward, the rating
 * prompt, and the keyboard, touch and tilt controls. Each test loads a level through `Level()` or
 * `Nahraj`, setting up prefs first, and `Znovu()` resets between sub-cases inside one test. Saved
 * values are read back through `PlayerPrefs` or `EncryptedPlayerPrefs` to check what the level
 * stored. Touch input is built by hand in `Input.dotyky`, with `Prst` making the touches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : HraTest {

	[Fact]
	public void StartLevelu () {
		// A first level offers the controls: the game waits, blurred.
		Nahraj("Init");
		Nahraj("Level1");
		Assert.True(Aktivni("vyberOvladaniPanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Najdi<BlurEffect>("Kamera").enabled);

		Znovu();
		PlayerPrefs.SetInt("Hudba", 1);
		PlayerPrefs.SetInt("Everyplay", 1);
		EncryptedPlayerPrefs.SetInt("NejlepsiSkore", 70);
		// `Level(45)` starts with 45 s on the clock, as `engine.cas` confirms. With no graphics
		// pref set, the level runs at quality 0, without bloom and at 30 fps.
		var engine = Level(45);
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.False(Najdi<Bloom>("Kamera").enabled);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.True(Najdi<AudioSource>("Kamera").isPlaying);
		Assert.True(Aktivni("recIndikator"));
		// The goat starts at one of two spawn points, so either position passes.
		Assert.Contains(Scena.Najdi("Koza").transform.position, new[] { new Vector3(0, 0, 0), new Vector3(20, 0, 0) });
		var zombici = Object.FindObjectsOfType(typeof(Zombie)).Cast<Zombie>().ToArray();
		Assert.Equal(2, zombici.Length);
		// Exactly one of the two zombies is the dancing one, and it carries the dancer texture on
		// its LOD1 mesh.
		Assert.Single(zombici, z => z.zombiePari);
		Assert.Equal("ZombieTanecnik", zombici.Single(z => z.zombiePari).transform.FindChild("Zombie_LOD1").renderer.material.mainTexture.name);
		// The spawn markers tagged "Respawn" are gone once the level has placed things on them.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Respawn"));
		Assert.Equal(2, engine.pocetTimeBonusu);
		Assert.NotNull(GameObject.Find("BodyBonus(Clone)"));
		Assert.Equal(4, engine.zbyvaObjektu);
		Assert.Equal(45, engine.cas);
		Assert.Equal(70, engine.nejlepsiSkore);
		Assert.False(Aktivni("loadingPanel"));
		Assert.True(Aktivni("vlastnostiPanel"));
		Assert.Equal(1, Time.timeScale);

		// On a platform with no banner of its own, such as the Mac editor, the level gets the Android one.
		Znovu();
		// This case only has to load without throwing on a platform that has no banner of its own.
		Application.platform = RuntimePlatform.OSXEditor;
		Level();
	}

	[Fact]
	public void OdpocetSkoreRekordAPauza () {
		EncryptedPlayerPrefs.SetInt("NejlepsiSkore", 40);
		var engine = Level();
		Assert.Equal(60, engine.cas);
		// Pushing the vertical axis starts the game, and the clock then counts down from 60: 59
		// after one second, shown as "59".
		Input.osy["Vertical"] = 1;
		Scena.Cekej(1);
		Assert.True(engine.startHry);
		Assert.Equal(59, engine.cas, 1);
		Assert.Equal("59", Text("casLabel"));
		// At 9.5 s the time label turns red. A score of 50 beats the stored best of 40, so the
		// record flag and its label come up in the same step.
		engine.cas = 9.5f;
		engine.skore = 50;
		Scena.Cekej(0.1f);
		Assert.Equal(Color.red, Najdi<UILabel>("casLabel").color);
		Assert.Equal("score | 50", Text("scoreLabel"));
		Assert.True(engine.padlRekord);
		Assert.Equal("NEW\nHIGHSCORE", Text("scorePridavekLabel"));

		Stiskni("Pauza");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Aktivni("pauzaPanel"));
		Assert.Equal("activeButtonPauzaPanel", UICamera.selectedObject.name);
		Assert.True(Najdi<BlurEffect>("Kamera").enabled);
		// While paused the clock must not move, so its value before a one-second wait must equal
		// its value after it.
		float cas = engine.cas;
		Scena.Cekej(1);
		Assert.Equal(cas, engine.cas);
	}

	[Fact]
	public void KonecLeveluDaOdmenuCasu () {
		var engine = Level(30);
		engine.startHry = true;
		engine.skore = 500;
		Scena.Snimek();
		// With 0.01 s left, the clock runs out inside the 0.1 s wait and the level ends.
		engine.cas = 0.01f;
		Scena.Cekej(0.1f);
		Assert.True(engine.levelDohran);
		Assert.True(Aktivni("dohranoPanel"));
		Assert.False(Aktivni("ratePanel"));
		Assert.Equal("NEW HIGHSCORE", Text("konecNapis"));
		Assert.False(Najdi<UILabel>("konecScore").enabled);
		// The time reward is added to the 30 s this level started with: 30 + 2.778 = 32.778 is
		// stored as the new "Cas". Because 500 is a new best, the end screen shows the record
		// message instead of the score label.
		Assert.Equal("[000000]30[-]\n+2.778 sec.", Text("konecTimeBonus"));
		Assert.Equal(32.778f, EncryptedPlayerPrefs.GetFloat("Cas"), 3);
		Assert.Equal(500, EncryptedPlayerPrefs.GetInt("NejlepsiSkore"));
		Assert.Equal(1, PlayerPrefs.GetInt("PocetDohrani"));
		// Every zombie is told to stop once the level is over.
		Assert.All(Object.FindObjectsOfType(typeof(Zombie)).Cast<Zombie>(), z => Assert.True(z.zastavHo));
		Assert.False(Aktivni("vlastnostiPanel"));
	}

	[Fact]
	public void OdmenaSDvojnasobnymCasemAHodnoceniOdPateHry () {
		EncryptedPlayerPrefs.SetInt("inAPP_boostTime", 1);
		EncryptedPlayerPrefs.SetInt("NejlepsiSkore", 600);
		PlayerPrefs.SetInt("PocetDohrani", 4);
		var engine = Level(30);
		engine.skore = 500;
		// `LevelJeDohran` is called directly, with no countdown. The bought double time doubles
		// the reward: 30 + 2.778 × 2 = 35.556. 500 doesn't beat the stored 600, so the end screen
		// shows 600.
		engine.LevelJeDohran();
		Assert.Equal("[000000]30[-]\n+2.778 x 2 sec.", Text("konecTimeBonus"));
		Assert.Equal(35.556f, EncryptedPlayerPrefs.GetFloat("Cas"), 3);
		Assert.Equal("600", Text("konecScore"));
		Assert.False(Aktivni("ratePanel"));

		// A record from the fifth finished level on asks for a rating, once rated no more.
		foreach (var (dohrani, ratovano, dotaz) in new[] { (3, 0, false), (4, 0, true), (4, 1, false) }) {
			Znovu();
			PlayerPrefs.SetInt("PocetDohrani", dohrani);
			PlayerPrefs.SetInt("Ratovano", ratovano);
			engine = Level(30);
			engine.skore = 10;
			Scena.Snimek();
			engine.LevelJeDohran();
			Assert.Equal(dotaz, Aktivni("ratePanel"));
			Assert.Equal(!dotaz, Aktivni("dohranoPanel"));
		}
	}

	[Fact]
	public void VideoZaOdmenuPridaSekundu () {
		PlayerPrefs.SetInt("Hudba", 1);
		Level();
		// Completing a rewarded video adds one second to the stored time, 60 to 61, and music
		// plays again afterwards.
		Najdi<AdColony_moje>("Reklamy").showRewardedVideosAdColony("zona", false, false);
		Assert.Equal("+1 sec.", Text("konecTimeBonus"));
		Assert.Equal(61, EncryptedPlayerPrefs.GetFloat("Cas"));
		Assert.True(Najdi<AudioSource>("Kamera").isPlaying);
	}

	[Fact]
	public void OvladaniKlavesnici_Dotykem_NaklonemATlacitky () {
		var engine = Level();
		// A keyboard axis switches to keyboard control, starts the game, hides the ability panel
		// and passes the axis value through as steering.
		Input.osy["Horizontal"] = -0.5f;
		Scena.Snimek();
		Assert.True(Najdi<Ovladani>("Koza").klavesoveOvladani);
		Assert.True(engine.startHry);
		Assert.False(Aktivni("vlastnostiPanel"));
		Assert.Equal(-0.5f, Koza().GetFloat("Zataceni"));

		Znovu();
		engine = Level();
		// Touch mode draws two control shapes. A touch at (320, 240) starts the game and gives 0.5
		// on both the steering and the forward-back parameters.
		Assert.Equal(2, Scena.kresby.Count);
		Input.dotyky.Add(new Touch { fingerId = 0, position = new Vector2(320, 240), phase = TouchPhase.Began });
		Scena.Snimek();
		Assert.True(engine.startHry);
		Assert.Equal(0.5f, Koza().GetFloat("Zataceni"));
		Assert.Equal(0.5f, Koza().GetFloat("Dopredu dozadu"));

		Znovu();
		// With tilt control saved, nothing is drawn. A sideways tilt of 0.25 already gives full
		// steering of 1, and the forward button sets 1 until it is released.
		PlayerPrefs.SetInt("akcelerometrOvladani", 1);
		engine = Level();
		Assert.True(Aktivni("akcelerometrPanel"));
		Assert.Empty(Scena.kresby);
		Input.acceleration = new Vector3(0.25f, 0, 0);
		Najdi<Ovladani>("Koza").DopreduButton();
		Scena.Snimek();
		Assert.True(engine.startHry);
		Assert.Equal(1, Koza().GetFloat("Zataceni"));
		Assert.Equal(1, Koza().GetFloat("Dopredu dozadu"));
		Najdi<Ovladani>("Koza").DopreduDozaduPustButton();
		Scena.Snimek();
		Assert.Equal(0, Koza().GetFloat("Dopredu dozadu"));
	}

	/// <summary>
	/// Builds a touch at height 160, so only x and the phase vary between the touches below.
	/// </summary>
	static Touch Prst (int id, float x, TouchPhase faze) {
		return new Touch { fingerId = id, position = new Vector2(x, 160), phase = faze };
	}

	[Fact]
	public void DotykovyOvladacDrziJenJehoPrst () {
		Level();
		Input.dotyky.Add(Prst(0, 320, TouchPhase.Began));
		Scena.Snimek();
		Assert.Equal(0.5f, Koza().GetFloat("Zataceni"));
		// The owner keeps steering outside the pad, clamped; a finger on the pad takes over.
		Input.dotyky[0] = Prst(0, 1000, TouchPhase.Moved);
		Scena.Snimek();
		Assert.Equal(1, Koza().GetFloat("Zataceni"));
		// The pad is still held by finger 0, yet a new finger landing on it takes over, steering
		// to -0.5.
		Input.dotyky.Add(Prst(1, 160, TouchPhase.Began));
		Scena.Snimek();
		Assert.Equal(-0.5f, Koza().GetFloat("Zataceni"));
		// Only the owner's lifting releases the pad; then it eases back, though a finger stays down.
		Input.dotyky[0] = Prst(0, 1000, TouchPhase.Ended);
		Scena.Snimek();
		Assert.Equal(-0.5f, Koza().GetFloat("Zataceni"));
		// Slot 0 now holds finger 1 lifting, and finger 2 comes down at x = 1000, off the pad. It
		// doesn't grab the pad, so within 0.5 s the steering eases back to between -0.1 and 0.
		Input.dotyky[0] = Prst(1, 160, TouchPhase.Ended);
		Input.dotyky.Add(Prst(2, 1000, TouchPhase.Began));
		Scena.Cekej(0.5f);
		Assert.InRange(Koza().GetFloat("Zataceni"), -0.1f, 0);
	}
}
