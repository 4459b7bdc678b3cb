using UnityEngine;

// Rotor speed of a helicopter (or of the UFO): 0 to 100 at full throttle.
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
