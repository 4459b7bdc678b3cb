/*
 * Sets up the landing gear outside menu scenes. Start saves each suspension's local position. When
 * a game was recently played, it replaces each wheel's sphere collider with a configured
 * WheelCollider and marks the wheel Initied. That flag gates TGSuspensionManager and
 * TGRotateWheelInc. Other code can call returnToPositions to restore the saved positions, or
 * alignRotationIfTailWheel to pitch a tail-wheel aircraft onto its three wheels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGMainWheels : MonoBehaviour {

    public TGGearSusp[] gearSusp;
    public TGNovaWheel[] wheels;

    private Vector3 []firstPositions;

    public TGNovaWheel leftWheel, rightWheel, centerWheel;
    public LayerMask layerMask;

    // Use this for initialization
    void Start () {
        // The array must be sized before savePositions runs, and it stays the same length as
        // gearSusp so returnToPositions can index both in step.
        firstPositions = new Vector3[gearSusp.Length];

        savePositions();

        Scene scene = SceneManager.GetActiveScene();

        //Nao creia colliders em MENUSCENE
        bool isMenuScene = (scene.name.ToLower().Contains("menuscene"));

        if (!isMenuScene)
        {
            //Ajustar Mass
            float mass = 20000;

            // Spring stiffness is 20000 for bodies up to 10000 mass; above that it is mass per
            // wheel times 30, e.g. 40000 / 4 wheels × 30 = 300000.
            if(TGAircraft.aircraft.myBody.mass>10000)
                mass = (TGAircraft.aircraft.myBody.mass / wheels.Length) * 30;

            if (TGGameManager.RecentPlayedGame)
            {
                for (int i = 0; i < wheels.Length; i++)
                {
                    //Excluir forma antiga
                    Destroy(wheels[i].GetComponent<SphereCollider>());

                    //Criar componente TrueWheel
                    WheelCollider trueWheelCollider = wheels[i].gameObject.AddComponent<WheelCollider>();

                    wheels[i].TrueWheelCollider = trueWheelCollider;

                    //Geometria
                    if (wheels[i].radius < 0.1f)
                    {
                        trueWheelCollider.radius = wheels[i].radius + 0.1f;
                        trueWheelCollider.center = new Vector3(0, 0.1f, 0);
                    }
                    else
                    {
                        trueWheelCollider.radius = wheels[i].radius + 0.05f;

                        if(TGAircraft.aircraft.aircraftInfo.aircraftType==TGAircraftBuilder.AircraftPadrao.Airplane)
                            trueWheelCollider.center = new Vector3(0, 0.05f, 0);
                    }

                    // Helicopters override whichever center was set above.
                    if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter)
                        trueWheelCollider.center = new Vector3(0, 0.2f, 0);

                    //Ajustar suspensao
                    JointSpring jointSpring = new JointSpring();
                    // suspensionSpring is a struct property, so a new JointSpring is built with
                    // the old damper and target and assigned back whole.
                    jointSpring.spring = mass;
                    jointSpring.damper = trueWheelCollider.suspensionSpring.damper;
                    jointSpring.targetPosition = trueWheelCollider.suspensionSpring.targetPosition;
                    trueWheelCollider.suspensionSpring = jointSpring;

                    //Mass
                    trueWheelCollider.mass = 1;

                    //Force apenas se for chao
                    float distance = (TGAircraft.aircraft.aircraftInfo.aircraftSize > 30) ? 0.3f : 0.07f;

                    // Aircraft larger than 30 get 0.3 of suspension travel, smaller ones 0.07.
                    trueWheelCollider.suspensionDistance = distance;
                    trueWheelCollider.motorTorque = 0.00001f;

                    wheels[i].Initied = true;
                }
            }

            // TrueWheelCollider is only assigned in the loop above, so without a recent game this
            // step can be skipped. When it runs, it moves 50 units of mass from the body to the
            // nose wheel.
            if(TGAircraft.aircraft.aircraftInfo.aircraftType==TGAircraftBuilder.AircraftPadrao.Airplane && centerWheel.TrueWheelCollider !=null)
            {
                TGAircraft.aircraft.myBody.mass = TGAircraft.aircraft.myBody.mass - 50;
                centerWheel.TrueWheelCollider.mass = 50;
            }
        }
    }

    /// <summary>
    /// The aircraft's rotation is zeroed first so the wheel positions are measured level. It is
    /// then rotated about the world X axis through the point between the main wheels until the tail
    /// wheel lines up. Finally the original yaw is restored, keeping the new pitch and roll.
    /// </summary>
    public void alignRotationIfTailWheel()
    {
        if (centerWheel.isBackWheel)
        {
            Vector3 rotation = TGAircraft.aircraftTransform.localEulerAngles;

            TGAircraft.aircraftTransform.localEulerAngles = Vector3.zero;

            Vector3 centerDown = leftWheel.transform.position;
            // Only x is averaged; y and z come from the left wheel alone.
            centerDown.x = (leftWheel.transform.position.x / 2) + (rightWheel.transform.position.x / 2);

            float angleToAlign = TGStaticsAndTools.angleYBeweenTwoPoints(centerDown, centerWheel.transform.position);

            TGAircraft.aircraftTransform.RotateAround(centerDown, new Vector3(1, 0, 0), angleToAlign);

            TGAircraft.aircraftTransform.localEulerAngles = new Vector3(TGAircraft.aircraftTransform.localEulerAngles.x, rotation.y, TGAircraft.aircraftTransform.localEulerAngles.z);
        }
    }

    public void savePositions()
    {
        for(int i=0;i<gearSusp.Length;i++)
        {
            firstPositions[i] = gearSusp[i].transform.localPosition;
        }
    }

    public void returnToPositions()
    {
        // Does nothing if Start has not run yet.
        if(firstPositions!=null && firstPositions.Length>0)
        {
            for (int i = 0; i < gearSusp.Length; i++)
            {
                gearSusp[i].transform.localPosition = firstPositions[i];
            }
        }
    }
}
