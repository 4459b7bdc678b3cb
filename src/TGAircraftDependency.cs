using UnityEngine;

// Once the aircraft and its parts exist, TGAircraftFacade.initFacade calls aircraftOnScene on
// each of these, then confirmStarted.
public abstract class TGAircraftDependency : MonoBehaviour
{
	public virtual void aircraftOnScene()
	{
	}

	// No script of the game waits on it.
	public void confirmStarted()
	{
	}
}
