using UnityEngine;

/// <summary>
/// Base of the scripts that wait for the aircraft: once the aircraft and its parts exist,
/// TGAircraftFacade.initFacade calls aircraftOnScene on each of them, then confirmStarted.
/// </summary>
public abstract class TGAircraftDependency : MonoBehaviour
{
	public virtual void aircraftOnScene()
	{
	}

	/// <summary>
	/// Marks the end of the start; no script of the game waits on it.
	/// </summary>
	public void confirmStarted()
	{
	}
}
