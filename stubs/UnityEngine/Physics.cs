// Stand-in for the Unity engine's physics (a host that is not rebuilt): axis-aligned box colliders,
// rays against them, wheel ground hits, and the enter messages of new overlaps. No forces are simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Behaviour { }

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;

		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;
	}

	public class WheelCollider : Collider {
		internal float radius = 0.5f;

		/// <summary>A ray down from the wheel, its radius long, reports the box under it.</summary>
		public bool GetGroundHit (out WheelHit hit) {
			bool found = Physics.Raycast (transform.position, new Vector3 (0, -1, 0), out RaycastHit ray, radius);
			hit = new WheelHit { collider = ray.collider };
			return found;
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	[System.Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePosition = 14,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotation = 112
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public struct WheelHit {
		public Collider collider;
	}

	public class Collision {
		public GameObject gameObject;
		public Collider collider;
	}

	public static class Physics {
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		static List<BoxCollider> Boxes () => Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<BoxCollider> ()).Where (b => b.enabled).ToList ();

		/// <summary>The nearest box that the ray enters within maxDistance; a box that the ray starts inside is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (var box in Boxes ()) {
				Vector3 lo = box.min, hi = box.max;
				float near = 0, far = float.MaxValue;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					inside &= origin [i] > lo [i] && origin [i] < hi [i];
					if (d [i] == 0) {
						if (origin [i] < lo [i] || origin [i] > hi [i])
							far = -1;
						continue;
					}
					float t1 = (lo [i] - origin [i]) / d [i], t2 = (hi [i] - origin [i]) / d [i];
					near = System.Math.Max (near, System.Math.Min (t1, t2));
					far = System.Math.Min (far, System.Math.Max (t1, t2));
				}
				if (!inside && near <= far && near <= best) {
					best = near;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// After the frame's updates: each box of an object with a Rigidbody that newly overlaps another
		/// enabled box sends OnTriggerEnter (either box a trigger) or OnCollisionEnter to the scripts on both.
		/// </summary>
		internal static void Contacts () {
			var boxes = Boxes ();
			var now = new HashSet<(BoxCollider, BoxCollider)> ();
			foreach (var a in boxes.Where (b => b.GetComponent<Rigidbody> () != null))
				foreach (var b in boxes)
					if (a.gameObject != b.gameObject && Enumerable.Range (0, 3).All (i => a.min [i] < b.max [i] && b.min [i] < a.max [i]))
						now.Add ((a, b));
			foreach (var (a, b) in now.Except (touching).ToList ()) {
				Tell (a.gameObject, b, a.isTrigger || b.isTrigger);
				Tell (b.gameObject, a, a.isTrigger || b.isTrigger);
			}
			touching = now;
		}

		static void Tell (GameObject target, BoxCollider other, bool trigger) {
			foreach (var script in target.components.OfType<MonoBehaviour> ().ToList ())
				if (trigger)
					Engine.Call (script, "OnTriggerEnter", other);
				else
					Engine.Call (script, "OnCollisionEnter", new Collision { gameObject = other.gameObject, collider = other });
		}
	}
}
