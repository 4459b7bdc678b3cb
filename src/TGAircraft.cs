using UnityEngine;
using TGAircraftBuilder;

// Publishes the airspeed and the altitude the HUD and the autopilot read. Speeds: IAS and
// verticalSpeed in km/h, speed and magnitudeRigidbody in m/s.
public class TGAircraft : MonoBehaviour
{
	public static TGAircraft aircraft;
	public static Transform aircraftTransform;

	// Height of the ground under the aircraft.
	public static float altimeterCorrection;

	public GameObject shadowPrefab;

	public TGAircraftCreator aircraftCreator;
	public TGAircraftInfo aircraftInfo;
	public GearManager gearManager;
	public FlapManager flapManager;
	public ReverseManager reverseManager;
	public TGEnginesManager engineManager;
	public TGWheelsManager wheelsManager;
	public TGMainWheels mainWheels;
	public TGDestroyAircraft destroyAircraft;
	public AirplaneController airplaneController;
	public TGCameraManager cameraManager;
	public GameObject centerOfMass;
	[HideInInspector]
	public TGAutoPilot autoPilot;
	[HideInInspector]
	public Light directionalLight;

	// The airspeed (m/s) full throttle holds in level, clean flight: thrust matches drag there.
	public float m_MaxEnginePower = 245;
	// Pitch and roll, rad/s² at full deflection and CONTROL_SPEED (angularDrag damps them).
	public float m_PitchEffect = 1.2f;
	public float m_RollEffect = 2;
	// Yaw a bank adds, toward the lower wing.
	public float m_BankedTurnEffect = 0.3f;

	public bool gearDown = true;
	public bool IsSkiHelicopter;

	// Level speed at full throttle, km/h.
	[HideInInspector]
	public float maxIAS;
	// Ground speed along the nose, m/s.
	[HideInInspector]
	public float speed;
	// Physics steps flown.
	[HideInInspector]
	public int ctd;

	// Held once, under the facade's name (the flight model writes them there) or the controller's.
	public Rigidbody myBody { get { return TGAircraftFacade.aircraftRigidBody; } }
	public int IAS { get { return (int)TGAircraftFacade.IAS; } }
	public float verticalSpeed { get { return TGAircraftFacade.verticalSpeed; } }
	public float magnitudeRigidbody { get { return TGAircraftFacade.magnitudeRigidBody; } }
	public bool spoilersOn { get { return airplaneController.spoilersON; } }

	private const float G = 9.81f;
	// Lift per (m/s)² of airspeed and unit of lift coefficient, in m/s².
	private const float LIFT = 0.0032f;
	// Drag per (m/s)² of airspeed (clean airplane) and per lift coefficient squared (induced).
	private const float DRAG = 0.00005f;
	private const float INDUCED_DRAG = 0.045f;
	// Lift coefficient at zero angle of attack, and its rise per radian.
	private const float LIFT_ZERO = 0.25f;
	private const float LIFT_SLOPE = 5.5f;
	// Angle of attack (rad) where the wing stalls; the lift it adds is gone at twice this angle.
	private const float STALL = 0.3f;
	// Airspeed (m/s) at which the controls have their full effect.
	private const float CONTROL_SPEED = 60;
	private const float PITCH_STABILITY = 4;
	private const float YAW_STABILITY = 3;
	private const float RUDDER_EFFECT = 0.6f;
	private const float ROLLING_RESISTANCE = 0.2f;
	private const float BRAKES = 4;

	private bool flying;
	private float groundClearance;
	private int groundMask;

	void Awake()
	{
		aircraft = this;
		aircraftTransform = transform;
		TGAircraftFacade.aircraftRigidBody = GetComponent<Rigidbody>();
	}

	// Only a scene with the facade (the game scene) starts the flight.
	void Start()
	{
		foreach (Light light in FindObjectsOfType<Light>())
		{
			if (light.type == LightType.Directional)
			{
				directionalLight = light;
			}
		}

		TGAircraftFacade facade = FindObjectOfType<TGAircraftFacade>();
		if (facade == null)
		{
			return;
		}

		aircraftCreator.install(shadowPrefab);
		autoPilot = GetComponent<TGAutoPilot>();

		for (int i = 0; i < mainWheels.gearSusp.Length; i++)
		{
			mainWheels.gearSusp[i].Initialize();
		}
		for (int i = 0; i < mainWheels.wheels.Length; i++)
		{
			TGNovaWheel wheel = mainWheels.wheels[i];
			groundClearance = Mathf.Max(groundClearance, transform.position.y - (wheel.transform.position.y - wheel.radius));
		}
		groundMask = ~(1 << LayerMask.NameToLayer("Wheel"));

		facade.Init();
		facade.initFacade();
		flying = true;
	}

