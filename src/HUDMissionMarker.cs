/*
 * Shows at most one side arrow, and only while the airport is behind; left picks the left arrow,
 * otherwise the right one shows.
 */
using UnityEngine;
using UnityEngine.UI;

// Destination airport marker (prefab Resources/Hud/MissionMarker).
public class HUDMissionMarker : MonoBehaviour
{
	public UIBitmapFont bitmapFont;
	public Image arrowLeft;
	public Image arrowRight;

	public void setArrowMarker(bool isBehindAirplane, bool left)
	{
		arrowLeft.enabled = isBehindAirplane && left;
		arrowRight.enabled = isBehindAirplane && !left;
	}
}
