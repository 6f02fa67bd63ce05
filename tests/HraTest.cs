using System;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts afresh and loads the scenes through the host's own builders, so the game's code
/// runs as the program joins it. A script exception fails the test.
/// </summary>
public abstract class HraTest : IDisposable {

	protected HraTest () {
		Scena.chyby.Clear();
		Znovu();
	}

	public void Dispose () {
		Assert.Empty(Scena.chyby);
	}

	/// <summary>A new install: no objects, prefs, input or time, and the game's static flags as at launch.</summary>
	protected static void Znovu () {
		// A script exception in an earlier part of the test fails it too.
		Assert.Empty(Scena.chyby);
		Sceny.Registruj();
		Scena.Vycisti();
		KonfigurujJoysticky.init = KonfigurujJoysticky.gamepad = KonfigurujJoysticky.shield = false;
		Menu.initOgury = Menu.inAppyAppleNacteny = false;
		UICamera.selectedObject = null;
	}

	protected static void Nahraj (string scena, float sekundy = 0.5f) {
		Application.LoadLevel(scena);
		Scena.Cekej(sekundy);
	}

	/// <summary>Level1 reached from the menu, with the first-run steps and the controls offer seen and time in
	/// the bank, 2.5 s in, when things have settled.</summary>
	protected static Engine Level (float cas = 60) {
		foreach (var klic in new[] { "PrvniSpusteni_1", "PrvniSpusteni_2", "PrvniSpusteni_3", "nabidkaOvladaniZobrazena" })
			PlayerPrefs.SetInt(klic, 1);
		Nahraj("Init");
		EncryptedPlayerPrefs.SetFloat("Cas", cas);
		Nahraj("Level1", 2.5f);
		return Najdi<Engine>("Engine");
	}

	protected static T Najdi<T> (string jmeno) where T : Component {
		return Scena.Najdi(jmeno).GetComponent<T>();
	}

	protected static bool Aktivni (string jmeno) {
		return Scena.Najdi(jmeno).activeInHierarchy;
	}

	protected static string Text (string jmeno) {
		return Najdi<UILabel>(jmeno).text;
	}

	protected static void Presun (string jmeno, float x, float y, float z) {
		Scena.Najdi(jmeno).transform.position = new Vector3(x, y, z);
	}

	/// <summary>A button pressed for one frame.</summary>
	protected static void Stiskni (string tlacitko) {
		Input.tlacitka.Add(tlacitko);
		Scena.Snimek();
	}

	protected static Animator Koza () {
		return Najdi<Animator>("Koza");
	}
}
