using UnityEngine;

public class TGConcorde : MonoBehaviour {

	void Start ()
    {
        TGAircraftInfo aInfo = GetComponent<TGAircraftInfo>();
        // The size and the orbit distance are both scaled by 1.4, so the camera framing stays in
        // proportion.
        aInfo.aircraftSize = aInfo.aircraftSize * 1.4f;

        TGMouseOrbit mouse = (TGMouseOrbit) FindObjectOfType(typeof(TGMouseOrbit));

        // The mouse orbit may be absent, and then only the size changes.
        if (mouse)
        {
            mouse.distance = mouse.distance * 1.4f;
        }
		
	}

    /// <summary>
    /// Adds aileron input to one elevator side only. Positive input feeds the right side and
    /// negative input feeds the left side as a positive value. Both sides start from zero each
    /// step, so the other side, and both at zero input, return to zero.
    /// </summary>
    void FixedUpdate()
    {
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
                TGAircraft.aircraft.airplaneController.elevatorLeftPlusDeflection = -TGAircraft.aircraft.airplaneController.axisAileron;
            }
        }
    }
}
