// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// the plainest physics that lets the cars drive: one flat ground at y = 0, bodies moved by their velocity,
// wheels grounded on that plane, raycasts against it, and box colliders: a body's boxes are tested against
// the other boxes each fixed step (triggers, then solid contacts that keep the body out).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		FreezeRotationY = 32
	}

	public sealed class Rigidbody : Component
	{
		Vector3 m_Velocity;
		Vector3 m_AngularVelocity;
		Vector3 m_CenterOfMass;
		bool m_UseGravity = true;
		bool m_IsKinematic;
		RigidbodyConstraints m_Constraints;
		// The triggers and solid colliders its boxes overlapped at the last fixed step.
		internal readonly HashSet<Collider> m_Triggers = new HashSet<Collider>();
		internal readonly Dictionary<Collider, Collision> m_Touching = new Dictionary<Collider, Collision>();

		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public Vector3 angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public RigidbodyConstraints constraints { get { return m_Constraints; } set { m_Constraints = value; } }
		public Vector3 centerOfMass { get { return m_CenterOfMass; } set { m_CenterOfMass = value; } }

		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return m_Velocity + Vector3.Cross(m_AngularVelocity, worldPoint - transform.TransformPoint(m_CenterOfMass));
		}

		public void Sleep() { m_Velocity = Vector3.zero; m_AngularVelocity = Vector3.zero; }

		// One fixed step: gravity, Unity's default angular drag (0.05) and top spin (7 rad/s), move, rotate,
		// then stay on the ground at y = 0 (a body put far below it, as a kicked-out car is, stays there).
		internal void Simulate(float dt)
		{
			if (m_IsKinematic) return;
			Vector3 v = m_Velocity;
			Vector3 w = m_AngularVelocity;
			if (m_UseGravity) v += Physics.gravity * dt;
			w *= Mathf.Clamp01(1f - 0.05f * dt);
			if (w.magnitude > 7f) w = w.normalized * 7f;
			if ((m_Constraints & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
			Transform t = transform;
			Vector3 p = t.position + v * dt;
			float wm = w.magnitude;
			if (wm > 0f) t.rotation = Quaternion.AngleAxis(wm * dt * Mathf.Rad2Deg, w / wm) * t.rotation;
			if (p.y <= 0f && t.position.y > -1f)
			{
				p.y = 0f;
				if (v.y < 0f) v.y = 0f;
			}
			t.position = p;
			m_Velocity = v;
			m_AngularVelocity = w;
		}
	}

	public class Collider : Component
	{
		bool m_IsTrigger;

		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public sealed class BoxCollider : Collider
	{
		Vector3 m_Center;
		Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }

		// The box in the world: centre, unit axes and half sizes.
		internal Vector3 worldCenter { get { return transform.TransformPoint(m_Center); } }
		internal Vector3[] Axes() { Transform t = transform; return new[] { t.right, t.up, t.forward }; }
		internal Vector3 Half() { return Abs(Vector3.Scale(m_Size, transform.lossyScale)) * 0.5f; }

		// The nearest rigidbody on the object or above it: the body this box moves with.
		internal Rigidbody Body()
		{
			for (Transform t = transform; (object)t != null; t = t.parent)
			{
				Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
				if ((object)rb != null) return rb;
			}
			return null;
		}
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
	}

	public struct WheelFrictionCurve
	{
		float m_ExtremumSlip, m_ExtremumValue, m_AsymptoteSlip, m_AsymptoteValue, m_Stiffness;

		public float extremumSlip { get { return m_ExtremumSlip; } set { m_ExtremumSlip = value; } }
		public float extremumValue { get { return m_ExtremumValue; } set { m_ExtremumValue = value; } }
		public float asymptoteSlip { get { return m_AsymptoteSlip; } set { m_AsymptoteSlip = value; } }
		public float asymptoteValue { get { return m_AsymptoteValue; } set { m_AsymptoteValue = value; } }
		public float stiffness { get { return m_Stiffness; } set { m_Stiffness = value; } }
	}

	public struct WheelHit
	{
		Vector3 m_Point, m_Normal;

		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
	}

	// Grounded when its lowest reach (centre - radius - suspension) is at or below the ground y = 0.
	public sealed class WheelCollider : Collider
	{
		const float GroundTolerance = 0.01f;

		float m_Radius = 0.5f;
		float m_SuspensionDistance = 0.3f;
		JointSpring m_SuspensionSpring = new JointSpring { spring = 2, damper = 0 };
		WheelFrictionCurve m_ForwardFriction;
		WheelFrictionCurve m_SidewaysFriction;

		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float suspensionDistance { get { return m_SuspensionDistance; } set { m_SuspensionDistance = value; } }
		public JointSpring suspensionSpring { get { return m_SuspensionSpring; } set { m_SuspensionSpring = value; } }
		public WheelFrictionCurve forwardFriction { get { return m_ForwardFriction; } set { m_ForwardFriction = value; } }
		public WheelFrictionCurve sidewaysFriction { get { return m_SidewaysFriction; } set { m_SidewaysFriction = value; } }

		public bool isGrounded
		{
			get
			{
				if (!gameObject.activeInHierarchy) return false;
				return transform.position.y - m_Radius - m_SuspensionDistance <= GroundTolerance;
			}
		}

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (!isGrounded) return false;
			Vector3 c = transform.position;
			hit.point = new Vector3(c.x, 0f, c.z);
			hit.normal = Vector3.up;
			return true;
		}
	}

	public struct RaycastHit
	{
		float m_Distance;

		public float distance { get { return m_Distance; } set { m_Distance = value; } }
	}

	public struct ContactPoint
	{
		internal Vector3 m_Point;
		internal Collider m_OtherCollider;

		public Vector3 point { get { return m_Point; } }
		public Collider otherCollider { get { return m_OtherCollider; } }
	}

	public class Collision
	{
		internal ContactPoint[] m_Contacts = new ContactPoint[0];

		public ContactPoint[] contacts { get { return m_Contacts; } }
	}

	public class Physics
	{
		internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// Every rigidbody of an active scene object takes one fixed step, then the contacts of its boxes.
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody rb in Engine.bodies.ToArray())
			{
				if (rb.m_Destroyed || (object)rb.m_GameObject == null || !rb.m_GameObject.activeInHierarchy) continue;
				rb.Simulate(dt);
			}
			Collide();
		}

		// Each body's boxes against the other active boxes. All overlaps are found first; then each body
		// is moved out of the solid ones (half the way when the other is a body too), loses its velocity
		// into them (half the closing velocity against a body), and is sent OnTriggerEnter on entering a
		// trigger, OnCollisionEnter/Stay/Exit.
		static void Collide()
		{
			List<BoxCollider> live = Engine.boxes.FindAll(b => !b.m_Destroyed && b.gameObject.activeInHierarchy);
			Dictionary<BoxCollider, Rigidbody> owner = new Dictionary<BoxCollider, Rigidbody>();
			foreach (BoxCollider b in live) owner[b] = b.Body();
			var found = new List<(Rigidbody, HashSet<Collider>, Dictionary<Collider, Collision>, Vector3, Vector3)>();
			foreach (Rigidbody rb in Engine.bodies.ToArray())
			{
				if (rb.m_Destroyed || !rb.gameObject.activeInHierarchy) continue;
				var triggers = new HashSet<Collider>();
				var touching = new Dictionary<Collider, Collision>();
				Vector3 push = Vector3.zero, dv = Vector3.zero;
				foreach (BoxCollider a in live)
				{
					if (owner[a] != rb) continue;
					foreach (BoxCollider b in live)
					{
						Rigidbody other = owner[b];
						Vector3 normal, point;
						float depth;
						if (other == rb || !Overlap(a, b, out normal, out depth, out point)) continue;
						if (a.isTrigger || b.isTrigger) { triggers.Add(b); continue; }
						Collision c = new Collision();
						c.m_Contacts = new[] { new ContactPoint { m_Point = point, m_OtherCollider = b } };
						touching[b] = c;
						float share = (object)other != null ? 0.5f : 1f;
						push += normal * (depth * share);
						float into = Vector3.Dot(rb.velocity - ((object)other != null ? other.velocity : Vector3.zero), normal);
						if (into < 0f) dv -= normal * (into * share);
					}
				}
				found.Add((rb, triggers, touching, push, dv));
			}
			foreach (var (rb, triggers, touching, push, dv) in found)
			{
				GameObject go = rb.gameObject;
				go.transform.position += push;
				rb.velocity += dv;
				foreach (Collider t in triggers)
					if (!rb.m_Triggers.Contains(t)) go.SendMessage("OnTriggerEnter", t, SendMessageOptions.DontRequireReceiver);
				rb.m_Triggers.Clear();
				rb.m_Triggers.UnionWith(triggers);
				foreach (var pair in touching)
					go.SendMessage(rb.m_Touching.ContainsKey(pair.Key) ? "OnCollisionStay" : "OnCollisionEnter", pair.Value, SendMessageOptions.DontRequireReceiver);
				foreach (var pair in rb.m_Touching)
					if (!touching.ContainsKey(pair.Key)) go.SendMessage("OnCollisionExit", pair.Value, SendMessageOptions.DontRequireReceiver);
				rb.m_Touching.Clear();
				foreach (var pair in touching) rb.m_Touching[pair.Key] = pair.Value;
			}
		}

		// Separating-axis test of two boxes: on overlap, the shallowest way out for a along the ground
		// (which holds both; normal from b to a, depth) and the contact point, the middle of the corners of
		// either box inside the other.
		static bool Overlap(BoxCollider a, BoxCollider b, out Vector3 normal, out float depth, out Vector3 point)
		{
			normal = point = Vector3.zero;
			depth = 0f;
			Vector3 ca = a.worldCenter, cb = b.worldCenter, ha = a.Half(), hb = b.Half();
			Vector3 d = ca - cb;
			if (d.magnitude > ha.magnitude + hb.magnitude) return false;
			Vector3[] ua = a.Axes(), ub = b.Axes();
			List<Vector3> axes = new List<Vector3>(ua);
			axes.AddRange(ub);
			foreach (Vector3 x in ua)
				foreach (Vector3 y in ub) axes.Add(Vector3.Cross(x, y));
			float best = float.MaxValue;
			foreach (Vector3 axis in axes)
			{
				if (axis.sqrMagnitude < 1e-6f) continue;
				Vector3 l = axis.normalized;
				float dl = Vector3.Dot(d, l);
				float overlap = Reach(ua, ha, l) + Reach(ub, hb, l) - Math.Abs(dl);
				if (overlap <= 0f) return false;
				if (overlap < best && Math.Abs(l.y) < 0.7f) { best = overlap; normal = dl < 0f ? -l : l; }
			}
			if (best < float.MaxValue) depth = best;
			int n = Corners(ca, ua, ha, cb, ub, hb, ref point) + Corners(cb, ub, hb, ca, ua, ha, ref point);
			point = n > 0 ? point / n : ca - normal * (Reach(ua, ha, normal) - depth * 0.5f);
			return true;
		}

		// Half the box's extent along the unit axis l.
		static float Reach(Vector3[] u, Vector3 h, Vector3 l)
		{
			return h.x * Math.Abs(Vector3.Dot(u[0], l)) + h.y * Math.Abs(Vector3.Dot(u[1], l)) + h.z * Math.Abs(Vector3.Dot(u[2], l));
		}

		// Adds up the corners of the first box that lie inside the second; returns how many.
		static int Corners(Vector3 c, Vector3[] u, Vector3 h, Vector3 c2, Vector3[] u2, Vector3 h2, ref Vector3 sum)
		{
			int n = 0;
			for (int i = 0; i < 8; i++)
			{
				Vector3 p = c + u[0] * ((i & 1) == 0 ? -h.x : h.x) + u[1] * ((i & 2) == 0 ? -h.y : h.y) + u[2] * ((i & 4) == 0 ? -h.z : h.z);
				Vector3 q = p - c2;
				if (Math.Abs(Vector3.Dot(q, u2[0])) <= h2.x && Math.Abs(Vector3.Dot(q, u2[1])) <= h2.y && Math.Abs(Vector3.Dot(q, u2[2])) <= h2.z)
				{
					sum += p;
					n++;
				}
			}
			return n;
		}

		// The ground plane y = 0, hit from above; the layer mask is not consulted (the ground is on every layer).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 o = ray.origin, d = ray.direction;
			if (o.y < 0f || d.y >= 0f) return false;
			float t = -o.y / d.y;
			if (t > distance) return false;
			hitInfo.distance = t;
			return true;
		}
	}
}
