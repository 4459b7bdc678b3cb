// Stand-in for the Unity engine: WheelCollider and JointSpring, reduced to a ground ray
// that holds its body on the ground.
namespace UnityEngine
{
	/// <summary>Spring settings of a suspension: spring force, damper and rest position (0..1).</summary>
	public struct JointSpring
	{
		public float spring;
		public float damper;
		public float targetPosition;
	}

	/// <summary>
	/// A wheel: grounded when a ray straight down from its world centre meets a solid collider
	/// (not of its own body) within radius + suspensionDistance. Physics.Simulate keeps the body of
	/// a grounded wheel from sinking below that ground and turns motor torque into a force along
	/// the wheel.
	/// </summary>
	public class WheelCollider : Collider
	{
		private Vector3 m_Center = new Vector3(0f, 0f, 0f);
		private float m_Radius = 0.5f;
		private float m_SuspensionDistance = 0.3f;
		private JointSpring m_Spring = new JointSpring { spring = 35000f, damper = 4500f, targetPosition = 0.5f };
		private float m_Mass = 20f;

		private bool m_Grounded;

		public Vector3 center { get { return m_Center; } set { m_Center = value; } }

		public float radius { get { return m_Radius; } set { m_Radius = value; } }

		public float suspensionDistance { get { return m_SuspensionDistance; } set { m_SuspensionDistance = value; } }

		public JointSpring suspensionSpring { get { return m_Spring; } set { m_Spring = value; } }

		public float mass { get { return m_Mass; } set { m_Mass = value; } }

		public float motorTorque { get; set; }

		public bool isGrounded { get { return m_Grounded; } }

		/// <summary>World position of the wheel centre.</summary>
		internal Vector3 WorldCenter
		{
			get { return transform.TransformPoint(m_Center); }
		}

		/// <summary>Direction the wheel rolls towards: its forward, kept level.</summary>
		internal Vector3 RollDirection
		{
			get
			{
				Vector3 fwd = transform.forward;
				fwd = new Vector3(fwd.x, 0f, fwd.z);
				return StandInRest.Normalized(fwd);
			}
		}

		internal override Bounds ComputeBounds()
		{
			float d = 2f * m_Radius;
			return new Bounds(WorldCenter, new Vector3(d, d, d));
		}

		/// <summary>
		/// Casts the ground ray; returns the distance from the wheel centre down to the ground
		/// (negative when the centre is below it) or +infinity when nothing is found.
		/// </summary>
		internal float ProbeGround(Rigidbody body, float extraUp)
		{
			float reach = m_Radius + m_SuspensionDistance;
			float up = reach + extraUp;
			Vector3 origin = WorldCenter + new Vector3(0f, up, 0f);
			RaycastHit hit;
			if (!Physics.CastInternal(origin, new Vector3(0f, -1f, 0f), up + reach, Physics.AllLayers, false, body, out hit))
			{
				m_Grounded = false;
				return float.PositiveInfinity;
			}
			float distance = hit.distance - up;
			m_Grounded = distance <= reach;
			return distance;
		}
	}
}
