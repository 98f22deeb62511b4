// Stand-in for the Unity engine's 2D physics: plain bodies, circle and box colliders, trigger enter/exit messages, no solid contacts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal const float step = 0.02f;
		internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		internal static void Step()
		{
			var live = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
			foreach (Rigidbody2D rb in live.OfType<Rigidbody2D>())
			{
				if (!rb.isKinematic)
				{
					rb.velocity += (gravity * rb.gravityScale + rb.force / rb.mass) * step;
					rb.angularVelocity += rb.torque / rb.mass * step;
					rb.transform.position += (Vector3)(rb.velocity * step);
					rb.transform.localEulerAngles += new Vector3(0, 0, rb.angularVelocity * step);
				}
				rb.force = Vector2.zero;
				rb.torque = 0;
			}
			var colliders = live.OfType<Collider2D>().Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Two solid colliders never touch in this stub, unlike Unity, which stops them
					// and sends collision messages.
					if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger) || (ra == null && rb == null) || ra == rb) continue;
					if (a.Overlaps(b)) now.Add((a, b));
				}
			foreach (var (a, b) in contacts.Except(now).ToList())
				if (!a.destroyed && !b.destroyed)
				{
					Tell(a, b, "OnTriggerExit2D");
					Tell(b, a, "OnTriggerExit2D");
				}
			foreach (var (a, b) in now.Except(contacts).ToList())
			{
				Tell(a, b, "OnTriggerEnter2D");
				Tell(b, a, "OnTriggerEnter2D");
			}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Tell(Collider2D self, Collider2D other, string message)
		{
			if (!self.gameObject.activeInHierarchy) return;
			foreach (MonoBehaviour mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				Engine.Send(mb, message, other);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1f;
		public float gravityScale = 1f;
		public bool isKinematic;
		internal Vector2 force;
		internal float torque;

		public void AddForce(Vector2 f) { force += f; }

		public void AddTorque(float t) { torque += t; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;

		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
				return null;
			}
		}

		internal abstract Vector2 Extents { get; }
		internal abstract bool Round { get; }

		internal bool Overlaps(Collider2D other)
		{
			Vector2 d = transform.position - other.transform.position;
			Vector2 ea = Extents, eb = other.Extents;
			if (Round && other.Round) return d.magnitude < ea.x + eb.x;
			// Boxes are tested without rotation in this stub, unlike Unity, which overlaps rotated
			// shapes.
			if (!Round && !other.Round) return Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y;
			Collider2D circle = Round ? this : other, box = Round ? other : this;
			Vector2 c = circle.transform.position, p = box.transform.position, e = box.Extents;
			Vector2 nearest = new Vector2(Math.Clamp(c.x, p.x - e.x, p.x + e.x), Math.Clamp(c.y, p.y - e.y, p.y + e.y));
			return (c - nearest).magnitude < circle.Extents.x;
		}

		internal Vector3 Scale
		{
			get
			{
				Vector3 s = Vector3.one;
				for (Transform t = transform; t != null; t = t.parent)
					s = new Vector3(s.x * Math.Abs(t.localScale.x), s.y * Math.Abs(t.localScale.y), 1);
				return s;
			}
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override Vector2 Extents { get { Vector3 s = Scale; float r = radius * Math.Max(s.x, s.y); return new Vector2(r, r); } }
		internal override bool Round { get { return true; } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override Vector2 Extents { get { Vector3 s = Scale; return new Vector2(size.x * s.x / 2, size.y * s.y / 2); } }
		internal override bool Round { get { return false; } }
	}
}
