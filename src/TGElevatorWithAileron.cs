using UnityEngine;

/// <summary>
/// Mixes aileron input into the elevators. Right roll drives the right side and left roll drives
/// the left side, always as a positive amount.
/// </summary>
public class TGElevatorWithAileron : MonoBehaviour {

	void FixedUpdate()
    {
        // Both sides start from zero each step, so only the side of the current roll deflects.
        TGAircraft.aircraft.airplaneController.elevatorRightPlusDeflection = 0;
        TGAircraft.aircraft.airplaneController.elevatorLeftPlusDeflection = 0;
        if (TGAircraft.aircraft.airplaneController.axisAileron != 0)
        {
            if (TGAircraft.aircraft.airplaneController.axisAileron > 0)
            {
                TGAircraft.aircraft.airplaneController.elevatorRightPlusDeflection = TGAircraft.aircraft.airplaneController.axisAileron;
            }
            else
            {
                TGAircraft.aircraft.airplaneController.elevatorLeftPlusDeflection = - TGAircraft.aircraft.airplaneController.axisAileron;
            }
        }

    }
}
