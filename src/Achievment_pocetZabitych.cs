using UnityEngine;

public class Achievment_pocetZabitych : MonoBehaviour {

	Engine engine;
	Achievmenty_Zasobnik achievmenty_zasobnik;

	// Use this for initialization
	void Start () {
		
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Needs more than 50 kills, so exactly 50 is not enough. It is checked every frame.
		if(engine.pocetZabitych > 50)
			achievmenty_zasobnik.pocetZabitch = true;
		
	}
	
}
