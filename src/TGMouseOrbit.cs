/*
 * Orbits a camera around a target from mouse or touch drags. Start sizes the pinch zoom range and
 * replaces target with a new object at its position. Each Update rebuilds the camera pose from
 * distance and the two orbit angles, and eases the angles to zero when the HUD center-view event
 * is set. It then keeps the camera above a minimum height and looks at target. A two-finger pinch
 * suspends orbit input for that frame.
 */
using UnityEngine;

public class TGMouseOrbit : MonoBehaviour
{
    bool FirstClick;
    Vector3 MouseStart;
    public Transform target;
    public float distance = 15;
    [HideInInspector]
    public float CameraAngleX = 180;
    [HideInInspector]
    public float CameraAngleY;
    float speedOfRotationX = 1;
    float speedOfRotationY = 0.5f;
    public float minYAngle = -30;
    public float maxYAngle = 10;

    int ctdReset = 0;
    Vector3 firstPosition;

    Vector3 resetQuaternion;

    bool canCenterView;
    int CLICK_BEGAN = 1;
    int CLICK_END = 2;
    int stateClick = 2;

    float CameraAngleXToBe;
    float CameraAngleYToBe;

    [HideInInspector]
    public float alturaCamera = 0.25f;

    PinchZoom2 pinch;
    [HideInInspector]
    public float firstDistance;

    public float sumFirstDistance;

    bool centerViewEnable = true;

    Vector3 offsetCenterOfMass = Vector3.zero;

    TouchPhase phase;
    float TimeScaleFake;

    public void Start()
    {
        ctdReset = 0;

        pinch = GetComponent<PinchZoom2>();
        // Pinch bounds scale with distance: 15 gives -4.5 to 22.5, so distance spans 10.5 to 37.5
        // when sumFirstDistance is 0.
        pinch.maxDistance = distance* 1.5f;
        pinch.minDistance = -distance * 0.3f;

        firstDistance = distance;

        GameObject newGameObj = new GameObject("ToLookAtOrbit");
        // Setting parent keeps world position, so the new object sits where target is, then
        // follows target's parent rather than target itself.
        newGameObj.transform.parent = target;
        newGameObj.transform.localPosition = Vector3.zero;
        newGameObj.transform.parent = target.parent;
        target = newGameObj.transform;
    }

    void changeClickState(int state)
    {
        switch(stateClick)
        {
            case (0):
                canCenterView = centerViewEnable ? true : false;
                break;
            case (1):
                canCenterView = false;
                break;
        }

        stateClick = state;
    }
    #region Stuff
    public void Update()
    {
        if (target == null)
        {
            // With no target, ctdReset becomes 1 so the first frame that has a target runs the
            // reset block.
            ctdReset = 1;
            return;
        }

        distance = firstDistance + sumFirstDistance + pinch.scale;

        // Also runs on the second Update, after the first has recorded firstPosition. It zeroes
        // the starting angle of 180 used on the first frame.
        if (ctdReset == 1)
        {
            transform.position = firstPosition;
            CameraAngleX = 0;
            CameraAngleY = 0;
            transform.localPosition = transform.up * (distance* alturaCamera);
            transform.localPosition += transform.forward * distance * -1; 

            transform.LookAt(target);
        }

        bool clicked = false;
        
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Stationary)
            {
                clicked = true;
            }
            else
            if (Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled)
            {
                clicked = false;
            }
        }
        
        if (!clicked)
            clicked = Input.GetMouseButton(0);

        // first while clicking
        if (!pinch.changed)
        {
            changeClickState(clicked ? CLICK_BEGAN : CLICK_END);


            if (clicked && TGAircraftFacade.clickAbleToOrbit)
            {
                if (FirstClick)
                {
                    MouseStart = Input.mousePosition;
                    FirstClick = false;
                }

                // Time.deltaTime is scaled by timeScale, so dividing by it keeps the drag rate
                // steady, and at timeScale 4 the factor cancels. Below 0.9 the divisor is 1.
                TimeScaleFake = Time.timeScale;
                if (TimeScaleFake < 0.9f)
                    TimeScaleFake = 1f;

                // MouseStart is set only at the press, so distance from the press point is a turn
                // rate: holding 100 pixels right at 60 fps adds about 1.7 degrees a frame.
                CameraAngleX += (Input.mousePosition - MouseStart).x * speedOfRotationX * Time.deltaTime / TimeScaleFake;
                CameraAngleY += (Input.mousePosition - MouseStart).y * -speedOfRotationY * Time.deltaTime / TimeScaleFake;

                CameraAngleX = CameraAngleX > 180 ? CameraAngleX - 360
                                  : CameraAngleX < -180
                                  ? CameraAngleX + 360
                                  : CameraAngleX;
                CameraAngleY = CameraAngleY > 180 ? CameraAngleY - 360
                                  : CameraAngleY < -180
                                  ? CameraAngleY + 360
                                  : CameraAngleY;
                
                // After wrapping to -180..180, pitch is clamped to minYAngle..maxYAngle, which is
                // -30 to 10 by default.
                CameraAngleY = CameraAngleY > maxYAngle ? maxYAngle : CameraAngleY < minYAngle ? minYAngle : CameraAngleY;

                canCenterView = true;

                if (!TGAircraftFacade.hudControls.CenterViewEventClicked)
                {
                    if (CameraAngleX > 0.15f || CameraAngleY > 0.15f || CameraAngleX < -0.15f || CameraAngleY < -0.15f)
                    {
                        TGAircraftFacade.hudControls.CenterViewBtn.SetActive(true);
                    }
                }
            }
            else
            {
                FirstClick = true;
            }
        }

        // Height is distance times alturaCamera, then the camera backs off distance along its
        // forward: distance 15 gives 3.75 up and 15 back.
        transform.eulerAngles = new Vector3(CameraAngleY, CameraAngleX, 0);
        transform.localPosition = transform.up * (distance * alturaCamera) + offsetCenterOfMass;
        transform.localPosition += transform.forward * distance * -1;

        if (canCenterView && TGAircraftFacade.hudControls.CenterViewEventClicked)
        {
            // Each frame removes 5% of the angle until both angles are within 1. Then the angles
            // are zeroed and the start position restored.
            CameraAngleX = CameraAngleX * 0.95f;
            CameraAngleY = CameraAngleY * 0.95f;

            // From 40 degrees this takes about 72 frames, since 40 × 0.95^72 is just under 1.
            if (Mathf.Abs(CameraAngleX) <= 1 && Mathf.Abs(CameraAngleY) <= 1)
            {
                canCenterView = false;
                TGAircraftFacade.hudControls.CenterViewEventClicked = false;
                CameraAngleX = 0;
                CameraAngleY = 0;

                transform.localPosition = firstPosition;
            }
        }

        // The floor sits 1 above altimeterCorrection, or 2 above it beyond distance 30. With 100
        // and distance 40, y is raised to at least 102.
        float altura = TGAircraft.altimeterCorrection + (distance > 30 ? 2 : 1);
        
        float Ystato = transform.position.y < altura  ? altura: transform.position.y;
        
        transform.position = new Vector3(transform.position.x, Ystato, transform.position.z);

        transform.LookAt(target);

        // firstPosition is captured only on the first Update, after that frame's pose is built.
        if (ctdReset == 0)
        {
            firstPosition = transform.position;
        }
        ctdReset++;
        #endregion
    }


    public void centerView()
    {
        canCenterView = true;
    }
}
