/*
 * Moves the speed brake lever toward the aircraft's spoilersOn state. Every 0.1 s, movement steps
 * 0.05 toward 1 or 0 and snaps once within 0.1. The lever turns by 25 degrees times movement about
 * local x, so full travel takes about two seconds.
 */
using UnityEngine;

public class LEVERSpeedBreak : TGAircraftDependency
{
    Vector3 initialConfiguration;
    Vector3 desloc;
        
    float movementHTB;
    float movement;

    float maxLever = 25;
    float speed = 0.05f;

    public override void aircraftOnScene()
    {
        initialConfiguration = transform.localEulerAngles;
        InvokeRepeating("updateLeverSpoiler", 0.1f, 0.1f);
    }
    
    void updateLeverSpoiler()
    {        
        if (TGAircraft.aircraft == null)
            return;

        movementHTB = TGAircraft.aircraft.spoilersOn ? 1 : 0;

        movement += movement < movementHTB ? speed : -speed;

        movement = Mathf.Abs(movement - movementHTB) < speed*2 ? movementHTB : movement;

        desloc = initialConfiguration;
        desloc.x += maxLever * movement;
        transform.localEulerAngles = desloc;
    }
}
