using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Marker of the mission's destination airport (prefab Resources/Hud/MissionMarker): its text and
/// the arrows shown while the destination is behind the aircraft.
/// </summary>
public class HUDMissionMarker : MonoBehaviour
{
	public UIBitmapFont bitmapFont;
	public Image arrowLeft;
	public Image arrowRight;

	/// <summary>
	/// Behind the aircraft one arrow shows the side to turn to; ahead of it neither shows.
	/// </summary>
	public void setArrowMarker(bool isBehindAirplane, bool left)
	{
		arrowLeft.enabled = isBehindAirplane && left;
		arrowRight.enabled = isBehindAirplane && !left;
	}
}
