using UnityEngine;

public class TGsu26Extra : TGAircraftDependency
{

    public override void aircraftOnScene()
    {
        // Sets the rotation as Euler angles of under one degree for the clear camera.
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.clear].transform.localPosition = new Vector3(-0.17f, 1.66f, 1.38f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.clear].transform.localRotation = Quaternion.Euler(-0.707f, 0.793f, -0.707f);
    }
}
