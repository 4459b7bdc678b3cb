/*
 * Drives a throttle control from TGAircraftFacade.getThrottle every 0.05 s, in the mode
 * aircraftOnScene selects. LEVER mode turns the lever about local x and, for negative throttle,
 * turns the optional reverse lever instead. BUTTON mode slides the control along its own down
 * axis.
 */
using UnityEngine;

public class LEVERThrottle : TGAircraftDependency
{
    public enum TypeOfMovement
    {
        LEVER,
        BUTTON
    }

    public TypeOfMovement typeOfMovement;
    public Transform reverseTransform;

    Vector3 initialConfiguration;
    Vector3 firstRotationReverse;

    Vector3 desloc = Vector3.zero;

    float maxLever = 45;

    float sizeToSum = 0.03f;

    public override void aircraftOnScene()
    {
        if(reverseTransform != null)
        {
            firstRotationReverse = reverseTransform.transform.localEulerAngles;
        }


        if (typeOfMovement == TypeOfMovement.LEVER)
        {
            initialConfiguration = transform.localEulerAngles;
            InvokeRepeating("updateLeverTrottle", 0.05f, 0.05f);
        }
        else
        {
            initialConfiguration = transform.localPosition;
            InvokeRepeating("updateButtonTrottle", 0.05f, 0.05f);
        }
    }
    
    void updateLeverTrottle()
    {        
        if (TGAircraft.aircraft == null)
            return;

        float estagio = TGAircraftFacade.getThrottle();

        desloc = initialConfiguration;
        // Only positive throttle moves the main lever: 1 gives -45 degrees, and a negative value
        // leaves it at rest.
        desloc.x -= maxLever * (estagio <= 0 ? 0:estagio);
        transform.localEulerAngles = desloc;

        if (reverseTransform != null)
        {
            if (estagio < 0)
            {
                // Scales reverse so that -0.2 maps to -1, a 45 degree turn; -0.1 gives 22.5
                // degrees.
                float composto = estagio / 0.2f;

                desloc = firstRotationReverse;
                desloc.x -= maxLever * composto;
                reverseTransform.localEulerAngles = desloc;
            }
            else
            {
                reverseTransform.localEulerAngles = firstRotationReverse;
            }
        }
    }

    void updateButtonTrottle()
    {
        if (TGAircraft.aircraft == null)
            return;

        float estagio = TGAircraftFacade.getThrottle();

        desloc = initialConfiguration;
        // Offsets along the negated local up axis in parent space by 0.03 units per unit of
        // throttle, so negative throttle moves the control the other way.
        desloc += -(transform.localRotation * Vector3.up) * estagio * sizeToSum;
        transform.localPosition = desloc;
    }
}
