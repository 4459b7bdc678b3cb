/*
 * Animates a cockpit control from the aircraft controller's elevator and aileron inputs. Start
 * reparents the turn part under the base so it follows it, and records the rest pose of both
 * parts. It then sets the travel limits by joystickType and starts updateManche every 0.05 s. A
 * STICK tilts the base about x and rolls the turn part about z; a VOLANTE slides the base along
 * local z and turns the turn part about z.
 */
using UnityEngine;

public class JoystickCockpit : MonoBehaviour
{
    public enum JoystickType { STICK, VOLANTE}

    public JoystickType joystickType;
    public Transform joystickBase;
    public Transform joystickTurn;

    public float maxBase;
    public float maxTurn;
    
    Vector3 firstBaseRotation;
    Vector3 firstTurnRotation;

    Vector3 firstBasePosition;
    Vector3 firstTurnPosition;

    // Use this for initialization
    void Start ()
    {
        joystickTurn.parent = joystickBase;

        firstBaseRotation = joystickBase.localEulerAngles;
        firstTurnRotation = joystickTurn.localEulerAngles;


        firstBasePosition = joystickBase.localPosition;
        firstTurnPosition = joystickTurn.localPosition;

        if (joystickType == JoystickType.STICK)
        {
            maxBase = 15;
            maxTurn = 15;
        }
        else
        if(joystickType == JoystickType.VOLANTE)
        {
            transform.parent = TGAircraft.aircraft.aircraftCreator.model;

            firstBasePosition = joystickBase.localPosition;
            firstTurnPosition = joystickTurn.localEulerAngles;
            
            Vector3 difference = joystickBase.position - joystickTurn.position;
            difference = new Vector3(Mathf.Abs(difference.x), Mathf.Abs(difference.y), Mathf.Abs(difference.z));
            // Picks the index of the largest axis of the base-to-turn gap; the tests are strict,
            // so when x and y tie as largest the result is 2, the z axis.
            int maior = difference.x > difference.y && difference.x > difference.z ? 0 : difference.y > difference.x && difference.y > difference.z ? 1 : 2;
            maxBase = maior == 0 ? difference.x : maior == 1 ? difference.y : difference.z;
            // Travel is the largest gap over 2.5, and the rest point moves back by half of it. A
            // 0.5 y gap gives maxBase 0.2 and shifts rest z by -0.1, so elevator 1 to -1 spans
            // rest z -0.3 to +0.1.
            maxBase = maxBase/2.5f;
            firstBasePosition.z += maxBase * -0.5f;
            maxTurn = 55;
        }

        InvokeRepeating("updateManche", 0.05f, 0.05f);
    }

	void updateManche ()
    {
        if (TGAircraft.aircraft == null)
            return;

        // Lerp clamps t at 1, so whenever Time.deltaTime is 0.01 or more the axis takes the input
        // value outright.
        axisElevator = Mathf.Lerp(axisElevator, TGAircraft.aircraft.airplaneController.inputElevator, Time.deltaTime * 100);
        axisAileron = Mathf.Lerp(axisAileron, TGAircraft.aircraft.airplaneController.inputAileron, Time.deltaTime * 100);
                
        if (joystickType == JoystickType.STICK)
        {
            desloc = firstBaseRotation;
            desloc.x += axisElevator * maxBase;
            joystickBase.localEulerAngles = desloc;

            desloc = firstTurnRotation;
            desloc.z += axisAileron * maxTurn;
            joystickTurn.localEulerAngles = desloc;
        }
        else 
        if (joystickType == JoystickType.VOLANTE)
        {
            desloc = firstBasePosition;
            desloc.z -= maxBase * axisElevator;
            joystickBase.localPosition = desloc;

            desloc = firstTurnPosition;
            desloc.z +=  axisAileron * maxTurn;
            joystickTurn.localEulerAngles = desloc;
        }

    }

    Vector3 desloc;
    float axisAileron;
    float axisElevator;
}
