/*
 * Spins an engine's rotating part from the throttle in FixedUpdate. Every 10th physics step, or
 * when forceExecutionNow is set, it eases the static percentPower toward a target. It then
 * recomputes the rotation per step and axisRotating. If both helice and plane are assigned, power
 * above powerToFade hides helice and plane and shows planeCockpit at its saved scale; below it,
 * helice shows and both planes hide. percentPower is static, so all instances share and advance
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGTurbineManager : MonoBehaviour {

    public bool isOn = true;
    public float power = 1000f;

    public Vector3 axis = new Vector3(0f, 0f, 1f);

    private Vector3 rotation;
    private Vector3 rotationPlane;

    [HideInInspector]
    public Vector3 axisRotating = Vector3.zero;
    private float speedPower = 0.1f;
    private float powerToFade = 0.15f;

    public AudioSource turningOff, starter;

    public static float percentPower = 0;
    public static float percentPowerNext = 0;

    public int idTurbine;
    private int ctd = 0;

    public Transform helice;
    public Transform plane;
    public Transform planeCockpit;

    private Vector3 firstScaleHelice, firstScalePlaneCockpit;

    private bool planeLeft;
    private float planeRotation;

    private float planeRotationHastoBe;
    private bool fakeMovement = false;


    // Use this for initialization
    private void Start()
    {
        // Scenes whose name contains "menus" run fakeMovement, which forces full power.
        if (SceneManager.GetActiveScene().name.ToLower().IndexOf("menus") >= 0)
            fakeMovement = true;

        // Outside menus the shared power resets to 0 each time an instance starts.
        if (!fakeMovement)
            percentPower = 0;

        rotation = new Vector3(0, 0, 0);
        rotationPlane = new Vector3(0, 0, 0);

        if (helice != null)
        {
            firstScaleHelice = helice.transform.localScale;
        }

        if (plane != null)
        {
            // After moving plane to a sibling of this transform, rotating this transform no longer
            // carries plane with it.
            plane.parent = this.transform.parent;

            // Assumes planeCockpit is assigned whenever plane is.
            firstScalePlaneCockpit = planeCockpit.transform.localScale;
        }

        // Helicopters keep a higher minimum spin and a higher fade threshold, 0.3 each, against
        // 0.1 and 0.15.
        speedPower = (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter) ? 0.3f : 0.1f;
        powerToFade = (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter) ? 0.3f : 0.15f;
    }

    public static bool forceExecutionNow = false;

    /// <summary>
    /// Replaces any inspector-assigned sources with two new fully 3D sources: linear rolloff from 1
    /// to 1000 and no Doppler.
    /// </summary>
    public void createSounds()
    {
        this.turningOff = this.gameObject.AddComponent<AudioSource>();
        this.turningOff.playOnAwake = false;
        this.turningOff.loop = false;
        this.turningOff.rolloffMode = AudioRolloffMode.Linear;
        this.turningOff.maxDistance = 1000;
        this.turningOff.minDistance = 1;
        this.turningOff.dopplerLevel = 0;
        this.turningOff.spread = 0;
        this.turningOff.spatialBlend = 1;

        this.starter = this.gameObject.AddComponent<AudioSource>();
        this.starter.playOnAwake = false;
        this.starter.loop = false;
        this.starter.rolloffMode = AudioRolloffMode.Linear;
        this.starter.maxDistance = 1000;
        this.starter.minDistance = 1;
        this.starter.dopplerLevel = 0;
        this.starter.spread = 0;
        this.starter.spatialBlend = 1;
    }

    public AudioSource getStarter()
    {
        return this.starter;
    }

    public AudioSource getTurningOff()
    {
        return this.turningOff;
    }


    private void FixedUpdate()
    {
        if (TGAircraft.aircraft == null)
            return;

        ctd++;

        float throtlle = TGAircraftFacade.getThrottle();

        percentPowerNext = (this.isOn) ? throtlle : 0;

        float _speedPower = (this.isOn) ? speedPower : 0f;
        
        // engineOnMultiplier scales the throttle target.
        percentPowerNext = fakeMovement ? 1 : TGAircraft.aircraft.engineManager.engineOnMultiplier * percentPowerNext;

        //Just change rotation on sometimes procesor
        if (ctd % 10 == 0 || forceExecutionNow)
        {
            percentPowerNext = (percentPowerNext > 1) ? 1 : percentPowerNext;

            float fator = 30;
            // Inside FixedUpdate, Time.deltaTime is the fixed step. At 0.02 the move is 0.004 per
            // update, so ramping from 0 to 1 takes 250 updates, or 2500 physics steps. It is
            // slower when the engine is off below 0.1, and a fixed 0.05 when engineOnMultiplier is
            // 0.
            float move = ((!isOn && percentPower < 0.1f) ? 0.02f : 0.2f) * Time.deltaTime;

            move = (TGAircraft.aircraft.engineManager.engineOnMultiplier == 0) ? 0.05F : move;

            percentPower = percentPower + ((percentPower < percentPowerNext) ? move : -move);
            // Snaps to the target once within two moves, preventing oscillation around it.
            percentPower = (Mathf.Abs(percentPower - percentPowerNext) < move * 2) ? percentPowerNext : percentPower;

            //Manter rotacao minima quando engine on
            percentPower = (percentPower <= _speedPower) ? _speedPower : percentPower;

            // percentPower 0.5 with throttle 0.5 gives 30 × 0.5 + 10 × 0.5 = 20 degrees per step,
            // masked by axis: (0,0,1) yields (0,0,20).
            rotation.x = (fator * percentPower) + (10 * throtlle);
            rotation.y = (fator * percentPower) + (10 * throtlle);
            rotation.z = (fator * percentPower) + (10 * throtlle);

            rotation.x = rotation.x * axis.x;
            rotation.y = rotation.y * axis.y;
            rotation.z = rotation.z * axis.z;

            //Rotation Plane
            rotationPlane = rotation;
            
            // axisRotating is the per-axis rotation divided by 30, so 20 becomes about 0.67.
            axisRotating.x = rotation.x / fator;
            axisRotating.y = rotation.y / fator;
            axisRotating.z = rotation.z / fator;
        }


        if (helice != null && plane != null)
        {
            this.transform.Rotate(rotation);

            if (percentPower > powerToFade)
            {
                helice.transform.localScale = Vector3.zero;

                if (TGAircraftFacade.isCockpitCamera)
                {
                    plane.transform.localScale = Vector3.zero;

                    planeCockpit.transform.localScale = firstScalePlaneCockpit;
                }
                else
                {
                    plane.transform.localScale = Vector3.zero;

                    planeCockpit.transform.localScale = firstScalePlaneCockpit;
                }

                planeLeft = false;
                // planeLeft is set false just before, so planeRotation moves 0.01 per step toward
                // -0.3 and snaps once within 0.02.
                plane.Rotate(axis / 10);

                planeRotationHastoBe = planeLeft ? 0.3f : -0.3F;
                planeRotation = planeRotation + ((planeRotation < planeRotationHastoBe) ? 0.01F : -0.01F);

                planeRotation = Mathf.Abs(planeRotation - planeRotationHastoBe) < 0.02f ? planeRotationHastoBe : planeRotation;

                rotationPlane.x = axis.x * planeRotation;
                rotationPlane.y = axis.y * planeRotation;
                rotationPlane.z = axis.z * planeRotation;

                plane.Rotate(rotationPlane);
                planeCockpit.Rotate(rotationPlane);

                // Added to the earlier Rotate, this spins the part by three times rotation per
                // step while faded.
                this.transform.Rotate(rotation * 2);

            }
            else
            {
                helice.transform.localScale = firstScaleHelice;

                plane.transform.localScale = Vector3.zero;
                planeCockpit.transform.localScale = Vector3.zero;
            }
        }
        else
        {
            // Without both visuals, the part spins unless the engine type is TurbinaJato.
            if (TGAircraft.aircraft.aircraftInfo.engineType != TGAircraftBuilder.EngineType.TurbinaJato)
            {
                this.transform.Rotate(rotation);
            }
        }
    }
}
