using UnityEngine;

// The facade sets the inputs (-1..1, trims already added); the flight model (TGAircraft) and the
// surface mixers read the axes.
public class AirplaneController : MonoBehaviour
{
	public float inputAileron;
	public float inputElevator;
	public float inputRudder;

	// The inputs smoothed over about a tenth of a second.
	[HideInInspector]
	public float axisAileron;
	[HideInInspector]
	public float axisElevator;
	private float axisRudder;

	public float hudElevatorTrim;
	public float hudRudderAxisTrim;

	// Added by the aircraft's mixers (for example aileron into the elevators).
	[HideInInspector]
	public float elevatorLeftPlusDeflection, elevatorRightPlusDeflection;
	[HideInInspector]
	public float rudderLeftPlusDeflection, rudderRightPlusDeflection;

	// Read by the flight model (TGAircraft.spoilersOn); spoilersShown only poses the panels.
	public bool spoilersON;
	private bool spoilersShown;

	// Aileron, left/right elevator, left/right rudder, spoilers, then the clip of TGExtra's part.
	// A clip's normalized time 0.5 is neutral, 0 and 1 the full deflections.
	public string[] animationNames;

	private Animation animAircraft;

	void Start()
	{
		animAircraft = GetComponentInChildren<Animation>();
	}

	void FixedUpdate()
	{
		float blend = Time.deltaTime * 10;
		axisAileron = Mathf.Lerp(axisAileron, inputAileron, blend);
		axisElevator = Mathf.Lerp(axisElevator, inputElevator, blend);
		axisRudder = Mathf.Lerp(axisRudder, inputRudder, blend);

		poseSurface(0, axisAileron);
		poseSurface(1, axisElevator + elevatorLeftPlusDeflection);
		poseSurface(2, axisElevator + elevatorRightPlusDeflection);
		poseSurface(3, axisRudder + rudderLeftPlusDeflection);
		poseSurface(4, axisRudder + rudderRightPlusDeflection);
		poseSurface(5, spoilersShown ? 1 : -1);
	}

	// The last entry is TGExtra's clip, never a surface.
	private void poseSurface(int index, float deflection)
	{
		if (animAircraft == null || index >= animationNames.Length - 1)
		{
			return;
		}
		AnimationState state = animAircraft[animationNames[index]];
		if (state != null)
		{
			state.normalizedTime = 0.5f + 0.5f * Mathf.Clamp(deflection, -1, 1);
		}
	}

	public void setSpoilerOn(bool on)
	{
		spoilersON = on;
		setSpoilerHud(on);
	}

	public void setSpoilerHud(bool on)
	{
		spoilersShown = on;
	}
}
