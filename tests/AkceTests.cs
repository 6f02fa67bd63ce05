/*
 * Play-mode tests drive the goat's moves and the level's gadgets, then check the game state each
 * one leaves behind. Each test builds a level with `Level()`, places objects with `Presun`,
 * presses the controls on the `Ovladani` found on "Koza", and advances time with `Scena.Snimek`
 * (one frame) or `Scena.Cekej` (seconds). The assertions then read physics, animator parameters,
 * UI labels and counters on the returned engine. The checks on timing, such as animator weights
 * dropping after 0.6 s, must come after the matching waits. Several tests place the goat at fixed
 * coordinates, so they depend on where the level puts its props.
 */
using UnityEngine;
using Xunit;

public class AkceTests : HraTest {

	/// <summary>
	/// Looked up again on every call rather than cached, so each test gets the instance in its own
	/// freshly loaded level.
	/// </summary>
	static Ovladani Ovladani () {
		return Najdi<Ovladani>("Koza");
	}

	[Fact]
	public void TrknutiOdstrciVec () {
		// The headbutt needs the goat 8.5 units along z in front of the box; the short wait lets
		// the placement settle before the press.
		Level();
		Presun("Koza", 0, 0, 8.5f);
		Scena.Cekej(0.1f);
		Ovladani().TrkniButton();
		// One frame is enough for the hit to push the box; a z speed of 9 to 10 is the range the
		// headbutt gives at this distance.
		Scena.Snimek();
		Assert.InRange(Najdi<Rigidbody>("Krabice").velocity.z, 9, 10);
		Assert.True(Koza().GetBool("TrknutiTrigger"));
		// Animator layer 1 carries the headbutt pose: full weight while it plays, back to 0 and
		// `trkam` false within 0.6 s.
		Assert.Equal(1, Koza().GetLayerWeight(1));
		Scena.Cekej(0.6f);
		Assert.Equal(0, Koza().GetLayerWeight(1));
		Assert.False(Ovladani().trkam);
	}

	[Fact]
	public void OdstrcenaVecSeZapocitaJednou () {
		var engine = Level();
		// Moved less than half a unit, a thing doesn't count.
		Presun("Mic", 5.3f, 0.5f, 10);
		Presun("Koza", 0, 0, 8.5f);
		Scena.Cekej(0.1f);
		Ovladani().TrkniButton();
		// The frame in which the score changes varies, so this loop steps up to 60 frames and
		// stops as soon as the score is non-zero. The extra frame after it lets the floating score
		// and the bonus label update.
		for (int i = 0; i < 60 && engine.skore == 0; i++)
			Scena.Snimek();
		Scena.Snimek();
		Assert.Equal(50, engine.skore);
		// The level starts with 4 objects left (see LevelTests), so one counted push leaves 3.
		Assert.Equal(3, engine.zbyvaObjektu);
		Assert.Equal("50", GameObject.Find("SkoreCislo(Clone)").GetComponent<TextMesh>().text);
		Assert.Equal("50", Text("scorePridavekLabel"));
		Assert.Equal(1, Najdi<UILabel>("scorePridavekLabel").color.a);
		// Pushing the same box again, far away, must not add another 50; the bonus label has also
		// faded to alpha 0 within the second.
		Presun("Krabice", 0, 0.5f, 30);
		Scena.Cekej(1);
		Assert.Equal(50, engine.skore);
		Assert.Equal(0, Najdi<UILabel>("scorePridavekLabel").color.a);
	}

	[Fact]
	public void LiznutiZvedneVecADruheJiPusti () {
		var engine = Level();
		var zvonek = Najdi<VecLiznutelna>("Zvonek");
		// Placed beside "Zvonek", so the lick grabs the bell rather than the box.
		Presun("Koza", 10, 0, 9);
		Ovladani().LizniButton();
		Scena.Snimek();
		Assert.True(zvonek.naJazyku);
		Assert.True(Ovladani().maLiznuto);
		// The lick button turns red while something is held and back to white once it is let go.
		Assert.Equal(Color.red, engine.buttonLiznuti.defaultColor);
		Assert.True(Koza().GetBool("LiznutiTrigger"));
		// The bell's animator bool is set only after the held lick has lasted a while; 0.6 s is
		// past that point.
		Scena.Cekej(0.6f);
		Assert.True(zvonek.jmenoAnimatoru.GetBool("Zvon"));
		// The trigger fires once a lick, however long it lasts.
		zvonek.jmenoTriggeru = "ZvonZnovu";
		Scena.Cekej(0.6f);
		Assert.False(zvonek.jmenoAnimatoru.GetBool("ZvonZnovu"));
		// Letting a lickable thing go sets the goat upright, keeping its heading.
		Scena.Najdi("Koza").transform.rotation = Quaternion.Euler(10, 30, 0);
		Ovladani().LizniButton();
		Scena.Snimek();
		Assert.False(zvonek.naJazyku);
		Assert.False(Ovladani().maLiznuto);
		Assert.Equal(Color.white, engine.buttonLiznuti.defaultColor);
		Assert.Equal(new Vector3(0, 30, 0), Scena.Najdi("Koza").transform.eulerAngles);
	}