	void FixedUpdate()
	{
		if (!flying)
		{
			return;
		}
		ctd++;

		Rigidbody body = myBody;
		Transform t = transform;
		float mass = body.mass;
		bool helicopter = aircraftInfo.aircraftType == AircraftPadrao.Helicopter;
		bool grounded = !wheelsManager.onSky();

		// The air: the body's velocity less the wind, which blows from windDirection at windSpeed
		// km/h, with random gusts as strong as the turbulence.
		float windAngle = TGAircraftFacade.windDirection * Mathf.Deg2Rad;
		Vector3 wind = new Vector3(Mathf.Sin(windAngle), 0, Mathf.Cos(windAngle)) * (-TGAircraftFacade.windSpeed / 3.6f);
		Vector3 air = body.velocity - wind;
		float forward = Vector3.Dot(air, t.forward);
		float up = Vector3.Dot(air, t.up);
		float side = Vector3.Dot(air, t.right);
		float airSpeed = air.magnitude;
		float authority = helicopter ? 1 : Mathf.Min(airSpeed * airSpeed / (CONTROL_SPEED * CONTROL_SPEED), 1.5f);

		// Thrust: forward for airplanes (reverse down to MAX_POWER_REVERSE), up for helicopters,
		// whose rotor holds a hover at half throttle.
		float throttle = Mathf.Clamp(TGAircraftFacade.getThrottle(), TGAircraftFacade.MAX_POWER_REVERSE, 1);
		if (helicopter)
		{
			body.AddRelativeForce(Vector3.up * throttle * 2 * G * mass);
		}
		else
		{
			body.AddRelativeForce(Vector3.forward * throttle * DRAG * m_MaxEnginePower * m_MaxEnginePower * mass);
		}

		// Lift grows with the square of the airspeed along the nose and with the angle of attack
		// and the flaps; spoilers spoil part of it. Drag: gear, flaps and spoilers add to it.
		float flaps = flapManager.getFlapAngle0To1();
		float alpha = Mathf.Atan2(-up, Mathf.Max(forward, 1));
		float wingAlpha = Mathf.Abs(alpha) < STALL ? alpha : Mathf.Sign(alpha) * STALL * Mathf.Max(0, 2 - Mathf.Abs(alpha) / STALL);
		float lift = helicopter ? 0 : (LIFT_ZERO + LIFT_SLOPE * wingAlpha + 0.5f * flaps) * (spoilersOn ? 0.6f : 1);
		float drag = DRAG * (helicopter ? 50 : 1 + 2 * flaps + (gearDown ? 1 : 0) + (spoilersOn ? 3 : 0)) + INDUCED_DRAG * LIFT * lift * lift;
		if (airSpeed > 0.1f)
		{
			body.AddForce(Vector3.Cross(air, t.right).normalized * LIFT * forward * Mathf.Abs(forward) * lift * mass);
			body.AddForce(-air.normalized * drag * airSpeed * airSpeed * mass);
		}
		body.AddForce(-t.right * side * 0.5f * mass);
		if (TGAircraftFacade.turbulence > 0)
		{
			body.AddForce(new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * TGAircraftFacade.turbulence * 0.5f * mass);
		}

		// On the wheels: rolling resistance or the brakes against the roll, grip against sliding.
		if (grounded)
		{
			float roll = Vector3.Dot(body.velocity, t.forward);
			float stop = Mathf.Min(TGAircraftFacade.tiresBrake ? BRAKES : ROLLING_RESISTANCE, Mathf.Abs(roll) / Time.deltaTime);
			body.AddForce(-t.forward * Mathf.Sign(roll) * stop * mass);
			body.AddForce(-t.right * Vector3.Dot(body.velocity, t.right) * 5 * mass);
		}

		// Torques, in the aircraft's axes (x: nose down, y: nose right, z: right wing up). The
		// elevator raises the nose, the aileron banks toward the right wing, the rudder yaws
		// right. In flight the nose weathervanes to the angle of attack that holds the aircraft's
		// weight at this airspeed (trimmed for level flight), on the wheels to the ground's; a
		// helicopter levels instead. A bank eases back to the one the aileron holds.
		float bank = -t.right.y;
		float trimAlpha = grounded || forward < 1 ? 0 : Mathf.Clamp(((G / (LIFT * forward * forward)) - LIFT_ZERO - 0.5f * flaps) / LIFT_SLOPE, -STALL, STALL);
		float pitchAngle = helicopter ? Mathf.Asin(Mathf.Clamp(t.forward.y, -1, 1)) : alpha - trimAlpha;
		Vector3 torque = new Vector3(
			-airplaneController.axisElevator * m_PitchEffect + pitchAngle * PITCH_STABILITY,
			airplaneController.inputRudder * RUDDER_EFFECT + bank * m_BankedTurnEffect + Mathf.Atan2(side, Mathf.Max(Mathf.Abs(forward), 1)) * YAW_STABILITY,
			(bank - airplaneController.axisAileron) * m_RollEffect);
		body.AddRelativeTorque(torque * authority * mass);

		RaycastHit hit;
		if (Physics.Raycast(t.position, Vector3.down, out hit, 100000f, groundMask, QueryTriggerInteraction.Ignore))
		{
			altimeterCorrection = hit.point.y;
		}
		TGAircraftFacade.altimeterAltitude = t.position.y - altimeterCorrection - groundClearance;
		TGAircraftFacade.IAS = Mathf.Max(forward, 0) * 3.6f;
		TGAircraftFacade.verticalSpeed = body.velocity.y * 3.6f;
		TGAircraftFacade.magnitudeRigidBody = body.velocity.magnitude;
		speed = Vector3.Dot(body.velocity, t.forward);
		maxIAS = m_MaxEnginePower * 3.6f;
	}
}
