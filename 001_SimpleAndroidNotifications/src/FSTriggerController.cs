using UnityEngine;

/// <summary>
/// Trigger volume of a flight-school objective. A waypoint reports the aircraft's passage to the
/// mission; a target (with FSWayPointFollow) is taken down when the aircraft reaches it.
/// </summary>
public class FSTriggerController : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (TGAircraft.aircraft == null || !other.transform.IsChildOf(TGAircraft.aircraftTransform))
		{
			return;
		}

		FSWayPointFollow target = GetComponent<FSWayPointFollow>();
		if (target != null)
		{
			target.IsDestroyed = true;
			return;
		}

		if (TGAircraftFacade.fsM != null)
		{
			TGAircraftFacade.fsM.TriggerReached(this);
		}
	}
}
