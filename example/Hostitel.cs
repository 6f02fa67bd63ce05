// The host's part: it registers the scenes, loads Init and plays the commands read from standard
// input, one a line, echoing each. See the README for the commands.
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Hostitel {

	/// <summary>
	/// Invariant culture makes the point the decimal separator: "0.5" reads as one half in any
	/// locale, and floats print the same way.
	/// </summary>
	static readonly CultureInfo kultura = CultureInfo.InvariantCulture;

	/// <summary>Ends with 1 when a script threw, as Unity's console would show it.</summary>
	public static int Main () {
		// Fills Scena.sceny with the three builders before Init is loaded. The load command checks
		// its argument against that same dictionary.
		Sceny.Registruj();
		Application.LoadLevel("Init");
		string radek;
		// Runs until ReadLine gives null at the end of input. The exit code comes from Scena.chyby
		// alone, so a command caught and printed below doesn't change it.
		while ((radek = System.Console.ReadLine()) != null) {
			// Only spaces separate words, and a run of them counts as one, so "wait   2" gives
			// wait and 2.
			string[] slova = radek.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines whose first word starts with # are skipped without an echo.
			if (slova.Length == 0 || slova[0].StartsWith("#"))
				continue;
			System.Console.WriteLine("> " + string.Join(" ", slova));
			try {
				Proved(slova);
			} catch (System.Exception e) {
				System.Console.WriteLine("error: " + e.Message);
			}
		}
		return Scena.chyby.Count == 0 ? 0 : 1;
	}

	static void Proved (string[] a) {
		// The key is the command plus its word count, so "wait/2" is wait with one argument. A
		// known command with the wrong number of words, such as a bare "wait" (key "wait/1"),
		// falls to default and is reported as unknown.
		switch (a[0] + "/" + a.Length) {
			case "wait/2": Scena.Cekej(Cislo(a[1])); break;
			case "axis/3": Input.osy[a[1]] = Cislo(a[2]); break;
			// Unlike axis, a button press (and keys below) is followed at once by Scena.Snimek.
			case "button/2": Input.tlacitka.Add(a[1]); Scena.Snimek(); break;
			case "touch/5":
				var dotyk = new Touch { fingerId = int.Parse(a[1]), position = new Vector2(Cislo(a[2]), Cislo(a[3])), phase = Vycet<TouchPhase>(a[4]) };
				// Any touch with the same finger id is removed first, so each finger keeps one
				// entry with its latest phase, as in "touch 0 100 200 Moved".
				Input.dotyky.RemoveAll(t => t.fingerId == dotyk.fingerId);
				Input.dotyky.Add(dotyk);
				break;
			// Only x is set; y and z are always zero.
			case "tilt/2": Input.acceleration = new Vector3(Cislo(a[1]), 0, 0); break;
			case "platform/2": Application.platform = Vycet<RuntimePlatform>(a[1]); break;
			case "move/5": Objekt(a[1]).transform.position = new Vector3(Cislo(a[2]), Cislo(a[3]), Cislo(a[4])); break;
			case "pref/3": Pref(a[1], a[2]); break;
			case "load/2":
				if (!Scena.sceny.ContainsKey(a[1]))
					throw new System.Exception("no scene " + a[1]);
				Application.LoadLevel(a[1]);
				break;
			case "show/1": Ukaz(); break;
			case "show/2": Ukaz(Objekt(a[1])); break;
			case "event/3":
				var go = Objekt(a[1]);
				// A method that no script's type has, as Scena.Metoda finds it, is reported here
				// instead of reaching SendMessage.
				if (!go.komponenty.OfType<MonoBehaviour>().Any(s => Scena.Metoda(s.GetType(), a[2]) != null))
					throw new System.Exception("no method " + a[2] + " on " + go.name);
				go.SendMessage(a[2], null);
				break;
			default:
				// keys, joystick and send take any number of words, so they can't be keyed by
				// count above.
				if (a[0] == "keys" && a.Length > 1) {
					// ToArray parses every name before any is added, so one bad key leaves
					// Input.klavesy untouched.
					foreach (var k in a.Skip(1).Select(Vycet<KeyCode>).ToArray())
						Input.klavesy.Add(k);
					Scena.Snimek();
				} else if (a[0] == "joystick" && a.Length > 1)
					Input.joysticky.Add(string.Join(" ", a.Skip(1)));
				else if (a[0] == "send" && a.Length > 2)
					Posli(Objekt(a[1]), a[2], a.Skip(3).ToArray());
				else
					throw new System.Exception("unknown command or wrong arguments: " + string.Join(" ", a));
				break;
		}
	}

	static float Cislo (string s) {
		return float.Parse(s, kultura);
	}

	static T Vycet<T> (string s) where T : struct {
		T v;
		// Enum.TryParse ignores case and also accepts numbers such as "2"; the digit check turns
		// those away. Words are never empty after the split in Main, so s[0] exists.
		if (!System.Enum.TryParse(s, true, out v) || char.IsDigit(s[0]))
			throw new System.Exception("no " + typeof(T).Name + " " + s + "; one of: " + string.Join(", ", System.Enum.GetNames(typeof(T))));
		return v;
	}

	/// <summary>NAME#N is the Nth object of that name, such as the second zombie's Zombie_LOD0#2.</summary>
	static GameObject Objekt (string jmeno) {
		var casti = jmeno.Split('#');
		// For "Zombie_LOD0#2" the object is the second named Zombie_LOD0 in Scena.objekty, active
		// or not. "#0" or a number past the count gives null and the error below; a non-number
		// throws from int.Parse.
		var go = casti.Length == 1 ? Scena.Najdi(jmeno) : Scena.objekty.Where(o => o.name == casti[0]).ElementAtOrDefault(int.Parse(casti[1]) - 1);
		if (go == null)
			throw new System.Exception("no object " + jmeno);
		return go;
	}

	/// <summary>As the settings controls save it: a number with a point is a float, a whole number an int.</summary>
	static void Pref (string klic, string hodnota) {
		int i;
		// The int test runs first, so "3" is an int and "0.5" a float. "1,5", with no point and
		// not an int, is a string.
		if (int.TryParse(hodnota, NumberStyles.Integer, kultura, out i))
			PlayerPrefs.SetInt(klic, i);
		else if (hodnota.Contains('.'))
			PlayerPrefs.SetFloat(klic, Cislo(hodnota));
		else
			PlayerPrefs.SetString(klic, hodnota);
	}

	/// <summary>What a UI button's click does: the public method of the object's scripts, the words turned into its parameter types.</summary>
	static void Posli (GameObject go, string metoda, string[] argumenty) {
		bool nalezeno = false;
		// Break leaves only the method loop, so every script with a matching method is called,
		// once each. The array copy keeps the loop steady if a call changes the component list.
		foreach (var skript in go.komponenty.OfType<MonoBehaviour>().ToArray())
			foreach (var mi in skript.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
				if (mi.Name == metoda && mi.GetParameters().Length == argumenty.Length) {
					// Enum words are read by name ignoring case, others by Convert in the
					// invariant culture. A word that doesn't convert throws out of Posli here,
					// before the call.
					var hodnoty = mi.GetParameters().Select((p, i) => p.ParameterType.IsEnum
						? System.Enum.Parse(p.ParameterType, argumenty[i], true)
						: System.Convert.ChangeType(argumenty[i], p.ParameterType, kultura)).ToArray();
					nalezeno = true;
					try {
						mi.Invoke(skript, hodnoty);
					} catch (TargetInvocationException e) {
						// An exception inside the method goes to Scena.Chyba with the script and
						// method named, so the remaining scripts are still called.
						Scena.Chyba(e.InnerException, skript.GetType().Name + "." + metoda);
					}
					break;
				}
		if (!nalezeno)
			throw new System.Exception("no public method " + metoda + " with " + argumenty.Length + " arguments on " + go.name);
	}

	static void Ukaz () {
		System.Console.WriteLine("scene " + Scena.aktualni + ", time " + Time.time.ToString("0.00", kultura));
		// Lists only enabled labels among those FindObjectsOfType returns. Newlines become \n so
		// each label stays on one line.
		foreach (UILabel l in Object.FindObjectsOfType(typeof(UILabel)))
			if (l.enabled)
				System.Console.WriteLine("  " + l.name + ": " + l.text.Replace("\n", "\\n"));
	}

	static void Ukaz (GameObject go) {
		System.Console.WriteLine(go.name + ": active " + go.activeInHierarchy + ", position " + go.transform.position + ", parent " + Hodnota(go.transform.parent));
		// Transform is skipped because the position is printed above; an Animator describes itself
		// through Popis.
		foreach (var c in go.komponenty)
			if (c is Animator)
				System.Console.WriteLine("  Animator: " + ((Animator)c).Popis());
			else if (!(c is Transform))
				System.Console.WriteLine("  " + c.GetType().Name + ": " + Stav(c));
		// Scena.kresby entries start with the object's name and ": ", which Substring drops.
		foreach (var k in Scena.kresby)
			if (k.StartsWith(go.name + ": "))
				System.Console.WriteLine("  drew " + k.Substring(go.name.Length + 2));
	}

	/// <summary>Public fields, and the public properties that the object's own classes declare, below Component's.</summary>
	static string Stav (object o) {
		var t = o.GetType();
		// Properties declared on Component or its bases (gameObject, transform, name, tag) are
		// left out. Those declared on Behaviour and its subclasses stay.
		return string.Join(", ", t.GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + " " + Hodnota(f.GetValue(o)))
			.Concat(t.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => !p.DeclaringType.IsAssignableFrom(typeof(Component)))
				.Select(p => p.Name + " " + Hodnota(p.GetValue(o)))));
	}

	/// <summary>
	/// Arrays print their elements through Hodnota in brackets, so floats 1 and 0.5 give "[1 0.5]".
	/// </summary>
	static string Hodnota (object v) {
		if (v is System.Array)
			return "[" + string.Join(" ", ((System.Array)v).Cast<object>().Select(Hodnota)) + "]";
		// Object's implicit bool makes a destroyed object print as null as well.
		if (v is Object || v == null)
			// An unnamed one, such as a renderer's material, shows its state instead.
			return !(Object)v ? "null" : ((Object)v).name ?? "{" + Stav(v) + "}";
		// At most three decimals with trailing zeros dropped: 0.5f gives "0.5" and 2f gives "2".
		if (v is float)
			return ((float)v).ToString("0.###", kultura);
		// Strings are quoted with newlines escaped; anything else uses ToString, so a Vector3
		// prints as "(1.00, 2.00, 3.00)".
		return (v is string ? "\"" + ((string)v).Replace("\n", "\\n") + "\"" : v.ToString());
	}
}
