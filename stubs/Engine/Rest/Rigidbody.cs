// Stand-in for the Unity engine: Rigidbody and its enums (RigidbodyConstraints,
// RigidbodyInterpolation, CollisionDetectionMode, ForceMode), integrated without collisions.
using System;
using System.Collections.Generic;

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

	public enum RigidbodyInterpolation
	{
		None = 0,
		Interpolate = 1,
		Extrapolate = 2
	}

	public enum CollisionDetectionMode
	{
		Discrete = 0,
		Continuous = 1,
		ContinuousDynamic = 2,
		ContinuousSpeculative = 3
	}

	/// <summary>How a force is applied: over the step with or without mass, or at once.</summary>
	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	/// <summary>
	/// A body that Physics.Simulate moves: gravity, forces and torques (inertia taken as the mass
	/// on every axis), drag as velocity *= 1 / (1 + drag * step), constraints on world axes.
	/// Bodies do not collide with each other; grounded wheels hold the body on the ground.
	/// </summary>
	public class Rigidbody : Component
	{
		private float m_Mass = 1f;
		private Vector3 m_Velocity = new Vector3(0f, 0f, 0f);
		private Vector3 m_AngularVelocity = new Vector3(0f, 0f, 0f);
		private Vector3 m_CenterOfMass = new Vector3(0f, 0f, 0f);
		private Vector3 m_Force = new Vector3(0f, 0f, 0f);
		private Vector3 m_Torque = new Vector3(0f, 0f, 0f);
		/// <summary>Limit of the angular speed in radians per second (the engine's default).</summary>
		private const float MaxAngularVelocity = 7f;

		public Rigidbody()
		{
			Registry<Rigidbody>.Add(this);
		}

		internal override void OnInstantiated(Component source)
		{
			base.OnInstantiated(source);
			Registry<Rigidbody>.Add(this);
		}

		public float mass
		{
			get { return m_Mass; }
			set { m_Mass = MathF.Max(value, 1e-7f); }
		}

		public float drag { get; set; } = 0f;

		public float angularDrag { get; set; } = 0.05f;

		public bool isKinematic { get; set; }

		public RigidbodyConstraints constraints { get; set; } = RigidbodyConstraints.None;

		public RigidbodyInterpolation interpolation { get; set; } = RigidbodyInterpolation.None;

		public CollisionDetectionMode collisionDetectionMode { get; set; } = CollisionDetectionMode.Discrete;

		/// <summary>World velocity of the centre of mass.</summary>
		public Vector3 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; }
		}

		/// <summary>World angular velocity in radians per second.</summary>
		public Vector3 angularVelocity
		{
			get { return m_AngularVelocity; }
			set { m_AngularVelocity = value; }
		}

		/// <summary>Centre of mass in the body's local space.</summary>
		public Vector3 centerOfMass
		{
			get { return m_CenterOfMass; }
			set { m_CenterOfMass = value; }
		}

		/// <summary>Set on constraints: true freezes rotation on all axes.</summary>
		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set
			{
				if (value) constraints |= RigidbodyConstraints.FreezeRotation;
				else constraints &= ~RigidbodyConstraints.FreezeRotation;
			}
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: m_Force += force; break;
				case ForceMode.Acceleration: m_Force += force * m_Mass; break;
				case ForceMode.Impulse: m_Velocity += force / m_Mass; break;
				case ForceMode.VelocityChange: m_Velocity += force; break;
			}
		}

		/// <summary>A force given in the body's local axes.</summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			AddForce(transform.rotation * force, mode);
		}

		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force: m_Torque += torque; break;
				case ForceMode.Acceleration: m_Torque += torque * m_Mass; break;
				case ForceMode.Impulse: m_AngularVelocity += torque / m_Mass; break;
				case ForceMode.VelocityChange: m_AngularVelocity += torque; break;
			}
		}

		/// <summary>A torque given in the body's local axes.</summary>
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			AddTorque(transform.rotation * torque, mode);
		}

		/// <summary>One fixed step of this body (called by Physics.Simulate).</summary>
		internal void Step(float dt, List<WheelCollider> wheels)
		{
			Transform t = transform;
			if (isKinematic)
			{
				ClearAccumulators();
				if (wheels != null) foreach (WheelCollider wheel in wheels) wheel.ProbeGround(this, 0f);
				return;
			}

			if (wheels != null) AddWheelForces(wheels);

			// Linear and angular acceleration (inertia = mass on each axis).
			Vector3 acc = m_Force / m_Mass;
			acc += Physics.gravity;
			m_Velocity += acc * dt;
			m_AngularVelocity += (m_Torque / m_Mass) * dt;
			ClearAccumulators();

			m_Velocity *= 1f / (1f + drag * dt);
			m_AngularVelocity *= 1f / (1f + angularDrag * dt);
			float w = m_AngularVelocity.magnitude;
			if (w > MaxAngularVelocity) m_AngularVelocity *= MaxAngularVelocity / w;
			ApplyConstraints();

			// Move the centre of mass, turn about it.
			Quaternion rot = t.rotation;
			Vector3 com = t.position + rot * m_CenterOfMass;
			com += m_Velocity * dt;
			w = m_AngularVelocity.magnitude;
			if (w > 1e-9f)
			{
				Vector3 axis = m_AngularVelocity / w;
				rot = Quaternion.AngleAxis(w * dt * (180f / MathF.PI), axis) * rot;
			}
			Vector3 pos = com - rot * m_CenterOfMass;
			Vector3 old = t.position;
			RigidbodyConstraints c = constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) pos.x = old.x;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) pos.y = old.y;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) pos.z = old.z;
			t.position = pos;
			if ((c & RigidbodyConstraints.FreezeRotation) != RigidbodyConstraints.FreezeRotation) t.rotation = rot;

			if (wheels != null) HoldOnGround(wheels, dt);
		}

		private void ClearAccumulators()
		{
			m_Force = new Vector3(0f, 0f, 0f);
			m_Torque = new Vector3(0f, 0f, 0f);
		}

		private void ApplyConstraints()
		{
			RigidbodyConstraints c = constraints;
			if ((c & RigidbodyConstraints.FreezePositionX) != 0) m_Velocity.x = 0f;
			if ((c & RigidbodyConstraints.FreezePositionY) != 0) m_Velocity.y = 0f;
			if ((c & RigidbodyConstraints.FreezePositionZ) != 0) m_Velocity.z = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationX) != 0) m_AngularVelocity.x = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationY) != 0) m_AngularVelocity.y = 0f;
			if ((c & RigidbodyConstraints.FreezeRotationZ) != 0) m_AngularVelocity.z = 0f;
		}

		/// <summary>Motor torque pushes along each wheel grounded at the last step.</summary>
		private void AddWheelForces(List<WheelCollider> wheels)
		{
			foreach (WheelCollider w in wheels)
			{
				if (!w.isGrounded || w.radius <= 0f) continue;
				if (w.motorTorque != 0f) m_Force += w.RollDirection * (w.motorTorque / w.radius);
			}
		}

		/// <summary>Lifts the body so no grounded wheel sinks below its ground, and stops it falling.</summary>
		private void HoldOnGround(List<WheelCollider> wheels, float dt)
		{
			float extraUp = MathF.Max(0f, -m_Velocity.y * dt) + 0.01f;
			float lift = 0f;
			foreach (WheelCollider w in wheels)
			{
				float distance = w.ProbeGround(this, extraUp);
				if (!w.isGrounded) continue;
				float sink = w.radius - distance;
				if (sink > lift) lift = sink;
			}
			if (lift > 0f)
			{
				transform.position = transform.position + new Vector3(0f, lift, 0f);
				if (m_Velocity.y < 0f) m_Velocity.y = 0f;
			}
		}
	}
}
