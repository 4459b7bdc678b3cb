using UnityEngine;

/// <summary>
/// Mixes aileron input into the elevators. Right roll drives the right side and left roll drives
/// the left side, always as a positive amount.
/// </summary>
public class TGElevatorWithAileron : MonoBehaviour {

	void FixedUpdate()
    {
        // At zero input nothing is written, so each side keeps its last deflection.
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
