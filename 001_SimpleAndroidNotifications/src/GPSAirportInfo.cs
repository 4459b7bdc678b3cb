using System.Collections.Generic;

/// <summary>
/// The runway ends of one airport.
/// </summary>
public class GPSAirportInfo
{
	public List<GPSRunwayInfo> runways = new List<GPSRunwayInfo>();
}
