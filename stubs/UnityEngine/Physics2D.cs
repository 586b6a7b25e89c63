// A plain stand-in for the Unity engine: 2D bodies and box contacts, with no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1, mass = 1;

		// One fixed step of 0.02 s.
		public void AddForce(Vector2 force) {
			velocity.x += force.x / mass * 0.02f;
			velocity.y += force.y / mass * 0.02f;
		}
	}

	public class Collider2D : Component {
		public bool isTrigger;
		internal virtual Vector2 half => default;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 half => new Vector2(size.x / 2, size.y / 2);
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		/// <summary>
		/// A circle is tested as its bounding square here, so near-corner misses count as contact;
		/// Unity tests the round shape.
		/// </summary>
		internal override Vector2 half => new Vector2(radius, radius);
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics2D {
		/// <summary>
		/// Only entry is reported, once per overlap; Unity also sends Stay and Exit messages, which
		/// never come here.
		/// </summary>
		static HashSet<(Collider2D, Collider2D)> touching = new();

		internal static void Step(float dt) {
			var live = Application.scene.Where(g => g.activeSelf).ToList();
			foreach (var body in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * dt;
			}
			var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || !Overlap(a, b) || !now.Add((a, b)) || touching.Contains((a, b))) {
						continue;
					}
					bool trigger = a.isTrigger || b.isTrigger;
					Tell(a, b, trigger);
					Tell(b, a, trigger);
				}
			}
			touching = now;
		}

		static bool Overlap(Collider2D a, Collider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) < a.half.x + b.half.x && Math.Abs(p.y - q.y) < a.half.y + b.half.y;
		}

		static void Tell(Collider2D to, Collider2D other, bool trigger) {
			if (trigger) {
				to.gameObject.SendMessage("OnTriggerEnter2D", other);
			} else {
				to.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
			}
		}
	}
}
