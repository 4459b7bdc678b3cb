using UnityEngine;

/// <summary>
/// The pilot's controls on the aircraft. The facade sets the inputs (-1..1, trims already added);
/// each physics step the axes follow them, the flight model (TGAircraft) and the surface mixers read
/// the axes, and the control-surface clips are posed from the axes plus the mixers' deflections.
/// </summary>
public class AirplaneController : MonoBehaviour
{
	public float inputAileron;
	public float inputElevator;
	public float inputRudder;

	/// <summary>
	/// The inputs smoothed over about a tenth of a second.
	/// </summary>
	[HideInInspector]
	public float axisAileron;
	[HideInInspector]
	public float axisElevator;
	private float axisRudder;

	public float hudElevatorTrim;
	public float hudRudderAxisTrim;

	/// <summary>
	/// Extra deflection of one surface, added by the aircraft's mixers (for example aileron into
	/// the elevators).
	/// </summary>
	[HideInInspector]
	public float elevatorLeftPlusDeflection, elevatorRightPlusDeflection;
	[HideInInspector]
	public float rudderLeftPlusDeflection, rudderRightPlusDeflection;

	/// <summary>
	/// The spoilers as the flight model reads them (TGAircraft.spoilersOn).
	/// </summary>
	public bool spoilersON;
	private bool spoilersShown;

	/// <summary>
	/// Clips on the aircraft's Animation: aileron, left elevator, right elevator, left rudder, right
	/// rudder, spoilers; the last entry is the clip of the aircraft's extra part (TGExtra). A clip
	/// is posed by its normalized time: 0.5 is neutral, 0 and 1 the full deflections.
	/// </summary>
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

	/// <summary>
	/// Entries that the array does not hold, or clips the Animation does not have, are left alone;
	/// the last entry is never a surface.
	/// </summary>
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

	/// <summary>
	/// Deploys or stows the spoilers: the flag the flight model reads and the panels shown.
	/// </summary>
	public void setSpoilerOn(bool on)
	{
		spoilersON = on;
		setSpoilerHud(on);
	}

	/// <summary>
	/// Shows the spoiler panels deployed or stowed, leaving the flag alone.
	/// </summary>
	public void setSpoilerHud(bool on)
	{
		spoilersShown = on;
	}
}
