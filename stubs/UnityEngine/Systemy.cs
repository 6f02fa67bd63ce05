// Plain stand-in for the Unity 4 engine: animation, sound, rendering, input, settings, the
// application and time. Nothing is drawn or heard; what the scripts set is kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, OSXEditor, IPhonePlayer, Android }
	public enum NetworkReachability { NotReachable }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { R, LeftControl, LeftAlt }

	public struct AnimatorStateInfo {
		string stav;
		internal AnimatorStateInfo (string stav) { this.stav = stav; }
		public bool IsName (string name) { return name == stav; }
	}

	/// <summary>Holds its parameters and layer weights; a trigger reads true as a bool once set.</summary>
	public class Animator : Behaviour {
		public float speed = 1;
		Dictionary<string, float> cisla = new Dictionary<string, float>();
		Dictionary<string, bool> prepinace = new Dictionary<string, bool>();
		Dictionary<int, float> vahy = new Dictionary<int, float>();
		string stav = "";

		public void SetFloat (string name, float value) { cisla[name] = value; }
		public float GetFloat (string name) { float v; cisla.TryGetValue(name, out v); return v; }
		public bool GetBool (string name) { bool v; prepinace.TryGetValue(name, out v); return v; }
		public void SetTrigger (string name) { prepinace[name] = true; }
		public void SetLayerWeight (int layerIndex, float weight) { vahy[layerIndex] = weight; }
		public float GetLayerWeight (int layerIndex) { float v; vahy.TryGetValue(layerIndex, out v); return v; }
		public void Play (string stateName) { stav = stateName; }
		/// <summary>The last state played.</summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo(stav); }

		internal string Popis () {
			return "speed " + speed + ", enabled " + enabled + ", state '" + stav + "'"
				+ string.Concat(cisla.Select(p => ", " + p.Key + " " + p.Value))
				+ string.Concat(prepinace.Select(p => ", " + p.Key + " " + p.Value))
				+ string.Concat(vahy.Select(p => ", layer " + p.Key + " weight " + p.Value));
		}
	}

	public class AudioClip : Object {
		public float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Playing from Play until Stop, or until the clip's length has passed unless it loops.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		bool hraje;
		float od;

		public bool isPlaying { get { return hraje && clip && (loop || Time.time - od < clip.length); } }
		public void Play () { hraje = true; od = Time.time; }
		public void Stop () { hraje = false; }
		public void PlayOneShot (AudioClip clip) { Debug.Log("Sound: " + (clip ? clip.name : "none")); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture {
		public Texture2D (int width, int height) { }
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Mesh : Object { }
	public class Sprite : Object { }

	public class Renderer : Component {
		public bool enabled = true;
		Material vlastni;
		/// <summary>This renderer's own material, made when first asked for, so copies of a prefab don't share it.</summary>
		public Material material { get { return vlastni ?? (vlastni = new Material()); } set { vlastni = value; } }
	}

	public class MeshRenderer : Renderer { }
	public class ClothRenderer : Renderer { }

	public class InteractiveCloth : Component {
		public bool enabled = true;
	}

	public class MeshFilter : Component {
		public Mesh mesh;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Camera : Behaviour {
		/// <summary>The active object tagged MainCamera that has a Camera.</summary>
		public static Camera main {
			get {
				var go = Scena.objekty.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>());
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>What the host holds: axes, buttons and keys for one frame, touches until they end.</summary>
	public static class Input {
		public static Dictionary<string, float> osy = new Dictionary<string, float>();
		public static HashSet<string> tlacitka = new HashSet<string>();
		public static HashSet<KeyCode> klavesy = new HashSet<KeyCode>();
		public static List<Touch> dotyky = new List<Touch>();
		public static List<string> joysticky = new List<string>();
		public static Vector3 acceleration;

		public static float GetAxis (string axisName) { float v; osy.TryGetValue(axisName, out v); return v; }
		public static bool GetButtonDown (string buttonName) { return tlacitka.Contains(buttonName); }
		public static bool GetKey (KeyCode key) { return klavesy.Contains(key); }
		public static Touch[] touches { get { return dotyky.ToArray(); } }
		public static int touchCount { get { return dotyky.Count; } }
		public static string[] GetJoystickNames () { return joysticky.ToArray(); }

		internal static void Uklid () {
			tlacitka.Clear();
			klavesy.Clear();
			dotyky.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
		}

		internal static void Vycisti () {
			Uklid();
			osy.Clear();
			dotyky.Clear();
			joysticky.Clear();
			acceleration = Vector3.zero;
		}
	}

	/// <summary>In memory for the run; a missing key, or one of another type, reads 0 or "".</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> hodnoty = new Dictionary<string, object>();

		public static void SetInt (string key, int value) { hodnoty[key] = value; }
		public static void SetFloat (string key, float value) { hodnoty[key] = value; }
		public static void SetString (string key, string value) { hodnoty[key] = value; }
		public static int GetInt (string key) { return Hodnota(key, 0); }
		public static float GetFloat (string key) { return Hodnota(key, 0f); }
		public static string GetString (string key) { return Hodnota(key, ""); }
		public static void DeleteKey (string key) { hodnoty.Remove(key); }
		public static void DeleteAll () { hodnoty.Clear(); }

		static T Hodnota<T> (string klic, T vychozi) {
			object v;
			return hodnoty.TryGetValue(klic, out v) && v is T ? (T)v : vychozi;
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		public static NetworkReachability internetReachability;

		/// <summary>Done at the start of the next frame; as in Unity, a later call replaces one not yet done.</summary>
		public static void LoadLevel (string name) { Scena.nacist = name; }
	}

	public static class QualitySettings {
		static int uroven;
		public static void SetQualityLevel (int index) { uroven = index; }
		public static int GetQualityLevel () { return uroven; }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public static class GUI {
		public static void DrawTexture (Rect position, Texture image) {
			Scena.kresby.Add(Scena.kreslici.name + ": " + (image ? image.name : "none") + " " + position);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogWarning (object message) { Console.WriteLine("Warning: " + message); }
	}
}
