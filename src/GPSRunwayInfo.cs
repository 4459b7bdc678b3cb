// One runway end: Number is the heading / 10 (4 for "04L"); the threshold position is in degrees.
public class GPSRunwayInfo
{
	public int Number;
	public string FullNumber;
	public float Latitude;
	public float Longitude;
}
