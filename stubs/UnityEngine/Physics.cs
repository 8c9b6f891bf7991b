// Stand-in for the Unity engine (Unity 4.x API) used to run the game on this machine:
// the plainest physics that lets the cars drive: one flat ground at y = 0, bodies moved by their velocity,
// wheels grounded on that plane, raycasts against it. No other collisions.
using System;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public enum ForceMode
	{
		Force = 0,
		Acceleration = 5,
		Impulse = 1,
		VelocityChange = 2
	}

	public sealed class Rigidbody : Component
	{
		Vector3 m_Velocity;
		Vector3 m_AngularVelocity;
		Vector3 m_CenterOfMass;
		Vector3 m_Force;        // accumulated for the next fixed step (already divided by mass)
		Vector3 m_Torque;
		float m_Mass = 1f;
		float m_Drag;
		float m_AngularDrag = 0.05f;
		float m_MaxAngularVelocity = 7f;
		bool m_UseGravity = true;
		bool m_IsKinematic;
		RigidbodyConstraints m_Constraints;

		public Vector3 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public Vector3 angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; } }
		public float mass { get { return m_Mass; } set { m_Mass = Math.Max(1e-7f, value); } }
		public float drag { get { return m_Drag; } set { m_Drag = value; } }
		public float angularDrag { get { return m_AngularDrag; } set { m_AngularDrag = value; } }
		public float maxAngularVelocity { get { return m_MaxAngularVelocity; } set { m_MaxAngularVelocity = value; } }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }
		public RigidbodyConstraints constraints { get { return m_Constraints; } set { m_Constraints = value; } }
		public bool freezeRotation
		{
			get { return (m_Constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { if (value) m_Constraints |= RigidbodyConstraints.FreezeRotation; else m_Constraints &= ~RigidbodyConstraints.FreezeRotation; }
		}
		public Vector3 centerOfMass { get { return m_CenterOfMass; } set { m_CenterOfMass = value; } }
		public Vector3 worldCenterOfMass { get { return transform.TransformPoint(m_CenterOfMass); } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return m_Velocity + Vector3.Cross(m_AngularVelocity, worldPoint - worldCenterOfMass);
		}
		public Vector3 GetRelativePointVelocity(Vector3 relativePoint) { return GetPointVelocity(transform.TransformPoint(relativePoint)); }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: m_Force += force / m_Mass; break;
				case ForceMode.Acceleration: m_Force += force; break;
				case ForceMode.Impulse: m_Velocity += force / m_Mass; break;
				case ForceMode.VelocityChange: m_Velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddTorque(Vector3 torque) { AddTorque(torque, ForceMode.Force); }
		public void AddTorque(Vector3 torque, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: m_Torque += torque / m_Mass; break;
				case ForceMode.Acceleration: m_Torque += torque; break;
				case ForceMode.Impulse: m_AngularVelocity += torque / m_Mass; break;
				case ForceMode.VelocityChange: m_AngularVelocity += torque; break;
			}
		}
		public void AddRelativeTorque(Vector3 torque) { AddTorque(transform.TransformDirection(torque), ForceMode.Force); }
		public void AddRelativeTorque(Vector3 torque, ForceMode mode) { AddTorque(transform.TransformDirection(torque), mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
		}

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

		public void Sleep() { m_Velocity = Vector3.zero; m_AngularVelocity = Vector3.zero; }
		public void WakeUp() { }
		public bool IsSleeping() { return m_Velocity == Vector3.zero && m_AngularVelocity == Vector3.zero; }

		// One fixed step: forces and gravity, drag, move, rotate, then stay on the ground at y = 0.
		internal void Simulate(float dt)
		{
			Vector3 v = m_Velocity + m_Force * dt;
			Vector3 w = m_AngularVelocity + m_Torque * dt;
			m_Force = Vector3.zero;
			m_Torque = Vector3.zero;
			if (m_IsKinematic) return;
			if (m_UseGravity) v += Physics.gravity * dt;
			v *= Mathf.Clamp01(1f - m_Drag * dt);
			w *= Mathf.Clamp01(1f - m_AngularDrag * dt);
			if (w.magnitude > m_MaxAngularVelocity) w = w.normalized * m_MaxAngularVelocity;
			RigidbodyConstraints c = m_Constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0) w.x = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0) w.y = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) w.z = 0f;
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
		bool m_Enabled = true;
		bool m_IsTrigger;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }

		internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}

	public sealed class BoxCollider : Collider
	{
		Vector3 m_Center;
		Vector3 m_Size = Vector3.one;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
		public float targetPosition;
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
		Vector3 m_Point, m_Normal, m_ForwardDir, m_SidewaysDir;
		float m_Force, m_ForwardSlip, m_SidewaysSlip;
		Collider m_Collider;

		public Collider collider { get { return m_Collider; } set { m_Collider = value; } }
		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public Vector3 forwardDir { get { return m_ForwardDir; } set { m_ForwardDir = value; } }
		public Vector3 sidewaysDir { get { return m_SidewaysDir; } set { m_SidewaysDir = value; } }
		public float force { get { return m_Force; } set { m_Force = value; } }
		public float forwardSlip { get { return m_ForwardSlip; } set { m_ForwardSlip = value; } }
		public float sidewaysSlip { get { return m_SidewaysSlip; } set { m_SidewaysSlip = value; } }
	}

	// Grounded when its lowest reach (centre - radius - suspension) is at or below the ground y = 0.
	public sealed class WheelCollider : Collider
	{
		const float GroundTolerance = 0.01f;

		Vector3 m_Center;
		float m_Radius = 0.5f;
		float m_SuspensionDistance = 0.3f;
		float m_Mass = 1f;
		JointSpring m_SuspensionSpring = new JointSpring { spring = 2, damper = 0 };
		WheelFrictionCurve m_ForwardFriction;
		WheelFrictionCurve m_SidewaysFriction;
		float m_MotorTorque, m_BrakeTorque, m_SteerAngle;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }
		public float radius { get { return m_Radius; } set { m_Radius = value; } }
		public float suspensionDistance { get { return m_SuspensionDistance; } set { m_SuspensionDistance = value; } }
		public JointSpring suspensionSpring { get { return m_SuspensionSpring; } set { m_SuspensionSpring = value; } }
		public WheelFrictionCurve forwardFriction { get { return m_ForwardFriction; } set { m_ForwardFriction = value; } }
		public WheelFrictionCurve sidewaysFriction { get { return m_SidewaysFriction; } set { m_SidewaysFriction = value; } }
		public float mass { get { return m_Mass; } set { m_Mass = value; } }
		public float motorTorque { get { return m_MotorTorque; } set { m_MotorTorque = value; } }
		public float brakeTorque { get { return m_BrakeTorque; } set { m_BrakeTorque = value; } }
		public float steerAngle { get { return m_SteerAngle; } set { m_SteerAngle = value; } }

		Vector3 WorldCenter { get { return transform.TransformPoint(m_Center); } }

		public bool isGrounded
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy) return false;
				return WorldCenter.y - m_Radius - m_SuspensionDistance <= GroundTolerance;
			}
		}

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			if (!isGrounded) return false;
			Vector3 c = WorldCenter;
			Vector3 fwd = Quaternion.AngleAxis(m_SteerAngle, Vector3.up) * transform.forward;
			fwd.y = 0f;
			fwd = fwd.normalized;
			hit.point = new Vector3(c.x, 0f, c.z);
			hit.normal = Vector3.up;
			hit.forwardDir = fwd;
			hit.sidewaysDir = Vector3.Cross(Vector3.up, fwd);
			hit.force = m_SuspensionSpring.spring * Math.Max(0f, m_Radius + m_SuspensionDistance - c.y);
			return true;
		}

		// Rotation speed in revolutions per minute, from the body's velocity at the wheel.
		public float rpm
		{
			get
			{
				Rigidbody rb = attachedRigidbody;
				if (rb == null || m_Radius <= 0f) return 0f;
				Vector3 fwd = Quaternion.AngleAxis(m_SteerAngle, transform.up) * transform.forward;
				float speed = Vector3.Dot(rb.GetPointVelocity(WorldCenter), fwd);
				return speed / (2f * Mathf.PI * m_Radius) * 60f;
			}
		}
	}

	public struct RaycastHit
	{
		Vector3 m_Point, m_Normal;
		float m_Distance;
		Collider m_Collider;

		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
		public Rigidbody rigidbody { get { return m_Collider == null ? null : m_Collider.attachedRigidbody; } }
	}

	public struct ContactPoint
	{
		internal Vector3 m_Point, m_Normal;
		internal Collider m_ThisCollider, m_OtherCollider;

		public Vector3 point { get { return m_Point; } }
		public Vector3 normal { get { return m_Normal; } }
		public Collider thisCollider { get { return m_ThisCollider; } }
		public Collider otherCollider { get { return m_OtherCollider; } }
	}

	public class Collision
	{
		internal ContactPoint[] m_Contacts = new ContactPoint[0];
		internal Collider m_Collider;
		internal Vector3 m_RelativeVelocity;

		public ContactPoint[] contacts { get { return m_Contacts; } }
		public Collider collider { get { return m_Collider; } }
		public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
		public Rigidbody rigidbody { get { return m_Collider == null ? null : m_Collider.attachedRigidbody; } }
		public Transform transform { get { return m_Collider == null ? null : m_Collider.transform; } }
		public GameObject gameObject { get { return m_Collider == null ? null : m_Collider.gameObject; } }
	}

	public class Physics
	{
		public const int IgnoreRaycastLayer = 4;
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;

		static readonly Vector3 s_DefaultGravity = new Vector3(0f, -9.81f, 0f);
		static Vector3 s_Gravity = s_DefaultGravity;
		public static Vector3 gravity { get { return s_Gravity; } set { s_Gravity = value; } }

		// Every rigidbody of an active scene object takes one fixed step.
		internal static void Simulate(float dt)
		{
			foreach (Rigidbody rb in Engine.bodies.ToArray())
			{
				if (rb.m_Destroyed || (object)rb.m_GameObject == null || !rb.m_GameObject.activeInHierarchy) continue;
				rb.Simulate(dt);
			}
		}

		internal static void Reset() { s_Gravity = s_DefaultGravity; }

		// The ground plane y = 0, hit from above; the layer mask is not consulted (the ground is on every layer).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 o = ray.origin, d = ray.direction;
			if (o.y < 0f || d.y >= 0f) return false;
			float t = -o.y / d.y;
			if (t > distance) return false;
			hitInfo.point = new Vector3(o.x + d.x * t, 0f, o.z + d.z * t);
			hitInfo.normal = Vector3.up;
			hitInfo.distance = t;
			return true;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, float distance, int layerMask) { RaycastHit h; return Raycast(ray, out h, distance, layerMask); }
		public static bool Raycast(Ray ray, float distance) { RaycastHit h; return Raycast(ray, out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray) { RaycastHit h; return Raycast(ray, out h, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, Mathf.Infinity, DefaultRaycastLayers); }
	}
}
