/*
 * A sphere trigger, enabled two seconds after Awake, that calls VypniIsKinematic on Veci or
 * VeciVybusne objects entering it and sets their muzuIsKinematic flag when they leave.
 */
using UnityEngine;

public class VeciPrepinac : MonoBehaviour {
	public SphereCollider kolider;
	
	void Awake () {
		kolider.enabled = false;
		Invoke("ZapniKolider", 2);
	}
	
	private void ZapniKolider () {
		kolider.enabled = true;
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Veci" ||  other.tag == "VeciVybusne") {
			other.GetComponent<VeciObecne>().VypniIsKinematic();
		}
	}
	
	void OnTriggerExit (Collider other) {
		if (other.tag == "Veci" || other.tag == "VeciVybusne") {
			other.GetComponent<VeciObecne>().muzuIsKinematic = true;
		}
	}
}
