namespace TGAircraftBuilder
{
	/// <summary>
	/// The kinds of aircraft: it chooses the handling, sounds, wheels and autopilot mode the scripts use.
	/// </summary>
	public enum AircraftPadrao
	{
		Default, Airplane, ClassicAirplane, Jato, Fighter, WW2, Helicopter, RemoteControl
	}
}
