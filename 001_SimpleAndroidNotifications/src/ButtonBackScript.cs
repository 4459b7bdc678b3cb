using UnityEngine;

/// <summary>
/// The menu's back button; it holds the menu's mission list and mission scroll list for the
/// screens that need them.
/// </summary>
public class ButtonBackScript : MonoBehaviour
{
	public FlightMissionManager flightMissionManager;
	public FlightMissionScrollManager flightMissionScrollManager;
}
