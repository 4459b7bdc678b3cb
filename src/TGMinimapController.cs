/*
 * Once a destination is set, this draws the minimap line to it every frame. The stored map
 * position is turned back into a scene position by subtracting the world offset.
 */
using UnityEngine;

public class TGMinimapController : MonoBehaviour
{
	private Vector3 destination;
	private bool hasDestination;

	// Map position: scene position plus the world offset.
	public Vector3 destinationAirport
	{
		get { return destination; }
		set
		{
			destination = value;
			hasDestination = true;
		}
	}

	void Update()
	{
		if (!hasDestination || TGAircraft.aircraftTransform == null)
		{
			return;
		}

		// This relies on TGGameManager.Instance being set.
		MinimapLines.DrawLine(destination - TGGameManager.Instance.worldOffset);
	}
}
