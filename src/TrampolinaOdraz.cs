/*
 * Launches the Player upward with a hurt sound and jump animation when it enters this trigger.
 * This happens only while the object's up axis is tilted about 90 degrees from world up. Both
 * colliders and the rigidbody are switched off for half a second, and DejVseZpet then restores
 * them.
 */
using UnityEngine;

public class TrampolinaOdraz : MonoBehaviour {
	
	private Animator kozaAnimator;
	private GameObject koza;
	private AudioSource kozaAU;
	private Rigidbody kozaRB;
	private Ovladani ovladani;
	
	public BoxCollider colliderProKolizi;
	public BoxCollider colliderProTrigger;
	
	private Transform tr;
	
	void Start ()
	{
		tr = transform;
		
		koza = GameObject.FindGameObjectWithTag("Player");
		kozaRB = koza.GetComponent<Rigidbody>();
		kozaAU = koza.GetComponent<AudioSource>();
		kozaAnimator = koza.GetComponent<Animator>();
		ovladani = koza.GetComponent<Ovladani>();
	}
	
	void OnTriggerEnter (Collider other)
	{
		// Only angles strictly between 85 and 95 bounce the player; an object at 0 degrees or
		// 90+10 degrees does nothing.
		float uhel = Vector3.Angle(tr.up, Vector3.up);
		if (uhel < 95 && uhel > 85)
		{
			if (other.tag == "Player")
			{
				kozaAU.PlayOneShot(ovladani.AudioUblizeni[Random.Range(0, ovladani.AudioUblizeni.Length)]);
				
				kozaRB.AddForce(Vector3.up * 4000.0f);
				
				kozaAnimator.SetTrigger("SkokTrigger");
				
				// With the colliders off during the half second, the trigger cannot fire again, so
				// one entry gives one launch.
				Invoke("DejVseZpet", 0.5f);
				colliderProKolizi.enabled = false;
				colliderProTrigger.enabled = false;
				rigidbody.isKinematic = true;
			}
		}
	}
	
	void DejVseZpet ()
	{
		colliderProTrigger.enabled = true;
		colliderProKolizi.enabled = true;
		rigidbody.isKinematic = false;
	}
}
