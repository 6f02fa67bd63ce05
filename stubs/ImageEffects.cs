// Plain stand-ins for Unity's image effects on the camera: nothing is drawn, so only whether each
// one is enabled matters.
using UnityEngine;

public class ColorCorrectionEffect : MonoBehaviour { }
public class Vignetting : MonoBehaviour { }
public class Bloom : MonoBehaviour { }
public class BlurEffect : MonoBehaviour { }
