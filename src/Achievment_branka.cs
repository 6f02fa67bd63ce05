/*
 * Keeps this trigger following the branka object each frame and sets branka on the Engine-tagged
 * Achievmenty_Zasobnik when an object named Mic or Mic_fotbalovy enters it.
 */
using UnityEngine;

public class Achievment_branka : MonoBehaviour {

    public GameObject branka;
    Transform brankaTR;
    Achievmenty_Zasobnik achievmenty_zasobnik;
    public Vector3 offsetPoziceBranky;
    Transform tr;

	// Use this for initialization
	void Start () {

        achievmenty_zasobnik = GameObject.FindWithTag("Engine").GetComponent<Achievmenty_Zasobnik>();
        tr = transform;
        brankaTR = branka.transform;

	}
	
	// Update is called once per frame
	void Update () {
        // Offsets x and y are added but z is subtracted, so offset (0, 1, 2) with branka at (5, 0,
        // 5) puts this trigger at (5, 1, 3).
        tr.position = new Vector3(brankaTR.position.x + offsetPoziceBranky.x , brankaTR.position.y + offsetPoziceBranky.y, brankaTR.position.z - offsetPoziceBranky.z);
        tr.rotation = Quaternion.Euler(brankaTR.rotation.eulerAngles.x + 90, brankaTR.rotation.eulerAngles.y, brankaTR.rotation.eulerAngles.z);
    }

    void OnTriggerEnter(Collider other)
    {

		if(other.gameObject.name == "Mic" || other.gameObject.name == "Mic_fotbalovy")			
            achievmenty_zasobnik.branka = true;
    }

}
