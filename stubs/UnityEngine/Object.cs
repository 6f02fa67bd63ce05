// Plain stand-in for the Unity 4 engine (namespace UnityEngine): objects, game objects, components,
// scripts and transforms. Nothing is drawn; the host drives the frames through Scena.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static int pocitadlo;
		internal int id = ++pocitadlo;
		internal bool zniceno;
		string jmeno;

		public virtual string name { get { return jmeno; } set { jmeno = value; } }

		// A destroyed object equals null and is false, as in Unity.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.zniceno; }
		public static bool operator == (Object a, Object b) {
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return id; }
		/// <summary>
		/// Only the name here, while Unity adds the type in brackets.
		/// </summary>
		public override string ToString () { return name; }

		/// <summary>
		/// Copies the object with its children and their components into the scene, active, and
		/// wakes it at once. References inside the copied hierarchy point at the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject zdroj = original as GameObject ?? ((Component)original).gameObject;
			var mapa = new Dictionary<Object, Object>();
			GameObject kopie = Kopiruj(zdroj, null, mapa);
			kopie.name = zdroj.name + "(Clone)";
			foreach (var par in mapa)
				if (par.Key is Component && !(par.Key is Transform))
					PrevezmiPole(par.Key, par.Value, mapa);
			kopie.transform.position = position;
			kopie.transform.rotation = rotation;
			// The copy is always made active here, while Unity keeps the original's active state.
			kopie.aktivni = true;
			kopie.Probud();
			return mapa[original];
		}

		static GameObject Kopiruj (GameObject z, Transform rodic, Dictionary<Object, Object> mapa) {
			var k = new GameObject(z.name);
			k.tag = z.tag;
			k.aktivni = z.aktivni;
			k.transform.Pripoj(rodic, z.transform.localPosition, z.transform.localRotation);
			mapa[z] = k;
			mapa[z.transform] = k.transform;
			foreach (var c in z.komponenty)
				if (!(c is Transform))
					mapa[c] = k.Pridej((Component)Activator.CreateInstance(c.GetType()));
			foreach (var d in z.transform.deti)
				Kopiruj(d.gameObject, k.transform, mapa);
			return k;
		}

		static void PrevezmiPole (Object z, Object k, Dictionary<Object, Object> mapa) {
			// Every field is copied here, private ones included, while Unity copies only
			// serialized fields and gives the others their defaults.
			for (Type t = z.GetType(); t != typeof(Component); t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(k, Predelej(f.GetValue(z), mapa));
		}

		static object Predelej (object hodnota, Dictionary<Object, Object> mapa) {
			Object o = hodnota as Object;
			Object nova;
			if (!ReferenceEquals(o, null))
				return mapa.TryGetValue(o, out nova) ? nova : o;
			if (hodnota is Array) {
				var pole = (Array)((Array)hodnota).Clone();
				for (int i = 0; i < pole.Length; i++)
					pole.SetValue(Predelej(pole.GetValue(i), mapa), i);
				return pole;
			}
			// Each copy gets its own collections, such as an Animator's parameters.
			if (hodnota is ICollection)
				return Activator.CreateInstance(hodnota.GetType(), hodnota);
			return hodnota;
		}

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy (Object o) {
			Scena.kZniceni.Add(o);
		}

		public static void DontDestroyOnLoad (Object o) {
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.trvaly = true;
		}

		/// <summary>Active objects only, as an array of the asked type, subclasses included.</summary>
		public static Object[] FindObjectsOfType (Type typ) {
			var nalezene = new List<Object>();
			foreach (var go in Scena.objekty)
				if (go.activeInHierarchy)
					foreach (var c in go.komponenty)
						if (typ.IsInstanceOfType(c))
							nalezene.Add(c);
			var pole = (Object[])Array.CreateInstance(typ, nalezene.Count);
			nalezene.CopyTo(pole);
			return pole;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> komponenty = new List<Component>();
		internal bool aktivni = true, trvaly, sablona;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			transform = (Transform)Pridej(new Transform());
			Scena.objekty.Add(this);
		}

		public bool activeSelf { get { return aktivni; } }
		public bool activeInHierarchy { get { return aktivni && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool stav) {
			aktivni = stav;
			Probud();
		}

		/// <summary>Awake for the scripts of a scene object that has become active, children included.</summary>
		internal void Probud () {
			if (sablona || Scena.stavim || !activeInHierarchy)
				return;
			foreach (var c in komponenty.ToArray()) {
				var m = c as MonoBehaviour;
				if (m != null && !m.probuzen) {
					m.probuzen = true;
					// Only Awake is called here; Unity also calls OnEnable on enabled scripts, and
					// SetActive(false) here only stores the flag, with no OnDisable.
					Scena.Zavolej(m, "Awake");
				}
			}
			foreach (var d in transform.deti.ToArray())
				d.gameObject.Probud();
		}

		internal Component Pridej (Component c) {
			c.gameObject = this;
			komponenty.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent (Type typ) {
			foreach (var c in komponenty)
				if (typ.IsInstanceOfType(c))
					return c;
			return null;
		}

		/// <summary>Adds first what the type's RequireComponent attributes ask for.</summary>
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent (Type typ) {
			foreach (RequireComponent r in typ.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.typ) == null)
					AddComponent(r.typ);
			var c = Pridej((Component)Activator.CreateInstance(typ));
			Probud();
			return c;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Calls the method, public or not, on each script of the object.</summary>
		public void SendMessage (string methodName, object value) {
			foreach (var c in komponenty.ToArray())
				if (c is MonoBehaviour)
					Scena.Zavolej((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find (string name) {
			return Scena.objekty.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag) {
			return Scena.objekty.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Scena.objekty.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool probuzen, spusten;

		/// <summary>Runs at once up to the first yield; the rest goes on in the frames.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Scena.Krok(new Casovac { kdo = this, rutina = routine });
		}

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Scena.casovace.Add(new Casovac { kdo = this, metoda = methodName, kdy = Time.time + time, perioda = repeatRate });
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class WaitForSeconds {
		internal float sekundy;
		public WaitForSeconds (float seconds) { sekundy = seconds; }
	}

	/// <summary>Position and rotation kept relative to the parent, so children move with it. No scale.</summary>
	public class Transform : Component {
		Vector3 lokPozice;
		Quaternion lokRotace = Quaternion.identity;
		Transform rodic;
		internal List<Transform> deti = new List<Transform>();

		public Vector3 localPosition { get { return lokPozice; } set { lokPozice = value; } }

		public Vector3 position {
			get { return rodic == null ? lokPozice : rodic.position + rodic.rotation * lokPozice; }
			set { lokPozice = rodic == null ? value : Quaternion.Inverse(rodic.rotation) * (value - rodic.position); }
		}

		public Quaternion rotation {
			get { return rodic == null ? lokRotace : rodic.rotation * lokRotace; }
			set { lokRotace = rodic == null ? value : Quaternion.Inverse(rodic.rotation) * value; }
		}

		/// <summary>
		/// Read-only and internal here, while Unity's localRotation is public and settable.
		/// </summary>
		internal Quaternion localRotation { get { return lokRotace; } }

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		/// <summary>Setting the parent keeps the world pose.</summary>
		public Transform parent {
			get { return rodic; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				Pripoj(value, p, r);
				position = p;
				rotation = r;
			}
		}

		internal void Pripoj (Transform novy, Vector3 pozice, Quaternion rotace) {
			if (rodic != null)
				rodic.deti.Remove(this);
			rodic = novy;
			if (novy != null)
				novy.deti.Add(this);
			lokPozice = pozice;
			lokRotace = rotace;
		}

		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Transform FindChild (string name) {
			return deti.Find(d => d.name == name);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		internal Type typ;
		public RequireComponent (Type requiredComponent) { typ = requiredComponent; }
	}
}
