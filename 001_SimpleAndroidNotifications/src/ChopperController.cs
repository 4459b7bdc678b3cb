using UnityEngine;

/// <summary>
/// Rotor speed of a helicopter (or of the UFO): PropellerRPM follows the throttle, 0 to 100 at
/// full throttle, spooling up or down by spoolRate per second.
/// </summary>
public class ChopperController : MonoBehaviour
{
	[HideInInspector]
	public float PropellerRPM;

	public float spoolRate = 25f;

	void Update()
	{
		float rpmHasToBe = Mathf.Clamp01(TGAircraftFacade.getThrottle()) * 100f;
		PropellerRPM = Mathf.MoveTowards(PropellerRPM, rpmHasToBe, spoolRate * Time.deltaTime);
	}
}
