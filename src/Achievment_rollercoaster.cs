/*
 * Sets horskaDraha on the Engine-tagged Achievmenty_Zasobnik when a Player-tagged object enters
 * this trigger; other objects are ignored.
 */
using UnityEngine;

public class Achievment_rollercoaster : MonoBehaviour {
	

	Achievmenty_Zasobnik achievmenty_zasobnik;
	// Use this for initialization
	void Start () {
				
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.tag == "Player")			
			achievmenty_zasobnik.horskaDraha = true;
		
		
	}
}
