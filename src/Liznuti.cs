/*
 * Tongue grab for the player. Ovladani sets lizniSi, and the next Update either releases a held
 * object or, when nothing is held, checks a sphere of radius 0.6 and attaches the first object
 * with one of four tags to the spring joint. While an object is held, the tongue transform follows
 * it each frame. The held object's VeciObecne flag, Ovladani.maLiznuto and the lick button colour
 * are kept in step with the hold.
 */
using UnityEngine;

public class Liznuti : MonoBehaviour {

	public bool lizniSi, jazykPraskne;
	private GameObject koza;
	private Rigidbody kozaRB;
	private Animator kozaAnimator;
	private Transform kozaTR;
	private Ovladani ovladani;
	private Transform tr, jazykTR;
	private GameObject pripojenyObjekt;
	private SpringJoint spring;
	private Engine engine;
	
	void Start () {
		tr = transform;
		spring = gameObject.GetComponent<SpringJoint>();
		koza = GameObject.FindGameObjectWithTag("Player");
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		ovladani = koza.GetComponent<Ovladani>();
		jazykTR = ovladani.jazyk.transform;
		tr.position = ovladani.jazyk.transform.position;
		GetComponent<SpringJoint>().connectedAnchor = ovladani.jazyk.transform.position;
		GetComponent<SpringJoint>().connectedBody = koza.rigidbody;
		GetComponent<FixedJoint>().connectedBody = koza.rigidbody;
		kozaRB = koza.GetComponent<Rigidbody>();
		kozaAnimator = koza.GetComponent<Animator>();
		kozaTR = koza.transform;
	}
	
	void Update () {
		// Release runs first and clears lizniSi, so pressing lick while holding only drops the
		// object; jazykPraskne releases without starting a new lick.
		if ((jazykPraskne || lizniSi) && pripojenyObjekt != null) {
			lizniSi = false;
			jazykPraskne = false;
			if (pripojenyObjekt.tag == "VecLiznutelna") {
				// Zeroes the goat's pitch and roll, keeping only its yaw, when the released object
				// is tagged VecLiznutelna.
				kozaTR.eulerAngles = new Vector3(0, kozaTR.eulerAngles.y, 0);
			}
			pripojenyObjekt.GetComponent<VeciObecne>().naJazyku = false;
			pripojenyObjekt = null;
			spring.connectedBody = kozaRB;
			ovladani.maLiznuto = false;
			engine.buttonLiznuti.defaultColor = Color.white;
			kozaAnimator.SetLayerWeight(1, 0f);
			print("Poustim objekt z jazyku");
		}
		
		if (pripojenyObjekt != null) {
			jazykTR.position = pripojenyObjekt.transform.position;
		}
		
		if (lizniSi) {
			lizniSi = false;
			kozaAnimator.SetLayerWeight(1, 1f);
			kozaAnimator.SetTrigger("LiznutiTrigger");
			Collider[] col = Physics.OverlapSphere(tr.position, 0.6f);
			for (var i = 0; i < col.Length; i++) {
				if (col[i].tag == "Veci" || col[i].tag == "VeciVybusne" || col[i].tag == "Zombie Armature" || col[i].tag == "VecLiznutelna") {
					ovladani.maLiznuto = true;
					spring.connectedBody = col[i].rigidbody;
					pripojenyObjekt = col[i].gameObject;
					pripojenyObjekt.GetComponent<VeciObecne>().naJazyku = true;
					engine.buttonLiznuti.defaultColor = Color.red;
					print("Liznul jsem objekt");
					break;
				}
			}
		}
	}
}
