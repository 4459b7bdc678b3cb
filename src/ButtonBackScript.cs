using UnityEngine;

// Also holds the menu's mission lists for the screens that need them.
public class ButtonBackScript : MonoBehaviour
{
	public FlightMissionManager flightMissionManager;
	public FlightMissionScrollManager flightMissionScrollManager;
}
