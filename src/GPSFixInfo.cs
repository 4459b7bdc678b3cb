// A point of the GPS map: its id (the ICAO code for airports), the name shown to the player, its
// kind and its position in degrees.
public class GPSFixInfo
{
	public string name;
	public string descriptiveName;
	public FixTypes type;
	public float latitude;
	public float longitude;
}
