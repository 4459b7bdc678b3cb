/*
 * Animates a flap lever toward the flap manager's selected stage. aircraftOnScene records the rest
 * pose and starts a repeating update chosen by typeOfMovement; the LEVER update runs every 0.1 s
 * and turns the lever about local x by up to 40 degrees.
 */
using UnityEngine;

public class LEVERFlap : TGAircraftDependency
{
    public enum TypeOfMovement
    {
        LEVER,
        VERTICAL
    }

    public TypeOfMovement typeOfMovement;

    Vector3 initialConfiguration;
    Vector3 desloc;

    float movement;
    float maxLever = 40;
    float speed = 0.05f;

    public override void aircraftOnScene()
    {      
        if(typeOfMovement == TypeOfMovement.LEVER)
        {
            initialConfiguration = transform.localEulerAngles;
            InvokeRepeating("updateLeverFlap", 0.1f, 0.1f);
        }
        else
        {
            initialConfiguration = transform.position;
            InvokeRepeating("updateVerticalFlap", 0.1f, 0.1f);
        }
    }

    void updateLeverFlap()
    {
        if (TGAircraft.aircraft == null)
            return;

        float estagio = TGAircraft.aircraft.flapManager.flapToBe;
        
        float toDivide = TGAircraft.aircraft.flapManager.flaps.Length - 1;

        // Stage as a fraction of the last stage index: stage 2 of five flaps gives 2 / 4 = 0.5, a
        // 20 degree offset. With one flap, toDivide is 0 and the float division gives infinity or
        // NaN.
        float modificado = estagio / toDivide;

        movement += movement < modificado ? speed : -speed;

        // Snaps once within 0.1 so the 0.05 steps cannot overshoot: 0.45 toward 0.5 becomes 0.5.
        movement = Mathf.Abs(movement - modificado) < speed * 2 ? modificado : movement;

        desloc = initialConfiguration;
        desloc.x += maxLever * movement;
        transform.localEulerAngles = desloc;
    }

    void updateVerticalFlap()
    {
        Debug.LogError("Vertical flap ainda nao foi implementado");
    }
}
