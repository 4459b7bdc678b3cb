using UnityEngine;

/// <summary>
/// Base of the scripts that wait for the aircraft: once the aircraft and its parts exist,
/// TGAircraftFacade.initFacade calls aircraftOnScene on each of them, then confirmStarted.
/// </summary>
public abstract class TGAircraftDependency : MonoBehaviour
{
	/// <summary>
	/// True once aircraftOnScene has run for the aircraft in the scene.
	/// </summary>
	protected bool aircraftStarted;

	public virtual void aircraftOnScene()
	{
	}

	public void confirmStarted()
	{
		aircraftStarted = true;
	}
}
