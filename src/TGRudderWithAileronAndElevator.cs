/*
 * Each physics step, mixes aileron and elevator input, each weighted 0.3, into the left and right
 * rudder deflections.
 */
using UnityEngine;

public class TGRudderWithAileronAndElevator : MonoBehaviour
{

    void Start()
    {

    }

    void FixedUpdate()
    {
        // For example, aileron 1 and elevator 0.5 give 0.45 on the left and 0.15 on the right.
        TGAircraft.aircraft.airplaneController.rudderLeftPlusDeflection = TGAircraft.aircraft.airplaneController.axisAileron * 0.3f +
         + TGAircraft.aircraft.airplaneController.axisElevator * 0.3f;

        TGAircraft.aircraft.airplaneController.rudderRightPlusDeflection = TGAircraft.aircraft.airplaneController.axisAileron * 0.3f +
          -TGAircraft.aircraft.airplaneController.axisElevator * 0.3f;
    }
}
