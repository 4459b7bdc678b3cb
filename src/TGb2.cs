/*
 * When the aircraft appears, multiplies roll effect by 1.75, halves pitch effect, destroys the jet
 * engine objects and resets the turbine camera.
 */
using UnityEngine;

public class TGb2 : TGAircraftDependency
{
    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.m_RollEffect = TGAircraft.aircraft.m_RollEffect * 1.75f;
        TGAircraft.aircraft.m_PitchEffect = TGAircraft.aircraft.m_PitchEffect / 2;

        // Searches this object and its children. Each whole game object is destroyed at the end of
        // the frame.
        JetEngineManager[] j = this.GetComponentsInChildren<JetEngineManager>();

        for (int i = 0; i < j.Length; i++)
        {
            GameObject.Destroy(j[i].gameObject);
        }

        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(0.4f, 3.9f, -17.4f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.identity;

    }
}
