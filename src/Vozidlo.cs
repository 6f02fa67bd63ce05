using UnityEngine;

/// <summary>
/// Vozidlo jede po sve animaci. Vybuch ho zastavi, trknuti ho znovu rozjede.
/// </summary>
public class Vozidlo : MonoBehaviour {

	public bool jede = true;

	private Animator animator;

	void Start () {
		animator = GetComponent<Animator>();
	}

	void Update () {
		animator.speed = jede ? 1 : 0;
	}

	public void RozjedZnovuVozidlo () {
		jede = true;
	}
}
