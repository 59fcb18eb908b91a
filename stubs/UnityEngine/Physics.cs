// Stand-in for the Unity engine's physics (not Unity): every collider is an axis-aligned box at its
// transform's position, of size localScale. Bodies are moved and pushed out of solid boxes; no
// rotation, gravity, friction or bounce: the scripts do their own.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;

		internal Vector3 min { get { return transform.position - Half(); } }
		internal Vector3 max { get { return transform.position + Half(); } }
		Vector3 Half() {
			Vector3 s = transform.localScale;
			return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		// Moves by motion, then out of any solid collider: Below when pushed up, Above when
		// pushed down, Sides when pushed sideways.
		public CollisionFlags Move(Vector3 motion) {
			// Unlike Unity, whose Move sweeps the capsule and slides along what it meets, this
			// stub applies the whole motion first and only then pushes out, so a motion longer
			// than a thin box can carry the body through it.
			transform.position += motion;
			return Physics.PushOut(this);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// This stub never reads drag or solverIterationCount; in Unity, drag slows the body on
		/// every physics step.
		/// </summary>
		public float drag;
		public int solverIterationCount;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
		public Vector3 point, normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		const float touchDistance = 0.0001f;
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void IgnoreCollision(Collider collider1, Collider collider2) {
			ignored.Add((collider1, collider2));
			ignored.Add((collider2, collider1));
		}

		// The nearest box that the ray enters within distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider collider in Colliders()) {
				// Because enter starts at 0, this stub reports a box that holds the origin as hit
				// at the origin itself, unlike Unity, whose raycasts do not detect colliders the
				// ray starts inside.
				float enter = 0, exit = distance;
				for (int axis = 0; axis < 3; axis++) {
					float o = Get(ray.origin, axis), d = Get(ray.direction, axis);
					float lo = Get(collider.min, axis), hi = Get(collider.max, axis);
					if (Math.Abs(d) < 1e-9f) {
						if (o < lo || o > hi) exit = -1;
						continue;
					}
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.point = ray.GetPoint(enter);
				}
			}
			return nearest != float.MaxValue;
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

		static List<Collider> Colliders() { return Host.Components<Collider>(Host.objects); }

		static bool Moves(Collider collider) {
			return collider is CharacterController || collider.GetComponent(typeof(Rigidbody)) != null;
		}

		// How deep the two boxes overlap on each axis; negative where they are apart.
		static Vector3 Overlap(Collider a, Collider b) {
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return new Vector3(
				Math.Min(amax.x - bmin.x, bmax.x - amin.x),
				Math.Min(amax.y - bmin.y, bmax.y - amin.y),
				Math.Min(amax.z - bmin.z, bmax.z - amin.z));
		}

		// The axis of least overlap, pointing from other toward self.
		static Vector3 Normal(Collider self, Collider other, Vector3 overlap) {
			Vector3 away = self.transform.position - other.transform.position;
			if (overlap.x <= overlap.y && overlap.x <= overlap.z) return new Vector3(away.x < 0 ? -1 : 1, 0, 0);
			if (overlap.y <= overlap.z) return new Vector3(0, away.y < 0 ? -1 : 1, 0);
			return new Vector3(0, 0, away.z < 0 ? -1 : 1);
		}

		internal static CollisionFlags PushOut(Collider self) {
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider other in Colliders()) {
				if (other == self || other.isTrigger || self.isTrigger || ignored.Contains((self, other)))
					continue;
				Vector3 overlap = Overlap(self, other);
				if (overlap.x <= 0 || overlap.y <= 0 || overlap.z <= 0)
					continue;
				Vector3 normal = Normal(self, other, overlap);
				self.transform.position += Vector3.Scale(normal, overlap);
				if (normal.y > 0) flags |= CollisionFlags.Below;
				else if (normal.y < 0) flags |= CollisionFlags.Above;
				else flags |= CollisionFlags.Sides;
			}
			return flags;
		}

		// One physics step: bodies move by their velocity, then contacts that begin, last and end
		// are reported to the scripts.
		internal static void Step() {
			foreach (GameObject go in Host.objects.ToArray()) {
				Rigidbody body = (Rigidbody)go.GetComponent(typeof(Rigidbody));
				if (body == null) continue;
				go.transform.position += body.velocity * Time.fixedDeltaTime;
				if (go.collider) PushOut(go.collider);
			}
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					Vector3 overlap = Overlap(a, b);
					if ((Moves(a) || Moves(b)) && !ignored.Contains((a, b)) && overlap.x >= -touchDistance && overlap.y >= -touchDistance && overlap.z >= -touchDistance)
						now.Add((a, b));
				}
			foreach ((Collider a, Collider b) in now)
				Report(a, b, touching.Contains((a, b)) ? "Stay" : "Enter");
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && a && b) Report(a, b, "Exit");
			touching = now;
		}

		static void Report(Collider a, Collider b, string phase) {
			if (a.isTrigger || b.isTrigger) {
				// Triggers get no Stay message in this stub, unlike Unity, which sends
				// OnTriggerStay on each physics step while they overlap.
				if (phase == "Stay") return;
				Host.Send(a.gameObject, "OnTrigger" + phase, b);
				Host.Send(b.gameObject, "OnTrigger" + phase, a);
				return;
			}
			ReportCollision(a, b, phase);
			ReportCollision(b, a, phase);
		}

		static void ReportCollision(Collider self, Collider other, string phase) {
			if (!self || self.GetComponent(typeof(Rigidbody)) == null) return;
			Vector3 overlap = Overlap(self, other);
			Vector3 lo = self.min, hi = self.max, omin = other.min, omax = other.max;
			Vector3 point = new Vector3(
				(Math.Max(lo.x, omin.x) + Math.Min(hi.x, omax.x)) / 2,
				(Math.Max(lo.y, omin.y) + Math.Min(hi.y, omax.y)) / 2,
				(Math.Max(lo.z, omin.z) + Math.Min(hi.z, omax.z)) / 2);
			ContactPoint contact = new ContactPoint { thisCollider = self, otherCollider = other, point = point, normal = Normal(self, other, overlap) };
			Host.Send(self.gameObject, "OnCollision" + phase, new Collision { contacts = new[] { contact } });
		}

		internal static void Clear() {
			ignored.Clear();
			touching.Clear();
		}
	}
}
