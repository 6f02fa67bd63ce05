using UnityEngine;

public class Achievment_timeBonusy : MonoBehaviour {

	Engine engine;
	Achievmenty_Zasobnik achievmenty_zasobnik;

	// Use this for initialization
	void Start () {
		
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Unlocks when the collected count equals the total, and immediately if both are zero.
		if(engine.pocetTimeBonusu == engine.pocetTimeBonusuSebranych)
		achievmenty_zasobnik.timeBonusy = true;
		
	}
	
}
