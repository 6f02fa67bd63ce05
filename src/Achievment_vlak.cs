/*
 * Watches the jede flag on the Vozidlo-tagged vehicle, setting vlakZastaven when it first stops
 * and vlakRozjed once it moves again.
 */
using UnityEngine;

public class Achievment_vlak : MonoBehaviour {

    Vozidlo vozidlo;
    Achievmenty_Zasobnik achievmenty_zasobnik;
    bool zastaven;


    // Use this for initialization
    void Start () {
        achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
        vozidlo = GameObject.FindWithTag("Vozidlo").GetComponent<Vozidlo>();
    }
	
	// Update is called once per frame
	void Update () {
	
        if(!vozidlo.jede && !zastaven)
        {
            achievmenty_zasobnik.vlakZastaven = true;
            // zastaven is never reset, so the stop is recorded once, and vlakRozjed needs that
            // stop first.
            zastaven = true;
        }
        if(zastaven && vozidlo.jede)
        {
            achievmenty_zasobnik.vlakRozjed = true;
        }
    }
}
