/*
 * Works with the Achievment_skluzavka_IN on inGameobject, which records the name of an entering
 * item; when an item with that same name leaves this trigger, skluzavka is set.
 */
using UnityEngine;

public class Achievment_skluzavka_OUT : MonoBehaviour {

	Achievmenty_Zasobnik achievmenty_zasobnik;
    public GameObject inGameobject;
    Achievment_skluzavka_IN skluzavkaIN;

    // Use this for initialization
    void Start () {

		achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
        skluzavkaIN = inGameobject.GetComponent<Achievment_skluzavka_IN>();
    }
	
	void OnTriggerExit(Collider other)
    {
		if(other.gameObject.tag == "Veci" || other.gameObject.tag == "VeciVybusne" || other.gameObject.tag == "Zombie Armature")
		{
			if(!other.GetComponent<VeciObecne>().naJazyku && skluzavkaIN.jmenoObjektu == other.name)
			{
				// Clearing the name means an object must pass the entry trigger again before it
				// counts again.
				skluzavkaIN.jmenoObjektu = "";
				achievmenty_zasobnik.skluzavka = true;
			}
        }
    }
}
