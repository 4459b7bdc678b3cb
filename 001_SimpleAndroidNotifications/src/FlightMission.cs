/// <summary>
/// One flight of the mission list: where it starts and ends (airport, runway and the runway's
/// threshold object), the route between, its distances and its hour. Custom missions are the
/// routes a player saved in the GPS route editor.
/// </summary>
public class FlightMission
{
	/// <summary>
	/// Normal missions come with the game; Custom ones were saved by the player and are kept in
	/// the custom missions file.
	/// </summary>
	public enum MissionTypes
	{
		Normal,
		Custom
	}

	public int MISSION_INDEX;
	public MissionTypes MISSION_TYPE;
	public string BUNDLE;
	/// <summary>
	/// Whole number as text; it also keys the mission's unlocked flag.
	/// </summary>
	public string FLIGHT_NUMBER;
	public string CITY;
	public string FROM_NAME;
	public string FROM_ICAO;
	public string FROM_RUNWAY_NUMBER;
	public string FROM_RUNWAY_OBJECT;
	public string TO_NAME;
	public string TO_ICAO;
	public string TO_RUNWAY_NUMBER;
	public string TO_RUNWAY_OBJECT;
	/// <summary>
	/// Route parts as "city|index#" entries: -1 for the first part, -2 for the last.
	/// </summary>
	public string routestring;
	/// <summary>
	/// Straight-line length of the route in km.
	/// </summary>
	public string REAL_DISTANCE;
	/// <summary>
	/// Length flown inside the game's city areas in km.
	/// </summary>
	public string GAME_DISTANCE;
	public string FLIGHT_HOUR;
}
