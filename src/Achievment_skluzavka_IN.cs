using UnityEngine;

public class Achievment_skluzavka_IN : MonoBehaviour {

	public string jmenoObjektu;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
       
        // Objects with these tags need a VeciObecne component.
        if (other.gameObject.tag == "Veci" || other.gameObject.tag == "VeciVybusne" || other.gameObject.tag == "Zombie Armature")
        {
            // Only the latest entry is kept, and the exit trigger matches it by name.
            if (!other.GetComponent<VeciObecne>().naJazyku)
                jmenoObjektu = other.name;
        }
        
    }
}
