using UnityEngine;

public class TGDroneGuardian : TGAircraftDependency
{

    public override void aircraftOnScene()
    {
        // Scales the current engine power by 1.5, so repeated calls compound.
        TGAircraft.aircraft.m_MaxEnginePower = TGAircraft.aircraft.m_MaxEnginePower * 1.5f;

        // Camera slot 3 is tilted down 20 degrees. Slot 6 is turned about 60 degrees to look at
        // the side.
        TGAircraft.aircraft.cameraManager.order[3].transform.localPosition = new Vector3(0f, 3.26f, -8.12f);
        TGAircraft.aircraft.cameraManager.order[3].transform.localRotation = Quaternion.Euler(20, 0, 0);

        TGAircraft.aircraft.cameraManager.order[6].transform.localPosition = new Vector3(-4.26f, 2.59f, -6.47f);
        TGAircraft.aircraft.cameraManager.order[6].transform.localRotation = Quaternion.Euler(0, 60.092f, 0);
    }
}
