// A route must start and end at an airport or a heliport; waypoints only lie between.
public enum FixTypes
{
	AirportHard,
	AirportNonHard,
	Heliport,
	Waypoint
}