	/// <summary>
	/// A box, unlike the bell, keeps the goat's tilt on release (x stays between 5 and 10 degrees).
	/// A release can come from the button or from the tongue snapping.
	/// </summary>
	[Fact]
	public void PusteniNechytiZnovuATiltZustane () {
		Level();
		var krabice = Najdi<Veci>("Krabice");
		Presun("Koza", 0, 0, 9.1f);
		Ovladani().LizniButton();
		Scena.Snimek();
		Assert.True(krabice.naJazyku);
		// The box is still in reach when the second lick lets it go, and is not grabbed again.
		Scena.Najdi("Koza").transform.rotation = Quaternion.Euler(10, 30, 0);
		Ovladani().LizniButton();
		Scena.Snimek();
		Assert.False(krabice.naJazyku);
		// `maLiznuto` is checked one frame later than `naJazyku`, so it clears a frame after the
		// box drops.
		Scena.Snimek();
		Assert.False(Ovladani().maLiznuto);
		Assert.InRange(Scena.Najdi("Koza").transform.eulerAngles.x, 5, 10);
		// A tongue that snaps lets go too.
		Ovladani().LizniButton();
		Scena.Snimek();
		Assert.True(krabice.naJazyku);
		Ovladani().liznuti.jazykPraskne = true;
		Scena.Snimek();
		Assert.False(krabice.naJazyku);
	}

	[Fact]
	public void SkokJenZeZeme () {
		Level();
		// Five units up counts as airborne, so the jump press is not used yet.
		Presun("Koza", 0, 5, 0);
		Ovladani().VyskocButton();
		Scena.Snimek();
		Assert.False(Koza().GetBool("VyskocTrigger"));
		// The press waits for the ground.
		Presun("Koza", 0, 0, 0);
		Scena.Snimek();
		Assert.True(Koza().GetBool("VyskocTrigger"));
		// Once grounded, the stored press fires on the next frame with an upward speed of 20,
		// checked to 3 decimal places.
		Assert.Equal(20, Najdi<Rigidbody>("Koza").velocity.y, 3);
	}

	[Fact]
	public void VybuchZabijeZombikaAZastaviAuto () {
		var engine = Level();
		var auto = Najdi<Vozidlo>("Trabant_000");
		var zasobnik = Najdi<Achievmenty_Zasobnik>("Engine");
		// A headbutt from here hits the barrel, whose blast kills the nearby zombie and stops the
		// car "Trabant_000".
		Presun("Koza", -10, 0, 8);
		Scena.Snimek();
		Ovladani().TrkniButton();
		Scena.Cekej(0.2f);
		// Within 0.2 s the blast has awarded 200 points and counted one kill. It has also frozen
		// the car's animator and taken away the goat's abilities while it is thrown back.
		Assert.Equal(200, engine.skore);
		Assert.Equal(1, engine.pocetZabitych);
		Assert.False(auto.jede);
		Assert.Equal(0, Najdi<Animator>("Trabant_000").speed);
		Assert.True(zasobnik.vlakZastaven);
		Assert.False(Ovladani().kozaSchopnosti);
		Assert.True(Koza().GetBool("VybuchOdhodilTrigger"));
		Assert.True(Najdi<Trepani>("Kamera").zapniTrepani);
		Assert.NotNull(GameObject.Find("VybuchLQ(Clone)"));
		Assert.Equal("SudVybuchly", Najdi<MeshFilter>("Sud").mesh.name);
		// After 5 s the kill count is still 1, so the dead zombie is not counted again; its
		// animator is off, leaving it to physics.
		Scena.Cekej(5);
		Assert.Equal(1, engine.pocetZabitych);
		Assert.False(GameObject.Find("Zombik(Clone)").GetComponent<Animator>().enabled);

		// The knockback's animation event gives the goat its moves back; a headbutt restarts the car.
		Scena.Najdi("Koza").SendMessage("ObnovTrkaniEvent", null);
		// Put near the stopped car, the goat's headbutt starts it again at animator speed 1.
		Presun("Koza", -14, 0, 7.5f);
		Ovladani().TrkniButton();
		Scena.Cekej(0.1f);
		Assert.True(auto.jede);
		Assert.Equal(1, Najdi<Animator>("Trabant_000").speed);
		Assert.True(zasobnik.vlakRozjed);
	}

