/*
 * Carries the Player-tagged object along while it touches this object, by making the player's
 * transform a child of this one on enter and detaching it on exit. The trigger and collision flags
 * choose which physics events count. zapniIsKinematic also freezes the player's rigidbody while it
 * is attached.
 */
using UnityEngine;

public class ParentniObjekt : MonoBehaviour {
	
	private Transform tr;
	private Transform parentnutyObjektTR;
	private Rigidbody parentnutyObjektRB;
	
	public bool zapniIsKinematic;
	
	public bool trigger;
	public bool collision;
	
	private float puvodniHmotnost;
	
	void Awake ()
	{
		tr = transform;
		
		// The player is found once in Awake, so a Player-tagged object must exist when this
		// component wakes.
		parentnutyObjektTR = GameObject.FindWithTag("Player").transform;
		parentnutyObjektRB = parentnutyObjektTR.GetComponent<Rigidbody>();
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (trigger)
		{
			if (other.tag == "Player")
			{
				parentnutyObjektTR.parent = tr;
				
				if (zapniIsKinematic)
				{
					parentnutyObjektRB.isKinematic = true;
				}
			}
		}
	}
	
	void OnTriggerExit (Collider other)
	{
		if (trigger)
		{
			if (other.tag == "Player")
			{
				parentnutyObjektTR.parent = null;
				
				if (zapniIsKinematic)
				{
					parentnutyObjektRB.isKinematic = false;
					
					// Keeps only the yaw, so x and z rotation become 0 and the player is upright
					// again after leaving.
					parentnutyObjektTR.eulerAngles = new Vector3(0 , parentnutyObjektTR.eulerAngles.y, 0);
				}
			}
		}
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (collision)
		{
			if (other.gameObject.tag == "Player")
			{
				parentnutyObjektTR.parent = tr;
				
				if (zapniIsKinematic)
				{
					parentnutyObjektRB.isKinematic = true;
				}
			}
		}
	}
	
	void OnCollisionExit (Collision other)
	{
		if (collision)
		{
			if (other.gameObject.tag == "Player")
			{
				parentnutyObjektTR.parent = null;
				
				if (zapniIsKinematic)
				{
					parentnutyObjektRB.isKinematic = false;
					
					parentnutyObjektTR.eulerAngles = new Vector3(0 , parentnutyObjektTR.eulerAngles.y, 0);
				}
			}
		}
	}
}
