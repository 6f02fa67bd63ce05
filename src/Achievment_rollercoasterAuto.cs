using UnityEngine;

public class Achievment_rollercoasterAuto : MonoBehaviour {


	Achievmenty_Zasobnik achievmenty_zasobnik;
	// Use this for initialization
	void Start () {
				
		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();		
	}
    
	void OnTriggerEnter(Collider other)
	{
		// Cars count only under these four exact names. Zombies are matched by tag below instead.
		if(other.gameObject.name == "Trabant_000" || other.gameObject.name == "auto_1" || other.gameObject.name == "auto_2" || other.gameObject.name == "auto_3")			
			achievmenty_zasobnik.horskaDrahaAuto = true;
		if (other.tag == "Zombie Armature") //nemuze resit pres jmeno, protoze nezna nahodne generovane cislo nasledujici za nazvem
			achievmenty_zasobnik.horskaDrahaZombie = true;
		
	}
	
	
}
