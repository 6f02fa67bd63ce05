/*
 * Sets flags on the Engine-tagged Achievmenty_Zasobnik when something enters this trigger:
 * cliffhanger for a Player-tagged object, cliffhangerZombie for one tagged Zombie Prefab.
 */
using UnityEngine;

public class Achievment_cliffhanger : MonoBehaviour {

	Achievmenty_Zasobnik achievmenty_zasobnik;
	// Use this for initialization
	void Start () {
		
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.tag == "Player")			
			achievmenty_zasobnik.cliffhanger = true;
		if(other.gameObject.tag == "Zombie Prefab")			
			achievmenty_zasobnik.cliffhangerZombie = true;
		
	}
}
