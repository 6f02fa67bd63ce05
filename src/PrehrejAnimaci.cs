/*
 * Plays an animation on the chosen Animator after jakDlouhoCeka seconds. It can start at Start, on
 * a Player trigger entry or on a Player collision, as the flags select. Each event starts its own
 * coroutine, so repeated entries queue repeated plays.
 */
using UnityEngine;
using System.Collections;

public class PrehrejAnimaci : MonoBehaviour {

	public Animator jmenoAnimatoru;
	
	public bool spustPriStartu;
	
	public bool collision;
	public bool trigger = true;
	
	public float jakDlouhoCeka;
	
	public string jmenoTriggeru;
	public string jmenoAnimace;
	
	void Start ()
	{
		if (spustPriStartu)
		{
			StartCoroutine(SpustAnimaciCekej());
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (trigger)
		{
			if (other.gameObject.tag == "Player")
			{
				StartCoroutine(SpustAnimaciCekej());
			}
		}
	}
	
	void OnCollisionEnter (Collision other)
	{
		if (collision)
		{
			if (other.gameObject.tag == "Player")
			{
				StartCoroutine(SpustAnimaciCekej());
			}
		}
	}
	
	IEnumerator SpustAnimaciCekej ()
	{
		yield return new WaitForSeconds(jakDlouhoCeka);
		
		// A set trigger name takes precedence over a state name; with neither set, only a message
		// is printed.
		if (jmenoTriggeru.Length > 0) //spustit triggerem
		{
			jmenoAnimatoru.SetTrigger(jmenoTriggeru);
			
			print("Animuju triggerem");
		}
		else if (jmenoAnimace.Length > 0) //spustit primo
		{
			jmenoAnimatoru.Play(jmenoAnimace);
			
			print("Animuju primo volanou animaci");
		}
		else //nic nenastavene..
		{
			print("Zadna animace neni nastavena");
		}
	}
}
