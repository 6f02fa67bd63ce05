// Plain stand-in for the Unity 4 engine: physics, only what the scripts need to run. No gravity
// and no collision response; bounds are axis-aligned boxes, rotation and scale left out.
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;

		internal virtual Vector3 Stred { get { return transform.position; } }
		internal virtual Vector3 Polovina { get { return Vector3.one * 0.5f; } }
		internal Vector3 Min { get { return Stred - Polovina; } }
		internal Vector3 Max { get { return Stred + Polovina; } }

		/// <summary>The body this collider belongs to: its own object's or its nearest parent's.</summary>
		internal Rigidbody Telo {
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody)
						return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Stred { get { return transform.position + center; } }
		internal override Vector3 Polovina { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 Stred { get { return transform.position + center; } }
		internal override Vector3 Polovina { get { return Vector3.one * radius; } }
	}

	/// <summary>A 1-unit cube.</summary>
	public class MeshCollider : Collider { }

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Vector3 normal;
		public Collider collider;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool isKinematic;

		/// <summary>Force and Acceleration act over one 0.02 s step, Impulse and VelocityChange at once.</summary>
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {
			if (isKinematic)
				return;
			if (mode == ForceMode.Force || mode == ForceMode.Impulse)
				force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration)
				force = force * 0.02f;
			velocity += force;
		}

		public void AddForce (float x, float y, float z) {
			AddForce(new Vector3(x, y, z));
		}

		/// <summary>Pushes away from the position lowered by upwardsModifier, falling to nothing at the radius.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			float vzdalenost = Vector3.Distance(transform.position, explosionPosition);
			if (vzdalenost > explosionRadius)
				return;
			Vector3 smer = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			AddForce(smer * explosionForce * (1 - vzdalenost / explosionRadius));
		}
	}

	/// <summary>Keeps its object at the offset it had from connectedBody when that was set.</summary>
	public class FixedJoint : Component {
		Rigidbody telo;
		Vector3 posun;

		public Rigidbody connectedBody {
			get { return telo; }
			set {
				telo = value;
				if (value)
					posun = Quaternion.Inverse(value.transform.rotation) * (transform.position - value.transform.position);
			}
		}

		internal void Drz () {
			if (telo)
				transform.position = telo.transform.position + telo.transform.rotation * posun;
		}
	}

	/// <summary>Only holds its values.</summary>
	public class SpringJoint : Component {
		public Rigidbody connectedBody;
		public Vector3 connectedAnchor;
	}

	public static class Physics {
		/// <summary>Colliders whose bounds come within the radius.</summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Fyzika.Kolidery().FindAll(c => Vector3.Distance(Vector3.Max(c.Min, Vector3.Min(position, c.Max)), position) <= radius).ToArray();
		}

		/// <summary>
		/// The nearest non-trigger collider whose bounds the segment enters from outside; one that
		/// holds the start is passed over. The normal is the face it enters by.
		/// </summary>
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float nejblizsi = 2;
			Vector3 smer = end - start;
			foreach (var c in Fyzika.Kolidery()) {
				Vector3 min = c.Min, max = c.Max;
				if (c.isTrigger || Vector3.Max(min, Vector3.Min(start, max)) == start)
					continue;
				float vstup = 0, vystup = 1;
				int osa = -1;
				for (int i = 0; i < 3 && vstup <= vystup; i++) {
					if (smer[i] == 0) {
						if (start[i] < min[i] || start[i] > max[i])
							vystup = -1;
						continue;
					}
					float a = (min[i] - start[i]) / smer[i], b = (max[i] - start[i]) / smer[i];
					if (a > b) { float x = a; a = b; b = x; }
					if (a > vstup) { vstup = a; osa = i; }
					if (b < vystup)
						vystup = b;
				}
				if (osa < 0 || vstup > vystup || vstup >= nejblizsi)
					continue;
				nejblizsi = vstup;
				var normala = new float[3];
				normala[osa] = smer[osa] > 0 ? -1 : 1;
				hitInfo.normal = new Vector3(normala[0], normala[1], normala[2]);
				hitInfo.point = start + smer * vstup;
				hitInfo.collider = c;
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>The physics step that the frame runs: bodies move, joints hold, contacts send their messages.</summary>
	internal static class Fyzika {
		internal static Dictionary<(Collider, Collider), bool> pary = new Dictionary<(Collider, Collider), bool>();

		internal static List<Collider> Kolidery () {
			return new List<Collider>(System.Array.FindAll((Collider[])Object.FindObjectsOfType(typeof(Collider)), c => c.enabled));
		}

		internal static void Krok () {
			float dt = Time.deltaTime;
			foreach (Rigidbody rb in Object.FindObjectsOfType(typeof(Rigidbody)))
				if (!rb.isKinematic) {
					rb.transform.position += rb.velocity * dt;
					rb.velocity = rb.velocity * Mathf.Max(0, 1 - rb.drag * dt);
				}
			foreach (FixedJoint j in Object.FindObjectsOfType(typeof(FixedJoint)))
				j.Drz();

			// A pair touches when one side has a body, the two bodies differ, and the bounds overlap.
			// Triggers get OnTrigger messages; the rest OnCollision ones while a body is not kinematic.
			var kolidery = Kolidery();
			var nove = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < kolidery.Count; i++)
				for (int j = i + 1; j < kolidery.Count; j++) {
					Collider a = kolidery[i], b = kolidery[j];
					Rigidbody ra = a.Telo, rb = b.Telo;
					if (ra == rb || !Prekryv(a, b))
						continue;
					bool spoust = a.isTrigger || b.isTrigger;
					if (spoust || (ra && !ra.isKinematic) || (rb && !rb.isKinematic))
						nove[a.id < b.id ? (a, b) : (b, a)] = spoust;
				}
			var stare = pary;
			pary = nove;
			foreach (var p in nove)
				if (!stare.ContainsKey(p.Key))
					Posli(p.Key, p.Value, "Enter");
			// A collider that was switched off or destroyed leaves without a message, as in Unity.
			foreach (var p in stare)
				if (!nove.ContainsKey(p.Key) && kolidery.Contains(p.Key.Item1) && kolidery.Contains(p.Key.Item2))
					Posli(p.Key, p.Value, "Exit");
		}

		static bool Prekryv (Collider a, Collider b) {
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			for (int i = 0; i < 3; i++)
				if (amax[i] <= bmin[i] || bmax[i] <= amin[i])
					return false;
			return true;
		}

		static void Posli ((Collider, Collider) par, bool spoust, string faze) {
			Collider a = par.Item1, b = par.Item2;
			if (spoust) {
				a.gameObject.SendMessage("OnTrigger" + faze, b);
				b.gameObject.SendMessage("OnTrigger" + faze, a);
			} else {
				a.gameObject.SendMessage("OnCollision" + faze, new Collision { gameObject = b.gameObject });
				b.gameObject.SendMessage("OnCollision" + faze, new Collision { gameObject = a.gameObject });
			}
		}
	}
}
