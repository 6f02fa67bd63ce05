using UnityEngine;

public class Achievment_body : MonoBehaviour {

	Engine engine;
	Achievmenty_Zasobnik achievmenty_zasobnik;

	// Use this for initialization
	void Start () {

		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();

	}

	// Update is called once per frame
	void Update () {

		// Needs strictly more than 200, so a score of exactly 200 does not unlock it.
		if(engine.skore > 200)
			achievmenty_zasobnik.body = true;

	}

}
