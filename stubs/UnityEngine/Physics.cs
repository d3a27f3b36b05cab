// Stand-in for the Unity engine (not served by any registry): colliders, bodies and rays. Motion,
// not a physics engine: a body with wheels moves along its heading at a speed that its wheels'
// torque raises and brakes lower, turns with its front wheels, and falls while nothing lies under it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// A box the size of its object's scale, centred on the object and lined up with the world axes.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody != null) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 c = transform.position, s = transform.lossyScale;
			float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { direction.x, direction.y, direction.z };
			float[] h = { Math.Abs(s.x) / 2, Math.Abs(s.y) / 2, Math.Abs(s.z) / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > h[i]) { distance = 0; return false; } continue; }
				float t1 = (-h[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near > 0 && near <= far;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 d = transform.position - other.transform.position, a = transform.lossyScale, b = other.transform.lossyScale;
			return Math.Abs(d.x) * 2 < Math.Abs(a.x) + Math.Abs(b.x) && Math.Abs(d.y) * 2 < Math.Abs(a.y) + Math.Abs(b.y)
				&& Math.Abs(d.z) * 2 < Math.Abs(a.z) + Math.Abs(b.z);
		}
	}

	public class BoxCollider : Collider { }

	/// <summary>
	/// A wheel of a body: its torques drive the body; it is grounded while a collider lies within its
	/// radius under it, and its rpm follows the body's speed. Rays and overlaps pass through it.
	/// </summary>
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float radius = 0.5f;
		public float rpm { get; internal set; }
		public bool isGrounded { get; internal set; }
	}

	public struct WheelHit { }

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public float mass = 1;
		internal float speed, fallSpeed;

		internal void Move(float dt)
		{
			WheelCollider[] wheels = gameObject.GetComponentsInChildren<WheelCollider>();
			float fall = float.PositiveInfinity;
			bool grounded = false;
			RaycastHit hit;
			foreach (WheelCollider w in wheels)
			{
				bool below = Physics.Raycast(w.transform.position, -Vector3.up, out hit, float.PositiveInfinity);
				w.isGrounded = below && hit.distance <= w.radius + 0.01f;
				grounded |= w.isGrounded;
				if (below) fall = Math.Min(fall, Math.Max(0, hit.distance - w.radius));
			}
			if (wheels.Length == 0 && Physics.Raycast(transform.position, -Vector3.up, out hit, float.PositiveInfinity))
			{
				fall = Math.Max(0, hit.distance - Math.Abs(transform.lossyScale.y) / 2);
				grounded = fall <= 0.01f;
			}
			if (!grounded)
			{
				fallSpeed += 9.81f * dt;
				transform.position = transform.position - Vector3.up * Math.Min(fallSpeed * dt, fall);
				return;
			}
			fallSpeed = 0;
			if (wheels.Length == 0) return;

			// Torque raises the speed, brakes and rolling lower it.
			speed += wheels.Sum(w => w.motorTorque) / mass * dt - speed * 0.3f * dt;
			float slow = (wheels.Sum(w => w.brakeTorque) / mass * 30 + 0.2f) * dt;
			speed = Math.Abs(speed) <= slow ? 0 : speed - Math.Sign(speed) * slow;

			// Turns by the front wheels' mean steer angle over the wheel base.
			float[] z = wheels.Select(w => transform.InverseTransformPoint(w.transform.position).z).ToArray();
			WheelCollider[] front = wheels.Where((w, i) => z[i] > 0).ToArray();
			float steer = front.Length > 0 ? front.Average(w => w.steerAngle) : 0;
			float wheelBase = Math.Max(1, z.Max() - z.Min());
			transform.rotation = Quaternion.Euler(0, steer * speed * dt / wheelBase, 0) * transform.rotation;
			Vector3 f = transform.forward;
			f.y = 0;
			transform.position = transform.position + f.normalized * speed * dt;
			foreach (WheelCollider w in wheels) w.rpm = speed / (2 * Mathf.PI * w.radius) * 60;
		}
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Collider thisCollider, otherCollider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static Collider[] Colliders()
		{
			return Engine.Objects().SelectMany(o => o.components.OfType<Collider>()).Where(c => !(c is WheelCollider)).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }

		/// <summary>
		/// The nearest active collider along the ray; a ray that starts inside a box does not hit it.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			float d;
			foreach (Collider c in Colliders())
				if (c.Hit(origin, direction, out d) && d <= maxDistance && d < hit.distance)
					hit = new RaycastHit { collider = c, distance = d, point = origin + direction * d };
			return hit.collider != null;
		}

		/// <summary>
		/// Moves the bodies, then raises OnTriggerEnter or OnCollisionEnter once per new overlap of
		/// colliders that belong to different bodies.
		/// </summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Engine.Objects().Select(o => o.rigidbody).Where(r => r != null))
				body.Move(Time.deltaTime);
			Collider[] all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (ra == rb || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
					else { Send(a, "OnCollisionEnter", Contact(a, b)); Send(b, "OnCollisionEnter", Contact(b, a)); }
				}
			touching = now;
		}

		static Collision Contact(Collider self, Collider other)
		{
			return new Collision { collider = other, contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other } } };
		}

		static void Send(Collider c, string message, object value)
		{
			if (!c.gameObject.activeInHierarchy) return;
			c.gameObject.SendMessage(message, value);
			Rigidbody body = c.attachedRigidbody;
			if (body != null && body.gameObject != c.gameObject) body.gameObject.SendMessage(message, value);
		}
	}
}
