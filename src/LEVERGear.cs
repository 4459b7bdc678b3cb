/*
 * Rotates the gear lever toward the aircraft's gearDown state. Every 0.1 s, movement steps 0.1
 * toward 1 (down) or 0 (up) and snaps once within 0.2. The lever turns by -90 degrees times
 * movement about local x, so full travel takes about a second.
 */
using UnityEngine;

public class LEVERGear : TGAircraftDependency {

    Vector3 initialConfiguration;
    Vector3 desloc;

    float movementHTB;
    float movement;

    float maxLever = 90;
    float speed = 0.1f;

    public override void aircraftOnScene()
    {
        initialConfiguration = transform.localEulerAngles;
        InvokeRepeating("updateLeverGear", 0.1f, 0.1f);
    }
    
    void updateLeverGear()
    {        
        if (TGAircraft.aircraft == null)
            return;

        movementHTB = TGAircraft.aircraft.gearDown ? 1 : 0;

        movement += movement < movementHTB ? speed : -speed;

        movement = Mathf.Abs(movement - movementHTB) < speed*2 ? movementHTB : movement;

        desloc = initialConfiguration;
        desloc.x -= maxLever * movement;
        transform.localEulerAngles = desloc;
    }
}
