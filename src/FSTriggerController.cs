/*
 * Reacts only to colliders under the player aircraft: on a target it marks the target downed,
 * otherwise it reports a waypoint reached.
 */
using UnityEngine;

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
