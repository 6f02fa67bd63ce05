/*
 * Lickable item that plays a delayed animation each time naJazyku turns true, when
 * prehrejAnimaciPriLiznuti is set. It uses the trigger name first and otherwise the state name. On
 * Awake it retags its object VecLiznutelna.
 */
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
	/// Holds last frame's naJazyku, so that the start of a lick is seen as a change from false to
	/// true.
	/// </summary>
	private bool animaceSpustena;
	
	void Awake ()
	{
		gameObject.tag = "VecLiznutelna";
	}
	
	void Update ()
	{
		// The delayed animation starts once for each lick, in the frame naJazyku becomes true.
		if (prehrejAnimaciPriLiznuti && naJazyku && !animaceSpustena)
		{
			StartCoroutine(SpustAnimaciCekej());
		}
		animaceSpustena = naJazyku;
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
