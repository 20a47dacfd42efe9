// Stand-in for Unity's engine: box colliders around their object's position, bodies and the ray.
using System;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		internal virtual Vector3 extents => new Vector3 ();

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position, e = extents + other.extents;
			return Math.Abs (d.x) < e.x && Math.Abs (d.y) < e.y && Math.Abs (d.z) < e.z;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);
		internal override Vector3 extents => size * 0.5f;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// Finds the nearest collider that the ray enters within maxDistance. A collider that the
		/// ray starts inside is not hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (var collider in Engine.Colliders ()) {
				Vector3 low = collider.transform.position - collider.extents, high = collider.transform.position + collider.extents;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float a = (low [i] - origin [i]) / direction [i], b = (high [i] - origin [i]) / direction [i];
					enter = Math.Max (enter, Math.Min (a, b));
					exit = Math.Min (exit, Math.Max (a, b));
				}
				if (enter > 0 && enter <= exit && enter <= nearest) {
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
