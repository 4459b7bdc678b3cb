using UnityEngine;

// Livery button last picked on the flight school screen; cleared when a flight starts without one.
public static class FSGoToFlightSchool
{
	public static GameObject LastSelectedLiveryBtn;
}
