using UnityEngine;

/// <summary>
/// The minimap: once a destination is given it draws the line from the aircraft to it every frame
/// (MinimapLines.DrawLine).
/// </summary>
public class TGMinimapController : MonoBehaviour
{
	private Vector3 destination;
	private bool hasDestination;

	/// <summary>
	/// Map position of the destination (scene position plus the world offset).
	/// </summary>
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

		MinimapLines.DrawLine(destination - TGGameManager.Instance.worldOffset);
	}
}
