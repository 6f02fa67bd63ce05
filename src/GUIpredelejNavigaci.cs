/*
 * Swaps this object's UIKeyNavigation neighbours for the four assigned objects once, at start.
 */
using UnityEngine;

public class GUIpredelejNavigaci : MonoBehaviour {
	
	
	public bool zmenKdyzMamGamepad;
	
	public GameObject onLeft, onRight, onUp, onDown;
	
	void Start () {
		
		UIKeyNavigation nav = GetComponent<UIKeyNavigation>();
		
		// Needs both the flag and a gamepad or shield; otherwise the existing targets stay.
		if(zmenKdyzMamGamepad)		
		if((KonfigurujJoysticky.gamepad || KonfigurujJoysticky.shield)){
			
			nav.onUp = onUp;
			nav.onDown = onDown;
			nav.onLeft = onLeft;
			nav.onRight = onRight;

			
		}
		
		
	}
	
	
	
}
