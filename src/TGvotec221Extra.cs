/*
 * When the aircraft appears, places the gear camera at a fixed offset, pitched 30.4 degrees down
 * and yawed about -9.5 degrees.
 */
using UnityEngine;

public class TGvotec221Extra : TGAircraftDependency
{

    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.gear].transform.localPosition = new Vector3(1.26f, 1.49f, -3.46f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.gear].transform.localRotation = Quaternion.Euler(30.4f, -9.462001f, 0);
    }
}
