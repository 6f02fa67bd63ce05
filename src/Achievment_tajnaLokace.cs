using UnityEngine;

public class Achievment_tajnaLokace : MonoBehaviour {

    Achievmenty_Zasobnik achievmenty_zasobnik;

    // Use this for initialization
    void Start () {

        achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        // Only the Player tag unlocks the secret location, and other colliders entering are
        // ignored.
        if (other.gameObject.tag == "Player")
        {
            achievmenty_zasobnik.tajnaLokace = true;
        }
    }
}
