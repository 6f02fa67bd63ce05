/*
 * Launches the tagged player. On entering the box trigger it waits jakDlouhoCeka seconds, plays
 * the configured animation, then pushes the player with a fixed force and jump trigger while the
 * mesh collider is off, and turns both colliders back on after the same delay again.
 */
using UnityEngine;
using System.Collections;

public class Katapult : MonoBehaviour {

	public MeshCollider kolider;
	public BoxCollider boxTrigger;
	
	public Animator jmenoAnimatoru;
	public string jmenoTriggeru, jmenoAnimace;
	public float jakDlouhoCeka;
	
	private GameObject koza;
	private Rigidbody kozaRB;
	private Animator kozaAnimator;
	
	// Use this for initialization
	void Start () {
		koza = GameObject.FindGameObjectWithTag ("Player");
		kozaRB = koza.GetComponent<Rigidbody>();
		kozaAnimator = koza.GetComponent<Animator> ();
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			StartCoroutine (SpustAnimaciCekej());
			// The trigger stays off until the coroutine ends, so repeated contacts can't start
			// overlapping launches.
			boxTrigger.enabled = false;
		}
	}
	private IEnumerator SpustAnimaciCekej () {
		yield return new WaitForSeconds (jakDlouhoCeka);
		// A non-empty trigger name wins over the state name.
		if (jmenoTriggeru.Length > 0) {
			jmenoAnimatoru.SetTrigger(jmenoTriggeru);
		} else if (jmenoAnimace.Length > 0) {
			jmenoAnimatoru.Play (jmenoAnimace);
		} else {
			print ("Zadna animace neni nastavena");
		}
		kolider.enabled = false;
		kozaRB.AddForce(12000f, 4000f, 4000f);
		kozaAnimator.SetTrigger("SkokTrigger");
		yield return new WaitForSeconds (jakDlouhoCeka);
		kolider.enabled = true;
		boxTrigger.enabled = true;
	}
}
