/*
 * Loads the Menu scene as soon as this object starts; Update is empty.
 */
using UnityEngine;

public class NactiMenu : MonoBehaviour {
	
	void Start ()
	{
		Application.LoadLevel("Menu");
		print("Prechazim do menu");
	}
	
	void Update () {
	
	}
}
