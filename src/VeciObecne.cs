/*
 * Shared base for items. Inicializace caches the engine, the Player and its components, and this
 * rigidbody, and it must run before the other methods, which use those fields. TestujPohyb marks
 * the item active while it moves and inactive after 2 s at rest. NastavIsKinematic then freezes
 * resting items unless VypniIsKinematic has turned that off. Collisions play a landing sound for
 * unscored items once the game has run 2 s.
 */
using UnityEngine;

public class VeciObecne : MonoBehaviour {
	
	public bool zapocitano;
	public bool kozaSeDotkla;
	public bool muzuIsKinematic = true;
	public bool naJazyku;
	
	public AudioClip audioKolize; //zvuk kdyz sem vec hodena na zem
	
	protected Engine engine;
	protected AudioSource engineAU;
	
	protected GameObject koza;
	protected Animator kozaAnimator;
	protected Transform kozaTR;
	protected AudioSource kozaAU;
	protected Ovladani ovladani;
	
	protected Transform tr;
	protected Rigidbody vecObecnaRB;
	
	protected VeciObecne veciObecne;
	
	protected void Inicializace ()
	{
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		engineAU = GameObject.FindWithTag("Engine").GetComponent<AudioSource>();
		
		koza = GameObject.FindGameObjectWithTag("Player");
		kozaAnimator = koza.GetComponent<Animator>();
		kozaTR = koza.GetComponent<Transform>();
		kozaAU = koza.GetComponent<AudioSource>();
		ovladani = koza.GetComponent<Ovladani>();
		
		vecObecnaRB = GetComponent<Rigidbody>();
		
		veciObecne = GetComponent<VeciObecne>();
		
		tr = transform;
		// Seeds the previous position, so the first TestujPohyb sees no movement.
		predchoziPozice = tr.position;
	}
	
	protected virtual void OnCollisionEnter (Collision other)
	{
		if (!zapocitano) //neni zapocitano - je na zemi
		{
			if (audioKolize != null) //de prehrat zvuk kolize
			{
				if (Time.time > 2) //pockam, az se hra rozbehne
				{
					audio.PlayOneShot(audioKolize);
				}
			}
		}
	}
	
	private float pocitadloBezPohybu;
	private Vector3 predchoziPozice = Vector3.zero;
	
	public void VypniIsKinematic ()
	{
		muzuIsKinematic = false;
		vecObecnaRB.isKinematic = false;
	}
	
	protected void TestujPohyb () //zjistuji, jestli kostka nekde nedopadla..
	{
		// Any change in position resets the still timer. At 60 fps it takes 121 still frames to
		// pass 2 s.
		if (tr.position != predchoziPozice)
		{
			kozaSeDotkla = true;
			pocitadloBezPohybu = 0;
		}
		else
		{
			pocitadloBezPohybu += Time.deltaTime;
			if (pocitadloBezPohybu > 2.0f)
			{
				// kozaSeDotkla starts false, so with muzuIsKinematic true the first
				// NastavIsKinematic call freezes an item that has not moved.
				kozaSeDotkla = false;
			}
		}
		
		predchoziPozice = tr.position;
	}
	
	protected void NastavIsKinematic () //pokud muzu a neni zrovna v hre, nastav kinematik
	{
		// This only ever switches kinematic on; VypniIsKinematic is the method here that switches
		// it off.
		if (muzuIsKinematic && kozaSeDotkla == false)
		{
			vecObecnaRB.isKinematic = true;
		}
	}
}
