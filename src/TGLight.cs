/*
 * Drives one aircraft light. Each LateUpdate turns a pivot to face the camera and copies that
 * rotation to the glow. The ground projection follows the glow at the shadow's height, and at 3
 * units or lower it is also scaled by altitude. Blinking and transponder lights start at zero
 * scale, are shown by blink through InvokeRepeating, and are hidden again by a short frame
 * countdown. turnLightOnOff keeps an off light at zero scale over all of this.
 */
using UnityEngine;

public class TGLight : MonoBehaviour {

    /// <summary>
    /// The projection is resized only at or below this altitude, and it still follows the glow
    /// above it.
    /// </summary>
    private const float maxAltitudeForProjections = 3f;


    public TGAircraftFacade.Lights lightGroup;

    /// <summary>
    /// The number of frames until the light is turned off again
    /// </summary>
    const int TIME_TO_BLINK_AGAIN = 3;
    /// <summary>
    /// Takes one of the three static modes below. Anything but LIGHT_NORMAL starts hidden and
    /// blinks.
    /// </summary>
    public int isBlink = LIGHT_NORMAL;
    public static int LIGHT_NORMAL = 0;
    public static int LIGHT_BLINK = 1;
    public static int LIGHT_TRANSPONDER = 2;

    /// <summary>
    /// Starts far below zero and only counts down, so it reaches zero only after blink sets it to
    /// 3.
    /// </summary>
    int ctdLightOff = -999;

    public Transform glowTransform;
    

    public Transform projectionTransform;

    public Transform cameraTransform;



    public Vector3 scale;
    private Vector3 scaleWithAltitude;

    Quaternion projectionFirstRotation;
    private Vector3 desloc;
    public bool changePositionOfProjection = false;
    private bool lightOff = false;

    [HideInInspector]
    public Transform pivotTransform;
    /// <summary>
    /// Extra rotation applied after LookAt, 180 degrees about X and Y.
    /// </summary>
    private Vector3 ajust = new Vector3(180, 180, 0);


    /// <summary>
    /// Position of axis to rotate the lamp. If 0.5 in X Axis, the rotation will be centered in X Axis 
    /// </summary>
    public Vector3 axisPosition = Vector3.zero;
    /// <summary>
    /// Captured in Start and restored when the light is turned back on.
    /// </summary>
    Vector3 firstScale = Vector3.zero;

    // Use this for initialization
    void Start () {

        scaleWithAltitude = scale;

        if(projectionTransform != null)
        {
            projectionFirstRotation = projectionTransform.localRotation;
        }

        firstScale = this.transform.localScale;


        if (isBlink != LIGHT_NORMAL)
        {

            transform.localScale = Vector3.zero;



            // Random start within one 1.35 second period, so separate lights flash out of step.
            float time = UnityEngine.Random.Range(0.01f, 1.35f);

            this.InvokeRepeating("blink", time, 1.35f);

            if (isBlink == LIGHT_BLINK)
            {
                // LIGHT_BLINK adds a second flash 0.15 seconds after the first in each period.
                // LIGHT_TRANSPONDER flashes once.
                this.InvokeRepeating("blink", time + 0.15f, 1.35f);
            }
        }

        ajust = new Vector3(180, 180, 0);
    }

    // Update is called once per frame
    void LateUpdate () {

        // Without a pivot or a camera, the whole update is skipped, including the blink countdown.
        if (pivotTransform == null)
        {
            return;
        }

        if(cameraTransform == null)
        {
            return;
        }

        pivotTransform.LookAt(cameraTransform);
        pivotTransform.Rotate(ajust);

        glowTransform.rotation = pivotTransform.rotation;
        if (projectionTransform != null)
        {
            // Reset every frame, so any change to the projection's local rotation is undone.
            projectionTransform.localRotation = projectionFirstRotation;
        }

        // For example, blink sets 3, the next LateUpdates see 3, 2 and 1, and the fourth one sees
        // 0 and hides the light.
        if (ctdLightOff == 0)
        {
            transform.localScale = Vector3.zero;
        }
        ctdLightOff--;


       

        // An off light is forced back to zero scale even if blink has just shown it.
        if (lightOff)
        {
            this.transform.localScale = Vector3.zero;
        }
        else if (TGAircraftFacade.altimeterAltitude <= maxAltitudeForProjections)
        {
         
            float altitude = TGAircraftFacade.altimeterAltitude;

            // Clamped to 1..3, so the factor runs from about 0.67 at 1 unit or lower down to 0 at
            // 3.
            altitude = TGStaticsAndTools.clamp(altitude, 1, maxAltitudeForProjections);
            float scaleFactor = 1 - altitude / maxAltitudeForProjections;

            // Factors under 0.1 snap to zero. For example, altitude 2.5 gives about 0.17 and is
            // kept, while 2.8 gives about 0.07 and hides the projection.
            scaleFactor = (scaleFactor < 0.1f ? 0 : scaleFactor);



            this.desloc = this.scale;
            // desloc is reused: here it holds the scaled size, and below it holds the projection's
            // new position.
            this.desloc = (scaleFactor == 0 ? Vector3.zero : this.desloc * scaleFactor);

            scaleWithAltitude = this.desloc;

            if (projectionTransform != null)
            {
                projectionTransform.localScale = scaleWithAltitude;

              // The projection sits under the glow in X and Z, at the shadow's height.
              desloc = projectionTransform.position;
              desloc.x = glowTransform.position.x;
              desloc.y = ShadowManager.altitudeShadow.y;
              desloc.z = glowTransform.position.z;

                projectionTransform.position = desloc;
            }

        }
        else
        {
            // Above the threshold, the projection keeps its last scale but still follows the glow.
            if (projectionTransform != null)
            {
                desloc = projectionTransform.position;
                desloc.x = glowTransform.position.x;
                desloc.y = ShadowManager.altitudeShadow.y;
                desloc.z = glowTransform.position.z;

                projectionTransform.position = desloc;
            }
        }

    }


    void blink()
    {
        // Shows the light at the configured scale, not the Start scale, and starts the hide
        // countdown.
        transform.localScale = scale;
        ctdLightOff = TIME_TO_BLINK_AGAIN;
    }

    public void turnLightOnOff(bool isOn)
    {
        // Stored so LateUpdate keeps an off light hidden. Turning the light on restores the Start
        // scale.
        lightOff = !isOn;

        if (!isOn)
        {
            this.transform.localScale = Vector3.zero;
        }
        else
        {
            this.transform.localScale = firstScale;
        }
    }



}
