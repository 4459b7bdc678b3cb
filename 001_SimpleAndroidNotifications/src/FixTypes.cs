/// <summary>
/// Kind of a GPS fix. A route must start and end at an airport (hard or other surface) or a
/// heliport; waypoints only lie between.
/// </summary>
public enum FixTypes
{
	AirportHard,
	AirportNonHard,
	Heliport,
	Waypoint
}
