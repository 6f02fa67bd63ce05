// Plain stand-in for Everyplay, the gameplay video recorder: it keeps whether it records and logs.
using UnityEngine;

public static class Everyplay {
	static bool nahrava;

	public static bool IsSupported () { return true; }
	public static void SetLowMemoryDevice (bool state) { Debug.Log("Everyplay: low memory device " + state); }
	public static void StartRecording () { nahrava = true; Debug.Log("Everyplay: recording " + nahrava); }
	public static void StopRecording () { nahrava = false; Debug.Log("Everyplay: recording " + nahrava); }
	public static void SetMetadata (string key, object val) { Debug.Log("Everyplay: " + key + " = " + val); }
}
