using UnityEngine;

/// <summary>
/// Drzi priznaky achievmentu, ktere nastavuji skripty Achievment_ v levelu. Je na objektu Engine.
/// </summary>
public class Achievmenty_Zasobnik : MonoBehaviour {

	public bool
		body,
		branka,
		cliffhanger,
		cliffhangerZombie,
		pocetZabitch,
		horskaDraha,
		horskaDrahaAuto,
		horskaDrahaZombie,
		ruskeKolo,
		skluzavka,
		tajnaLokace,
		timeBonusy,
		vlakZastaven,
		vlakRozjed;
}
