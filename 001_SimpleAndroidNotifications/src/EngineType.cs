namespace TGAircraftBuilder
{
	/// <summary>
	/// The kinds of engine: propellers turn their turbine object, jet turbines do not.
	/// </summary>
	public enum EngineType
	{
		Helice, TurbinaJato
	}
}
