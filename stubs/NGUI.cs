// Plain stand-in for NGUI, the UI library the game's screens are made with: its widgets only hold
// the values the scripts set; nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class UIButton : MonoBehaviour {
	public Color defaultColor = Color.white;
	public Color hover = Color.white;
	public Sprite hoverSprite2D;
	public bool isEnabled = true;
}

public class UIToggle : MonoBehaviour {
	public bool startsActive;
	public bool value;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UIKeyNavigation : MonoBehaviour {
	public GameObject onUp, onDown, onLeft, onRight;
}

public static class UICamera {
	public static GameObject selectedObject;
}

public static class NGUITools {
	public static void SetActive (GameObject go, bool state) {
		go.SetActive(state);
	}
}
