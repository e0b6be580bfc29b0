// Stand-in for the engine's 2D physics step: each frame the awake dynamic bodies integrate their
// forces, gravity and drag; enabled colliders meet as axis-aligned boxes, which sends the trigger
// and collision messages to both sides and pushes dynamic bodies back out of solid ones.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static partial class Physics2D
	{
		// Collider pairs that touched last step, and whether the touch was a trigger one.
		static readonly Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

#pragma warning disable CA2255 // the stand-in hooks its step in when the engine assembly loads
		[System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Hook()
		{
			Engine.ResetHook += () => { touching.Clear(); Engine.PhysicsStep += Step; };
			Engine.PhysicsStep += Step;
		}
#pragma warning restore CA2255

		// A behaviour that has not had its Start yet gets no physics: in the engine the physics
		// step of a frame comes after the Start of the objects made the frame before.
		static bool Started(GameObject go) => go.components.OfType<MonoBehaviour>().All(b => b.destroyed || !b.enabled || b.started);

		static bool Dynamic(Rigidbody2D b) => b != null && !b.isKinematic && !b.sleeping;

		static void Step(float dt)
		{
			var live = Engine.Objects().Where(g => g.activeInHierarchy && Started(g)).ToList();
			foreach (Rigidbody2D b in live.SelectMany(g => g.GetComponents<Rigidbody2D>()).Where(b => b.simulated).ToList())
			{
				if (Dynamic(b)) Integrate(b, dt);
				b.force = Vector2.zero;
				b.torque = 0;
			}

			var colliders = live.SelectMany(g => g.GetComponents<Collider2D>())
				.Where(c => c.enabled && (c.attachedRigidbody == null || c.attachedRigidbody.simulated && Started(c.attachedRigidbody.gameObject))).ToList();
			var events = new List<(Collider2D a, Collider2D b, string kind, Collision2D ca, Collision2D cb)>();
			var seen = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Triggers need a body on one side; solid contacts need a dynamic body.
					if (trigger ? ra == null && rb == null : (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) continue;
					var key = touching.ContainsKey((b, a)) ? (b, a) : (a, b);
					seen.Add(key);
					// Sleeping bodies keep their contacts as they are, sending nothing.
					if ((ra == null || ra.sleeping) && (rb == null || rb.sleeping)) continue;
					bool was = touching.ContainsKey(key);
					Bounds ba = BoundsOf(a), bb = BoundsOf(b);
					float ox = Math.Min(ba.max.x, bb.max.x) - Math.Max(ba.min.x, bb.min.x);
					float oy = Math.Min(ba.max.y, bb.max.y) - Math.Max(ba.min.y, bb.min.y);
					if (ox <= 0 || oy <= 0)
					{
						if (was) { touching.Remove(key); events.Add((a, b, trigger ? "OnTriggerExit2D" : "OnCollisionExit2D", Hit(b, a, Vector2.zero, ba.center), Hit(a, b, Vector2.zero, bb.center))); }
						continue;
					}
					touching[key] = trigger;
					string kind = trigger ? (was ? "OnTriggerStay2D" : "OnTriggerEnter2D") : (was ? "OnCollisionStay2D" : "OnCollisionEnter2D");
					if (trigger) { events.Add((a, b, kind, null, null)); continue; }
					Vector2 va = ra == null ? Vector2.zero : ra.velocity, vb = rb == null ? Vector2.zero : rb.velocity;
					Vector2 point = new Vector2(Math.Max(ba.min.x, bb.min.x) + ox / 2, Math.Max(ba.min.y, bb.min.y) + oy / 2);
					events.Add((a, b, kind, Hit(b, a, vb - va, point), Hit(a, b, va - vb, point)));
					PushApart(ra, rb, ox < oy ? new Vector2(Math.Sign(ba.center.x - bb.center.x) >= 0 ? ox : -ox, 0) : new Vector2(0, Math.Sign(ba.center.y - bb.center.y) >= 0 ? oy : -oy));
				}
			// Pairs whose collider went away, was switched off or left the step end their touch.
			foreach (var key in touching.Keys.Where(k => !seen.Contains(k)).ToList())
			{
				bool trigger = touching[key];
				touching.Remove(key);
				events.Add((key.Item1, key.Item2, trigger ? "OnTriggerExit2D" : "OnCollisionExit2D", Hit(key.Item2, key.Item1, Vector2.zero, Vector2.zero), Hit(key.Item1, key.Item2, Vector2.zero, Vector2.zero)));
			}
			foreach (var e in events)
			{
				Deliver(e.a, e.kind.StartsWith("OnTrigger") ? e.b : (object)e.ca, e.kind);
				Deliver(e.b, e.kind.StartsWith("OnTrigger") ? e.a : (object)e.cb, e.kind);
			}
		}

		static void Integrate(Rigidbody2D b, float dt)
		{
			float m = b.mass > 0 ? b.mass : 1;
			b.velocity += (gravity * b.gravityScale + b.force / m) * dt;
			b.velocity *= 1 / (1 + b.drag * dt);
			if (b.freezeRotation) b.angularVelocity = 0;
			else
			{
				b.angularVelocity += b.torque / Inertia(b, m) * Mathf.Rad2Deg * dt;
				b.angularVelocity *= 1 / (1 + b.angularDrag * dt);
			}
			b.transform.position += (Vector3)(b.velocity * dt);
			if (b.angularVelocity != 0) b.rotation += b.angularVelocity * dt;
		}

		// The inertia of a plain box spanning the body's colliders.
		static float Inertia(Rigidbody2D b, float m)
		{
			Collider2D[] cs = b.GetComponentsInChildren<Collider2D>();
			if (cs.Length == 0) return m;
			float w = cs.Max(c => BoundsOf(c).max.x) - cs.Min(c => BoundsOf(c).min.x);
			float h = cs.Max(c => BoundsOf(c).max.y) - cs.Min(c => BoundsOf(c).min.y);
			float i = m * (w * w + h * h) / 12;
			return i > 0 ? i : m;
		}

		// Moves the dynamic side(s) out by the overlap along one axis, dropping the velocity into the other.
		static void PushApart(Rigidbody2D ra, Rigidbody2D rb, Vector2 push)
		{
			bool da = Dynamic(ra), db = Dynamic(rb);
			float share = da && db ? 0.5f : 1;
			if (da) Push(ra, push * share);
			if (db) Push(rb, -push * share);
		}
		// The speed lost along the push also slows the sliding along the other axis (friction 0.4,
		// the engine's default material), so a body that lands on a pad comes to rest on it.
		static void Push(Rigidbody2D b, Vector2 d)
		{
			b.transform.position += (Vector3)d;
			Vector2 v = b.velocity;
			if (d.x != 0 && v.x * d.x < 0) b.velocity = new Vector2(0, Slide(v.y, v.x));
			if (d.y != 0 && v.y * d.y < 0) b.velocity = new Vector2(Slide(v.x, v.y), 0);
		}
		static float Slide(float along, float lost) => Math.Sign(along) * Math.Max(0, Math.Abs(along) - 0.4f * Math.Abs(lost));

		// The collision as one side sees it: "other" is the collider met, "self" its own.
		static Collision2D Hit(Collider2D other, Collider2D self, Vector2 relative, Vector2 point) => new Collision2D
		{
			collider = other, otherCollider = self, rigidbody = other.attachedRigidbody, relativeVelocity = relative,
			contacts = new[] { new ContactPoint2D { point = point, normal = (Vector2)(self.bounds.center - other.bounds.center).normalized, collider = other, otherCollider = self } }
		};

		// To the collider's object, and to its body's object when the collider sits on a child.
		static void Deliver(Collider2D self, object arg, string kind)
		{
			if (self.owner == null || self.owner.destroyed) return;
			Engine.Send(self.owner, kind, new[] { arg });
			Rigidbody2D body = self.attachedRigidbody;
			if (body != null && body.owner != self.owner && !body.owner.destroyed) Engine.Send(body.owner, kind, new[] { arg });
		}
	}
}
