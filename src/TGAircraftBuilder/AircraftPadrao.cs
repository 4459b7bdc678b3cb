namespace TGAircraftBuilder
{
	// Chooses the handling, sounds, wheels and autopilot mode the scripts use.
	public enum AircraftPadrao
	{
		Default, Airplane, ClassicAirplane, Jato, Fighter, WW2, Helicopter, RemoteControl
	}
}
