/*
 * Sets ruskeKolo on the Engine-tagged Achievmenty_Zasobnik when a Player-tagged object enters this
 * trigger; this script never clears it.
 */
using UnityEngine;

public class Achievment_russianWheel : MonoBehaviour {
	

	Achievmenty_Zasobnik achievmenty_zasobnik;
	// Use this for initialization
	void Start () {
				
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();		
	}
    
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")			
			achievmenty_zasobnik.ruskeKolo = true;
		
		
	}
	
	
}
