/*
 * Moves the aircraft's center of mass along Z with airspeed, easing it from slowSpeedCenter toward
 * fastSpeedCenter as speed rises. Start places centerDummie at the slow center and picks offsets
 * by aircraft type. About every 0.15 s Update runs UpdateCOM, which steps posZ toward a
 * speed-based target and writes the result to centerDummie, the shared rigidbody's centerOfMass
 * and this transform.
 */
using UnityEngine;

public class TGCenterOfMass : MonoBehaviour {
    public Vector3 slowSpeedCenter;
    public Vector3 fastSpeedCenter;

    public Transform centerDummie;
    private Vector3 desloc;

    /// <summary>
    /// Current Z before the offset is added; it starts at slowSpeedCenter.z.
    /// </summary>
    public float posZ;

    private float time;
    private float CenterOfMassOffsetZ;
    private float CenterOfMassOffsetY;
    private float f;
    private float difZ;
    float targetPosZ;
    private float spd = 0.1f;

    void Start() {
        posZ = slowSpeedCenter.z;
       centerDummie.transform.localPosition = slowSpeedCenter;

        //Define os OffSets do centro de massa
        if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Default) {
            CenterOfMassOffsetZ = 0.5f;
            CenterOfMassOffsetY = 0.5f;
        }
        // The ch47 helicopter gets its own offsets; any type other than Default or ch47 keeps both
        // offsets at zero.
        if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter && TGAircraft.aircraft.aircraftInfo.aircraftName.IndexOf("ch47") >= 0) {
          CenterOfMassOffsetZ = -5f;
          CenterOfMassOffsetY = 2f;
        }
    }

    // Update is called once per frame
    void Update() {

        time += Time.deltaTime;
        
        // Accumulated delta time throttles the update to roughly 0.15 s intervals, whatever the
        // frame rate.
        if (time >= 0.15f) {
            time = 0.0f;
            UpdateCOM();
        }
    }

    void UpdateCOM() {

        if (TGAircraft.aircraft == null)
        {
            return;
        }


        // At or above 1.2 times maxIAS nothing is updated and the last position stays.
        if (TGAircraft.aircraft.IAS < TGAircraft.aircraft.maxIAS * 1.2f) {

            f = TGAircraft.aircraft.IAS / TGAircraft.aircraft.maxIAS;

            difZ = slowSpeedCenter.z - fastSpeedCenter.z;

            desloc.x = fastSpeedCenter.x;
            desloc.y = fastSpeedCenter.y;
            desloc.y -= CenterOfMassOffsetY;

            // Example: slow z 2, fast z -1 and IAS at half of maxIAS give f 0.5, difZ 3 and a
            // target of 2 - 1.5 = 0.5.
            targetPosZ = slowSpeedCenter.z - (f * difZ);

            posZ = posZ < targetPosZ ? posZ + spd : posZ - spd;
            // posZ moves 0.1 per tick and snaps to the target once within 0.2, so it does not
            // oscillate around the target.
            posZ = Mathf.Abs(posZ - targetPosZ) < spd * 2f ? targetPosZ : posZ;

            desloc.z = posZ;
            // The offset goes into desloc, not posZ, so it is not added again on later ticks.
            desloc.z += CenterOfMassOffsetZ;

           centerDummie.localPosition = desloc;
            TGAircraftFacade.aircraftRigidBody.centerOfMass = centerDummie.localPosition;

            transform.localPosition = centerDummie.localPosition;
        }
    }
}
