/*
 * Destroys every jet engine object under this aircraft at start. Once the aircraft is on scene, it
 * places the turbine camera with no rotation.
 */
using UnityEngine;

public class TGF117 : TGAircraftDependency {

    void Start()
    {
        JetEngineManager[] j = this.GetComponentsInChildren<JetEngineManager>();

        for (int i = 0; i < j.Length; i++)
        {
            // The whole game object is destroyed, so its children go with it.
            GameObject.Destroy(j[i].gameObject);
        }
    }

    public override void aircraftOnScene()
    {
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localPosition = new Vector3(0.22f, 2.54f, -12.54f);
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.turbine].transform.localRotation = Quaternion.identity;
    }

}
