/*
 * Keeps this body kinematic until the Player collides with it. Then it makes this body and every
 * rigidbody in ostatniObjekty non-kinematic, so they all move under physics.
 */
using UnityEngine;

public class RozpadSlozenehoObjektu : MonoBehaviour {
	
	private Rigidbody rb;
	public Rigidbody[] ostatniObjekty;
	
	void Awake ()
	{
		rb = rigidbody;
		
		rb.isKinematic = true;
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "Player")
		{
			// isKinematic doubles as the not-yet-released flag, so later hits do nothing.
			if (rb.isKinematic)
			{
				foreach (Rigidbody childRB in ostatniObjekty)
				{
					childRB.isKinematic = false;
				}
				
				rb.isKinematic = false;
			}
		}
	}
}
