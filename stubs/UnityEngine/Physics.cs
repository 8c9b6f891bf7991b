// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// the plainest physics that lets the cars drive: one flat ground at y = 0, bodies moved by their velocity,
// wheels grounded on that plane, raycasts against it. No other collisions.
using System;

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
		// then stay on the ground at y = 0.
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
			if (p.y <= 0f)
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

	public sealed class BoxCollider : Collider { }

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

		// Every rigidbody of an active scene object takes one fixed step.
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody rb in Engine.bodies.ToArray())
			{
				if (rb.m_Destroyed || (object)rb.m_GameObject == null || !rb.m_GameObject.activeInHierarchy) continue;
				rb.Simulate(dt);
			}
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
