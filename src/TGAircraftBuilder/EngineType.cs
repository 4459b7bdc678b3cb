namespace TGAircraftBuilder
{
	// Propellers turn their turbine object, jet turbines do not.
	public enum EngineType
	{
		Helice, TurbinaJato
	}
}
