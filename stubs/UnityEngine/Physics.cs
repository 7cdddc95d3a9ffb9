// Stand-in for Unity's physics: axis-aligned boxes, trigger overlaps (run by Host.cs) and ray
// casts. Nothing integrates velocity or gravity.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>A world box: position plus center, size times scale; rotation is ignored.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 Min {
			get { return Corner(-0.5f); }
		}

		internal Vector3 Max {
			get { return Corner(0.5f); }
		}

		Vector3 Corner(float half) {
			Vector3 p = transform.position + center, s = transform.localScale;
			return new Vector3(p.x + size.x * s.x * half, p.y + size.y * s.y * half, p.z + size.z * s.z * half);
		}

		internal bool Overlaps(BoxCollider other) {
			Vector3 a = Min, b = Max, c = other.Min, d = other.Max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			// A zero direction gives NaN components here, while Unity normalizes it to a zero
			// vector.
			this.direction = direction * (1 / (float)System.Math.Sqrt(direction.sqrMagnitude));
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
		public Transform transform;
	}

	public static class Physics {
		/// <summary>The nearest solid box within maxDistance, leaving out a box that holds the origin.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (BoxCollider box in Host.All<BoxCollider>()) {
				// Trigger boxes are never hit here, while Unity's Raycast hits triggers by
				// default.
				if (box.isTrigger || !box.enabled) {
					continue;
				}
				float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
				Vector3 min = box.Min, max = box.Max;
				float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float near = 0, far = best;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					inside &= o[i] >= lo[i] && o[i] <= hi[i];
					if (d[i] == 0) {
						if (o[i] < lo[i] || o[i] > hi[i]) {
							far = -1;
						}
					} else {
						float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
						near = System.Math.Max(near, System.Math.Min(t1, t2));
						far = System.Math.Min(far, System.Math.Max(t1, t2));
					}
				}
				if (!inside && near <= far) {
					best = near;
					hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = box, transform = box.transform };
				}
			}
			return hit.collider != null;
		}
	}
}
