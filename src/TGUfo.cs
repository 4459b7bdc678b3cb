/*
 * Runs the UFO's cow sequence and cockpit parts. Start cuts a ping-pong cow clip from frames 410
 * to 660 of the base take, finds the cow and lightFarol objects, points the orbit camera at the
 * cow, and caches the throttle lever and roll part. Each Update spins the roll part by rotor RPM
 * and sets the lever by throttle. After the clip's first pass, the cow rises, spins, plays its
 * sound once and vanishes, then lightFarol shrinks until the camera returns to its old target. The
 * executar flags carry each stage between frames.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class TGUfo : MonoBehaviour {

    private Transform vacaTransform;
    private Transform oldTarget;
    TGMouseOrbit mouseOrbit;
    private Transform lightFarol;
    public AudioSource cow;

    Animation animationCow;

    AirplaneController airplaneController;

    /// <summary>
    /// Faster the cow goes up, the faster it goes to front
    /// </summary>
    const float cowRotationSpeed = 60.0f;

    /// <summary>
    /// So slow the cow moves up, because the ufo takes non-stop 1 minute to come back,
    /// so the speed has to be slow to see the whole animation
    /// </summary>
    const float cowYSpeed = 0.6f;

    /// <summary>
    /// So slow the light of the ufo is going to
    /// </summary>
    const float lightScaleSpeed = 0.6f;
  


    // Use this for initialization
    void Start()
    {
        // The cow clip is created only when both components exist. Otherwise Update lifts the cow
        // without waiting for a clip.
        airplaneController = GetComponent<AirplaneController>();

        // Takes the first Animation in the children, which both the cow clip and the Gear play
        // use.
        animationCow = GetComponentInChildren<Animation>();

        if (airplaneController != null && animationCow != null)
        {
            // Cuts frames 410 to 660 at speed 1 on layer 0, playing back and forth.
            CreateClipUfo(animationCow, "cowAnim", 410, 660, 1, 0, WrapMode.PingPong);
        }


        // Found by exact name anywhere in the scene.
        GameObject vaca = GameObject.Find("[BONECOW]001");
        GameObject farol = GameObject.Find("[LIGHT_FAROL]014");

        if (vaca != null)
        {
            vacaTransform = vaca.transform;
            // Both transforms are set only when the cow is found, and Update's sequence uses them
            // together.
            lightFarol = farol.transform;

            // The cow's starting local height. Update raises this value and writes it back each
            // frame.
            firstY = vacaTransform.transform.localPosition.y;

            executar = true;
        }

        mouseOrbit = (TGMouseOrbit)FindObjectOfType(typeof(TGMouseOrbit));
        // Adds half the current orbit distance, so a distance of 10 adds 5.
        mouseOrbit.sumFirstDistance += mouseOrbit.distance / 2;

        // Without a cow the camera keeps its target.
        if (vacaTransform != null)
        {
            // Saved so the camera can be handed back when the sequence ends.
            oldTarget = mouseOrbit.target;
            mouseOrbit.target = vacaTransform;

            // The integer overload of Random.Range gives a whole-degree yaw from 0 to 179, and X
            // and Z are kept.
            vacaTransform.eulerAngles = new Vector3(vacaTransform.eulerAngles.x, Random.Range(0, 180), vacaTransform.eulerAngles.z);
        }

        // Only outside the menu scene is the wing camera repositioned after a delay.
        bool isOnMenu = SceneManager.GetActiveScene().name.ToLower().Contains("menuscene");
        if (!isOnMenu)
        {
            StartCoroutine(DelayPositionCamera());
        }


        FixThrottleLever();
        InitRoll();
    }

    /// <summary>
    /// Cached by InitRoll, and UpdateRoll reads both every frame.
    /// </summary>
    ChopperController chopper;
    Transform rollTransform;
    void InitRoll()
    {
        chopper = GetComponent<ChopperController>();

        // The path is relative to this object. UpdateRoll spins this part.
        rollTransform = transform.Find("Model/[PIVOT_CENTER_OF_GRAVITY]/ufo/[ROLL]");
    }

    void UpdateRoll()
    {
        // RPM as a fraction of 100, capped at 1.
        float percentagePotency = chopper.PropellerRPM / 100f;
        if(percentagePotency > 1)
        {
            percentagePotency = 1;
        }
        else
        {
            // The fraction is raised to the tenth power, so the spin stays near its minimum until
            // RPM nears 100. For example, 50 RPM gives about 0.001 and 90 RPM about 0.35.
            percentagePotency = percentagePotency * percentagePotency * percentagePotency * percentagePotency * percentagePotency * percentagePotency
                * percentagePotency * percentagePotency * percentagePotency * percentagePotency;
        }


        // Ranges from 10 to 500 degrees per second. For example, 90 RPM gives 10 + 490 × 0.35,
        // about 181.
        float speed = Mathf.Lerp(10, 500, percentagePotency);

        // Scaled by deltaTime, about the part's local forward axis.
        rollTransform.Rotate(Vector3.forward, (speed * Time.deltaTime));
    }

    /// <summary>
    /// Set only when a lever is found, and Update skips the lever otherwise.
    /// </summary>
    Transform leverTransform;
    Vector3 leverAxis;

    void FixThrottleLever()
    {
        LEVERThrottle lever = GetComponentInChildren<LEVERThrottle>();

        if (lever != null)
        {
            // Cancels every pending Invoke on the lever component. From then on,
            // UpdateThrottleLever sets its rotation each frame.
            lever.CancelInvoke();
            leverTransform = lever.transform;

            // Fixed once: the lever's current forward turned 36.6 degrees about world up.
            leverAxis = Quaternion.AngleAxis(36.6f, Vector3.up) * leverTransform.forward;
        }
    }

    void UpdateThrottleLever()
    {
        float percentage = TGAircraftFacade.getThrottle();

        // Throttle 0 gives -70 degrees, 0.5 gives -30 and 1 gives 10.
        float angle = Mathf.Lerp(-70, 10, percentage);

        // Replaces the whole local rotation each frame instead of adding to it.
        leverTransform.localRotation = Quaternion.AngleAxis(angle, leverAxis);
    }
    
    IEnumerator DelayPositionCamera()
    {
        // Waits two seconds before it overrides the wing camera pose.
        yield return new WaitForSeconds(2);

        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.wing].transform.localEulerAngles = Vector3.zero;
        TGAircraft.aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.wing].transform.localPosition = new Vector3(-7.9f, 5.97f, -1.68f);
    }


    /// <summary>
    /// Cuts frames keyInit to keyFinal of Take 001 into a new named clip, sets its wrap mode,
    /// weight, layer and speed, plays it, and then plays Gear.
    /// </summary>
    void CreateClipUfo(Animation anim, string name, int keyInit, int keyFinal, float speed, int layer, WrapMode mode)
    {
        anim.AddClip(anim["Take 001"].clip, name, keyInit, keyFinal);
        anim[name].wrapMode = mode;
        anim[name].weight = 0;
        anim[name].layer = layer;
        anim[name].speed = speed;
        anim.Play(name);      
        anim.Play("Gear");
    }

    void Update()
    {
        // The lever and roll update every frame, even after the sequence ends.
        if (leverTransform != null)
            UpdateThrottleLever();
        UpdateRoll();

        if (!executar)
        {
            return;
        }


        // The lift waits until the clip's normalized time reaches 1. With no Animation or clip, it
        // starts at once.
        if (animationCow == null || animationCow["cowAnim"] == null || animationCow["cowAnim"].normalizedTime >= 1)
        {
            // Keeps the camera low while the cow rises.
            mouseOrbit.alturaCamera = 0.1f;

            // The cow's height comes from firstY, not from the animation.
            vacaTransform.transform.localPosition = new Vector3(vacaTransform.transform.localPosition.x, firstY, vacaTransform.transform.localPosition.z);

            // Spins 60 degrees per second about world Y.
            vacaTransform.transform.eulerAngles = new Vector3(vacaTransform.transform.eulerAngles.x, vacaTransform.transform.eulerAngles.y + cowRotationSpeed * Time.deltaTime, vacaTransform.transform.eulerAngles.z);
            // Rises 0.6 units per second. From a start of 0, the sound plays after 2.5 seconds,
            // lightFarol starts shrinking after 5, and the cow vanishes after about 6.7.
            firstY += cowYSpeed * Time.deltaTime;

            // Above 4 the cow is hidden by zero scale, and the shrink has already begun at 3.
            if (firstY > 4)
            {
                vacaTransform.localScale = Vector3.zero;
                executarLight = true;
            }


            if (firstY > 3) { 
                executarLight = true;
            }

            // tocouSom limits the sound to one play per sequence. The volume is the product of the
            // master and sfx values, so 0.8 and 0.5 give 0.4.
            if (firstY > 1.5f && !tocouSom)
            {
                cow.volume = AudioSettings.masterVolumeValue * AudioSettings.sfxVolumeValue;
                cow.Play();
                tocouSom = true;
            }

           

            if (executarLight)
            {
                Vector3 scale = lightFarol.localScale;
                // At a scale of 0.1 or less, the light is zeroed, the sequence stops, and the
                // camera goes back to its saved target at height 0.25.
                if (scale.x <= 0.1f)
                {
                   
                        lightFarol.localScale = Vector3.zero;
                        executar = false;

                        mouseOrbit.alturaCamera = 0.25f;
                        mouseOrbit.target = oldTarget;
                    
                }
                else
                {
               
                    // The camera height follows the shrink: scale 1 gives 0.1 and scale 0.5 gives
                    // 0.175.
                    mouseOrbit.alturaCamera = Mathf.Lerp(0.25f, 0.1f, scale.x);

                    // Every axis shrinks by 0.6 per second, so a scale of 1 reaches the 0.1 cut
                    // after 1.5 seconds.
                    scale.y -= lightScaleSpeed * Time.deltaTime;
                    scale.z -= lightScaleSpeed * Time.deltaTime;
                    scale.x -= lightScaleSpeed * Time.deltaTime;
                    lightFarol.localScale = scale;
                }
               
            }
        }
        else
        {
            // Before the lift starts, the camera height eases toward 0.1 by a step scaled with
            // deltaTime.
            mouseOrbit.alturaCamera = Mathf.Lerp(mouseOrbit.alturaCamera, 0.1f, Time.deltaTime);
        }

    }

    /// <summary>
    /// Sequence state: firstY is the cow's current height, executar runs the sequence,
    /// executarLight runs the shrink and tocouSom marks the played sound.
    /// </summary>
    float firstY;
    bool executar = false;
    bool executarLight = false;
    bool tocouSom = false;
}
