// A stand-in for the Unity engine: plain physics with 2D and 3D boxes, one step after FixedUpdate.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		public bool isKinematic;
		internal Vector2 force;

		// Applied on the next step.
		public void AddForce (Vector2 force) {
			this.force = this.force + force;
		}
	}

	public class ConstantForce2D : Behaviour {
		public Vector2 force;
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	internal static class Physics2D {
		internal static HashSet<(Behaviour, Behaviour)> contacts = new HashSet<(Behaviour, Behaviour)>();

		internal static void Step () {
			float dt = Time.deltaTime;
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body == null || !go.activeInHierarchy) {
					continue;
				}
				Vector2 force = body.force;
				body.force = new Vector2();
				// A kinematic body is not moved here at all, unlike Unity, where a kinematic
				// Rigidbody2D still moves by its velocity.
				if (body.isKinematic) {
					continue;
				}
				ConstantForce2D constant = go.GetComponent<ConstantForce2D>();
				if (constant != null && constant.enabled) {
					force = force + constant.force;
				}
				body.velocity = body.velocity + force * (dt / body.mass) + new Vector2(0, -9.81f * body.gravityScale * dt);
				go.transform.position = go.transform.position + body.velocity * dt;
			}

			List<Behaviour> boxes = new List<Behaviour>();
			foreach (GameObject go in Engine.objects) {
				foreach (Component c in go.components) {
					if ((c is BoxCollider2D || c is BoxCollider) && ((Behaviour)c).enabled && go.activeInHierarchy) {
						boxes.Add((Behaviour)c);
					}
				}
			}
			boxes.Sort((a, b) => a.id.CompareTo(b.id));

			HashSet<(Behaviour, Behaviour)> now = new HashSet<(Behaviour, Behaviour)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					Behaviour a = boxes[i], b = boxes[j];
					bool solid = !Trigger(a) && !Trigger(b);
					// Overlapping boxes pair up here even when neither has a Rigidbody2D, unlike
					// Unity, where at least one side needs a rigidbody for any contact.
					if (a is BoxCollider2D != b is BoxCollider2D || (solid && a is BoxCollider) || Root(a) == Root(b) || !Overlap(a, b, out _, out _)) {
						continue;
					}
					now.Add((a, b));
					if (solid) {
						PushOut(a, b);
						PushOut(b, a);
					}
				}
			}

			foreach ((Behaviour a, Behaviour b) in now) {
				string suffix = a is BoxCollider2D ? "2D" : "";
				// No trigger Enter message is ever sent and solid contacts get no Stay message,
				// unlike Unity, which sends OnTriggerEnter2D first and OnCollisionStay2D while
				// touching.
				if (Trigger(a) || Trigger(b)) {
					Engine.Send(a.gameObject, "OnTriggerStay" + suffix, b);
					Engine.Send(b.gameObject, "OnTriggerStay" + suffix, a);
				} else if (!contacts.Contains((a, b))) {
					Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Engine.Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			foreach ((Behaviour a, Behaviour b) in contacts) {
				if (!now.Contains((a, b))) {
					Exit(a, b);
					Exit(b, a);
				}
			}
			contacts = now;
		}

		static void Exit (Behaviour self, Behaviour other) {
			if (self.destroyed) {
				return;
			}
			if (Trigger(self) || Trigger(other)) {
				Engine.Send(self.gameObject, self is BoxCollider2D ? "OnTriggerExit2D" : "OnTriggerExit", other);
			} else {
				Engine.Send(self.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = other.gameObject });
			}
		}

		static bool Trigger (Behaviour c) {
			return c is Collider2D c2 ? c2.isTrigger : ((Collider)c).isTrigger;
		}

		static Transform Root (Component c) {
			Transform t = c.transform;
			while (t.parent != null) {
				t = t.parent;
			}
			return t;
		}

		static Rigidbody2D Body (Component c) {
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody2D body = t.GetComponent<Rigidbody2D>();
				if (body != null) {
					return body;
				}
			}
			return null;
		}

		// A moving body is pushed out of a box that has no body, along the axis of least overlap.
		static void PushOut (Behaviour a, Behaviour b) {
			Rigidbody2D body = Body(a);
			// Two moving bodies pass through each other here, unlike Unity, where dynamic bodies
			// collide.
			if (body == null || body.isKinematic || Body(b) != null || !Overlap(a, b, out Vector3 depth, out Vector3 side)) {
				return;
			}
			Vector3 move = depth.x < depth.y ? new Vector3(depth.x * side.x, 0, 0) : new Vector3(0, depth.y * side.y, 0);
			body.transform.position = body.transform.position + move;
			body.velocity = depth.x < depth.y ? new Vector2(0, body.velocity.y) : new Vector2(body.velocity.x, 0);
		}

		// Boxes centred on the object's position plus offset, sized by the object's and its parents' scale.
		static bool Overlap (Behaviour a, Behaviour b, out Vector3 depth, out Vector3 side) {
			Box(a, out Vector3 ac, out Vector3 ah);
			Box(b, out Vector3 bc, out Vector3 bh);
			depth = new Vector3(ah.x + bh.x - Math.Abs(ac.x - bc.x), ah.y + bh.y - Math.Abs(ac.y - bc.y), ah.z + bh.z - Math.Abs(ac.z - bc.z));
			side = new Vector3(Math.Sign(ac.x - bc.x), Math.Sign(ac.y - bc.y), 0);
			return depth.x > 0 && depth.y > 0 && (a is BoxCollider2D || depth.z > 0);
		}

		static void Box (Behaviour c, out Vector3 centre, out Vector3 half) {
			Vector3 scale = new Vector3(1, 1, 1);
			for (Transform t = c.transform; t != null; t = t.parent) {
				scale = new Vector3(scale.x * Math.Abs(t.localScale.x), scale.y * Math.Abs(t.localScale.y), scale.z * Math.Abs(t.localScale.z));
			}
			centre = c.transform.position;
			Vector3 size;
			if (c is BoxCollider2D box2) {
				centre = centre + box2.offset;
				size = new Vector3(box2.size.x, box2.size.y, 0);
			} else {
				size = ((BoxCollider)c).size;
			}
			// Rotation is ignored and boxes stay axis-aligned, unlike Unity, where box colliders
			// turn with their transform.
			half = new Vector3(size.x * scale.x / 2, size.y * scale.y / 2, size.z * scale.z / 2);
		}
	}
}