	/// <summary>
	/// The barrel is set loose and pushed into the car's path, which enlarges its blast. The blast
	/// wave then sets off "Sud2" one frame later with a larger radius still.
	/// </summary>
	[Fact]
	public void NarazAutaZvetsiVybuchAVlnaHoRozsiri () {
		var engine = Level();
		var sud = Najdi<VeciVybusne>("Sud");
		var sud2 = Najdi<VeciVybusne>("Sud2");
		sud.VypniIsKinematic();
		Presun("Sud", -13.2f, 0.5f, 10);
		Scena.Snimek();
		// Grown by a fifth, the blast reaches the next barrel 5.7 away.
		Assert.Equal(6, sud.radiusExploze, 3);
		Assert.Equal(1800, sud.silaExploze, 1);
		Assert.True(sud2.explodujVlnou);
		Scena.Snimek();
		Assert.Equal(7.5f, sud2.radiusExploze, 3);
		Assert.Equal(200, engine.skore);
		// The goat was not near this blast, so it keeps its abilities, unlike in the headbutt
		// case.
		Assert.True(Ovladani().kozaSchopnosti);
	}

	[Fact]
	public void Vychytavky () {
		Level();
		var telo = Najdi<Rigidbody>("Koza");
		var trampolina = Najdi<TrampolinaOdraz>("Trampolina");
		// Dropped onto the trampoline, the goat is thrown up at about 80. The trampoline then
		// turns off its trigger and goes kinematic for a short spell, back to normal by 0.6 s, so
		// it can't bounce again at once.
		Presun("Koza", 25, 0, 20);
		Scena.Snimek();
		Assert.Equal(80, telo.velocity.y, 0);
		Assert.False(trampolina.colliderProTrigger.enabled);
		Assert.True(trampolina.rigidbody.isKinematic);
		Scena.Cekej(0.6f);
		Assert.True(trampolina.colliderProTrigger.enabled);
		Assert.False(trampolina.rigidbody.isKinematic);

		// The speed is cleared first so the trampoline's throw doesn't carry the goat off the
		// platform.
		telo.velocity = Vector3.zero;
		Presun("Koza", 30, 0, 20);
		Scena.Snimek();
		// On the moving platform the goat becomes its child and goes kinematic, so it rides along.
		// Leaving the platform undoes both.
		Assert.Equal("Plosina", telo.transform.parent.name);
		Assert.True(telo.isKinematic);
		Presun("Koza", 30, 0, 30);
		Scena.Snimek();
		Assert.Null(telo.transform.parent);
		Assert.False(telo.isKinematic);

		Presun("Koza", 35, 0, 20);
		Scena.Cekej(0.3f);
		Assert.True(Najdi<Animator>("Dvere").GetCurrentAnimatorStateInfo(0).IsName("Otevri"));

		// Walking into the wall frees its bricks and the wall itself from kinematic, so they fall
		// apart under physics.
		Presun("Koza", 40, 0, 19);
		Scena.Snimek();
		Assert.False(Najdi<Rigidbody>("Cihla1").isKinematic);
		Assert.False(Najdi<Rigidbody>("Zed").isKinematic);

		// Set on the track, the car plays its sound while it is checked after 1.1 s and has
		// stopped by 2.2 s.
		Presun("Trabant_000", -14, 0.75f, 12);
		Scena.Cekej(1.1f);
		Assert.True(Najdi<AudioSource>("Trabant_000").isPlaying);
		Scena.Cekej(1.1f);
		Assert.False(Najdi<AudioSource>("Trabant_000").isPlaying);

		// The flag is drawn but its cloth simulation is off in this setup.
		Assert.True(Najdi<MeshRenderer>("Vlajka").enabled);
		Assert.False(Najdi<InteractiveCloth>("Vlajka").enabled);

		// The catapult waits, throws the goat, and is ready again after as long again.
		var katapult = Najdi<Katapult>("Katapult");
		Presun("Koza", 20, 0, 19.5f);
		Scena.Snimek();
		Assert.False(katapult.boxTrigger.enabled);
		// The catapult turns its box trigger off at once and fires after about half a second. It
		// then throws the goat along x and turns its collider off. Both are back on 0.6 s later.
		Scena.Cekej(0.55f);
		Assert.True(Najdi<Animator>("Katapult").GetBool("Vystrel"));
		Assert.False(katapult.kolider.enabled);
		Assert.True(Koza().GetBool("SkokTrigger"));
		Assert.InRange(telo.velocity.x, 100, 240);
		Scena.Cekej(0.6f);
		Assert.True(katapult.boxTrigger.enabled && katapult.kolider.enabled);
	}

