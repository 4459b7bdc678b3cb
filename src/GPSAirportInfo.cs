/*
 * Runway ends of one airport, filled from Resources/Airports by GPSMissionsManager.
 */
using System.Collections.Generic;

public class GPSAirportInfo
{
	public List<GPSRunwayInfo> runways = new List<GPSRunwayInfo>();
}
