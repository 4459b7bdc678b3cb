public class FlightMission
{
	// Custom missions are the routes the player saved in the GPS route editor.
	public enum MissionTypes
	{
		Normal,
		Custom
	}

	public int MISSION_INDEX;
	public MissionTypes MISSION_TYPE;
	public string BUNDLE;
	// Whole number as text; it also keys the mission's unlocked flag.
	public string FLIGHT_NUMBER;
	public string CITY;
	public string FROM_NAME;
	public string FROM_ICAO;
	public string FROM_RUNWAY_NUMBER;
	// The runway's threshold object; likewise TO_RUNWAY_OBJECT.
	public string FROM_RUNWAY_OBJECT;
	public string TO_NAME;
	public string TO_ICAO;
	public string TO_RUNWAY_NUMBER;
	public string TO_RUNWAY_OBJECT;
	// Route parts as "city|index#" entries: -1 for the first part, -2 for the last.
	public string routestring;
	// Straight-line length of the route in km.
	public string REAL_DISTANCE;
	// Length flown inside the game's city areas in km.
	public string GAME_DISTANCE;
	public string FLIGHT_HOUR;
}