	[Fact]
	public void Achievmenty () {
		var engine = Level();
		var a = Najdi<Achievmenty_Zasobnik>("Engine");
		// A score of exactly 200 doesn't earn the points achievement; 201 does, so the limit is
		// strictly above 200.
		engine.skore = 200;
		Scena.Snimek();
		Assert.False(a.body);
		engine.skore = 201;
		engine.pocetZabitych = 51;
		Scena.Snimek();
		Assert.True(a.body);
		Assert.True(a.pocetZabitch);
		Assert.False(a.timeBonusy);
		// Two collected time bonuses are enough for that achievement.
		engine.pocetTimeBonusuSebranych = 2;
		Scena.Snimek();
		Assert.True(a.timeBonusy);

		// One frame at each of these four spots along z = -20 earns the four location achievements
		// checked below.
		foreach (var x in new[] { -20, -25, -35, -45 }) {
			Presun("Koza", x, 0, -20);
			Scena.Snimek();
		}
		Assert.True(a.cliffhanger && a.horskaDraha && a.ruskeKolo && a.tajnaLokace);
		Assert.False(a.horskaDrahaAuto || a.cliffhangerZombie);
		// Putting the zombie, the car and the ball in set places earns the achievements for a
		// zombie on the cliff, the car on the roller coaster and the ball in the goal.
		Presun("Zombik(Clone)", -20, 0, -20);
		Presun("Trabant_000", -30, 0.75f, -20);
		Presun("Mic", 5, 0.5f, 20);
		Scena.Snimek();
		Assert.True(a.cliffhangerZombie && a.horskaDrahaAuto && a.branka);
		// A zombie on the roller coaster counts by its armature's tag.
		Assert.False(a.horskaDrahaZombie);
		Presun("Zombik(Clone)", -30, 0, -20);
		Scena.Snimek();
		Assert.True(a.horskaDrahaZombie);
		// The slide counts a thing that leaves its exit after entering at the top.
		foreach (var (x, z) in new[] { (-50, -20), (-50, -30) })
			Mic(x, z);
		// Passing only the slide's lower points does not count. The full run from x = -40 does,
		// though the lower points were already visited.
		Assert.False(a.skluzavka);
		foreach (var (x, z) in new[] { (-40, -20), (-50, -20), (-50, -30) })
			Mic(x, z);
		Assert.True(a.skluzavka);
	}

	/// <summary>
	/// Moves "Mic" to height 1 at the given spot and steps one frame, so triggers along the slide
	/// see each position.
	/// </summary>
	static void Mic (float x, float z) {
		Presun("Mic", x, 1, z);
		Scena.Snimek();
	}

	[Theory]
	[InlineData(0.25f, 1, false, 30, "VybuchLQ")]
	[InlineData(0.5f, 2, false, 30, "VybuchLQ")]
	[InlineData(0.75f, 2, true, 30, "VybuchLQ")]
	[InlineData(1f, 2, true, 60, "VybuchHQ")]
	public void GrafikaPoKrocich (float grafika, int kvalita, bool efekty, int snimku, string vybuch) {
		// The graphics slider value chosen here sets the quality level, the camera's three image
		// effects, the frame-rate cap and which explosion prefab the engine uses. Effects start at
		// 0.75; 60 fps and the HQ blast come only at 1.
		PlayerPrefs.SetFloat("Grafika", grafika);
		var engine = Level();
		Assert.Equal(kvalita, QualitySettings.GetQualityLevel());
		Assert.Equal(efekty, Najdi<Bloom>("Kamera").enabled);
		Assert.Equal(efekty, Najdi<Vignetting>("Kamera").enabled);
		Assert.Equal(efekty, Najdi<ColorCorrectionEffect>("Kamera").enabled);
		Assert.Equal(snimku, Application.targetFrameRate);
		Assert.Equal(vybuch, engine.vybuchPrefab.name);
	}
}
