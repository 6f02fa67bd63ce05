using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class VecLiznutelna : VeciObecne {
	
	public bool prehrejAnimaciPriLiznuti;
	public Animator jmenoAnimatoru;
	public float jakDlouhoCeka;
	public string jmenoTriggeru;
	public string jmenoAnimace;
	
	/// <summary>
	/// The tag identifies lickable objects to other scripts.
	/// </summary>
	void Awake ()
	{
		gameObject.tag = "VecLiznutelna";
	}
	
	void Update ()
	{
		// While naJazyku stays true, a new delayed coroutine starts every frame.
		if (prehrejAnimaciPriLiznuti && naJazyku)
		{
			StartCoroutine(SpustAnimaciCekej());
		}
	}
	
	IEnumerator SpustAnimaciCekej ()
	{
		yield return new WaitForSeconds(jakDlouhoCeka);
		
		if (jmenoTriggeru.Length > 0)
		{
			jmenoAnimatoru.SetTrigger(jmenoTriggeru);
		}
		else if (jmenoAnimace.Length > 0)
		{
			jmenoAnimatoru.Play(jmenoAnimace);
		}
	}
}
