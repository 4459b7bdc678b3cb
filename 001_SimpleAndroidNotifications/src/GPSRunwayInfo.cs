/// <summary>
/// One runway end: its number (heading / 10, e.g. 4 for 04L), its full name ("04L") and the
/// position of its threshold in degrees.
/// </summary>
public class GPSRunwayInfo
{
	public int Number;
	public string FullNumber;
	public float Latitude;
	public float Longitude;
}
