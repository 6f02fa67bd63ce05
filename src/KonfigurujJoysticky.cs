/*
 * Detects connected controllers once per run, guarded by the static init flag. On every Awake it
 * briefly activates the listed panels so that FindObjectsOfType can reach their UI components. It
 * then sets key navigation and button hover by whether any controller was found, and deactivates
 * the panels again.
 */
using UnityEngine;

public class KonfigurujJoysticky : MonoBehaviour {
	public GameObject[] zapniPanely;
	public static bool init = false;
	public static bool gamepad = false;
	public static bool shield = false;
	
	void Awake () {
		if (!init) {
			init = true;
			NalezeniJoysticku();
		}
		AktivacePanelu(true);
		NastaveniKomponent();
		AktivacePanelu(false);
	}
	
	private void NalezeniJoysticku () {
		string[] joystick = Input.GetJoystickNames();
		// Any name other than the special one counts as a generic gamepad, and an empty name list
		// leaves both flags false.
		foreach (var j in joystick) {
			if (j.Contains ("NVIDIA Corporation NVIDIA Controller v01.")) {
				shield = true;
				print ("nVidia Shield nalezen");
			} else {
				gamepad = true;
				print ("Obecny joystick nalezen");
			}
		}
	}
	
	private void AktivacePanelu (bool stav) {
		if (zapniPanely.Length > 0) {
			foreach (var p in zapniPanely) {
				NGUITools.SetActive(p, stav);
			}
		}
	}
	
	private void NastaveniKomponent () {
		UIKeyNavigation[] keyNav = (UIKeyNavigation[]) FindObjectsOfType(typeof(UIKeyNavigation));
		foreach (var kn in keyNav) {
			if (shield || gamepad) {
				kn.enabled = true;
			} else {
				kn.enabled = false;
			}
		}
		UIButton[] buttony = (UIButton[]) FindObjectsOfType(typeof(UIButton));
		foreach (var button in buttony) {
			if (!shield && !gamepad) {
				button.hoverSprite2D = null;
				button.hover = Color.white;
			}
		}
	}
}
