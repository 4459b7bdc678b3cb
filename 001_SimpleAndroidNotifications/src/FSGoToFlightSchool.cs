using UnityEngine;

/// <summary>
/// Remembers the livery button last picked on the flight school screen; cleared when a flight
/// starts without a livery choice.
/// </summary>
public static class FSGoToFlightSchool
{
	public static GameObject LastSelectedLiveryBtn;
}
