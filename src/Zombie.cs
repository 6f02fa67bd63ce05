using UnityEngine;

/// <summary>
/// Zombik vytvoreny Enginem na Respawn pointu. Vybuch ho zabije jen jednou a prida se do poctu zabitych.
/// </summary>
public class Zombie : MonoBehaviour {

	public bool
		zombieSimulant,
		zastavHo,
		muzeObzivnout = true,
		zombiePari,
		zabijVybuchem;

	private bool mrtvy;
	private Engine engine;
	private Animator animator;

	void Start () {
		engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
		animator = GetComponent<Animator>();
	}

	void Update () {
		if(zabijVybuchem && !mrtvy){
			mrtvy = true;
			engine.pocetZabitych++;
			animator.enabled = false;
		}

		//Zastaveny zombik stoji na miste
		if(zastavHo){
			animator.speed = 0;
		}
	}
}
