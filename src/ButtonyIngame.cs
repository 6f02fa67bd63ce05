using UnityEngine;

/// <summary>
/// Tlacitka ve hre, na objektu Engine.
/// </summary>
public class ButtonyIngame : MonoBehaviour {

	private Engine engine;

	void Awake () {
		engine = GetComponent<Engine>();
	}

	//Pauzne hru stejne jako uvodni panely Enginu
	public void PauzniHru () {
		NGUITools.SetActive(engine.pauzaPanel, true);
		UICamera.selectedObject = engine.activeButtonPauzaPanel;
		Time.timeScale = 0;
		Camera.main.GetComponent<BlurEffect>().enabled = true;
	}
}
