/*
 * Rotates a cockpit view from mouse or touch drags. Update reads whether a press is held, then
 * either turns the view by the accumulated drag within pitch and yaw limits or, while
 * canCenterView is set, eases it back to zero. It then publishes the angles in the static
 * eulerLocalRotation, which TGGameCamera copies onto its cabin camera. After five seconds without
 * a press, HeadMovmentFunction plays a small head-sway curve while the aircraft is airborne.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {
    public Vector3 startOrientation;
    bool FirstClick;
    Vector3 MouseStart;
    public string ZoomInputAxis = string.Empty;
    public float ZoomSpeed = 100f;
    public float MinFOV = 1f;
    public float MaxFOV = 179f;
    float CameraAngleX = 180;
    float CameraAngleY;
    float speedOfRotationX = 0.16f;
    float speedOfRotationY = 0.1f;

    public Vector3 resetView;
    int ctdReset = 0;
    int ctdLook = 0;

    public static Vector3 eulerLocalRotation = Vector3.zero;

    public bool canCenterView;
    int ctdCenterView;
    int CLICK_BEGAN = 1;
    int CLICK_END = 2;
    int stateClick = 2;
    int ctdClick = 0;

    float TimerToCenterView;
    const float MaxTimerToCenterView = 5;
    
    Vector3 RandomRot = Vector3.zero;
    Vector3 StartRot = Vector3.zero;
    float TimerHeadMovment=0;

    AnimationCurve AnimCurve;

    // Use this for initialization
    public void Start () {
        startOrientation = transform.localEulerAngles;
        // Sway endpoints come from the starting pose: RandomRot is 1.5 degrees further in y, and
        // StartRot is 1.5 degrees less in x and z.
        RandomRot = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y+1.5f, transform.localEulerAngles.z);
        StartRot = new Vector3(transform.localEulerAngles.x - 1.5f, transform.localEulerAngles.y, transform.localEulerAngles.z-1.5f);

        AnimCurve = new AnimationCurve();

        AnimCurve.AddKey(0, 0);
        AnimCurve.AddKey(0.18f, 0.5f);
        AnimCurve.AddKey(0.36f, 0.2f);
        AnimCurve.AddKey(0.54f, 0.6f);
        AnimCurve.AddKey(0.72f, 0.15f);
        AnimCurve.AddKey(0.9f, 0.3f);
        AnimCurve.AddKey(1, 0);

        // Each of the seven keys gets smoothed tangents with weight 1. The curve peaks at 0.6, so
        // a sway reaches only 60 percent of the way to RandomRot.
        AnimCurve.SmoothTangents(0, 1f);
        AnimCurve.SmoothTangents(1, 1f);
        AnimCurve.SmoothTangents(2, 1f);
        AnimCurve.SmoothTangents(3, 1f);
        AnimCurve.SmoothTangents(4, 1f);
        AnimCurve.SmoothTangents(5, 1f);
        AnimCurve.SmoothTangents(6, 1f);
    }

    /// <summary>
    /// Records the click state for this frame. The switch acts on the state left by the previous
    /// frame: 1000 frames without a press centre the view.
    /// </summary>
    void changeClickState(int state)
    {
        switch (stateClick)
        {
            case (2):
                ctdClick++;
                if (ctdClick == 1000)
                    canCenterView = true;
                break;
            case (1):
                ctdClick = 0;
                break;
        }

        stateClick = state;
    }

	// Update is called once per frame
	public void Update ()
    {
        ctdLook++;
        // Applies resetView on the first Update only.
        if (ctdReset == 0)
        {
            transform.localEulerAngles = resetView;
            ctdReset++;
        }

        bool clicked = false;

        // The last touch in Began, Stationary, Ended or Canceled phase decides; Moved touches
        // leave the value as it was. The mouse button is read only when the touches give false.
        foreach (var touch in Input.touches)
        {
            // If finger is on the screen
            if (touch.phase == TouchPhase.Began)
            {
                clicked = true;
            }
            else
                if (touch.phase == TouchPhase.Stationary)
                clicked = true;
            else
                if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
                clicked = false;
        }

        if (!clicked)
            clicked = Input.GetMouseButton(0);

        changeClickState(clicked ? CLICK_BEGAN : CLICK_END);

        if ((clicked) && HUDClickManager.clickOutsideUI ) {
            // first while clicking
            if (FirstClick) {
                MouseStart = Input.mousePosition;
                FirstClick = false;
            }
            
            float distanceMouseX = (Input.mousePosition - MouseStart).x;
            float distanceMouseY = (Input.mousePosition - MouseStart).y;
            
            // The two angles keep their sums for the whole press and are added to the current
            // angles every frame, so they act as turn rates. The view keeps turning after the
            // pointer stops, until release zeroes them.
            CameraAngleX += distanceMouseX * speedOfRotationX * Time.deltaTime;
            CameraAngleY += distanceMouseY * -speedOfRotationY * Time.deltaTime;

            // MouseStart catches up every second frame, so each drag delta covers at most two
            // frames of motion.
            if(ctdLook%2==0)
            {
                MouseStart = Input.mousePosition;
            }
        }
        else {
            FirstClick = true;
            CameraAngleX = 0;
            CameraAngleY = 0;
        }

        Vector3 anglesToBe = new Vector3(transform.localEulerAngles.x + CameraAngleY, 
                                         transform.localEulerAngles.y + CameraAngleX, 
                                         transform.localEulerAngles.z);

        

        // Holds pitch to 290..360 and 0..50 degrees, and yaw to 230..360 and 0..115: 60 becomes 50
        // and 200 becomes 290, while exactly 180 passes.
        anglesToBe.x = anglesToBe.x < 180f && anglesToBe.x > 50f ? 50f : anglesToBe.x > 180f && anglesToBe.x < 290 ? 290f : anglesToBe.x;
        anglesToBe.y = anglesToBe.y < 180f && anglesToBe.y > 115f ? 115f : anglesToBe.y > 180f && anglesToBe.y < 230 ? 230f : anglesToBe.y;

        

        if (canCenterView)
        {            
            Vector3 centerSpeed = new Vector3(1.0f, 1.0f, 1.0f);
            Vector3 lEuler = transform.localEulerAngles;

            // Maps angles to -180..180 so the step below moves toward zero the short way: 350
            // becomes -10 and then -9.
            lEuler.x = lEuler.x > 180 ? lEuler.x - 360 : lEuler.x;
            lEuler.y = lEuler.y > 180 ? lEuler.y - 360 : lEuler.y;
            lEuler.z = lEuler.z > 180 ? lEuler.z - 360 : lEuler.z;

            //reset
            lEuler.x += lEuler.x > 0 ? -centerSpeed.x : centerSpeed.x;
            lEuler.y += lEuler.y > 0 ? -centerSpeed.y : centerSpeed.y;
            lEuler.z += lEuler.z > 0 ? -centerSpeed.z : centerSpeed.z;

            //set zero to velocity
            lEuler.x = Mathf.Abs(lEuler.x) < centerSpeed.x *2 ? 0 : lEuler.x;
            lEuler.y = Mathf.Abs(lEuler.y) < centerSpeed.y *2 ? 0 : lEuler.y;
            lEuler.z = Mathf.Abs(lEuler.z)< centerSpeed.z *2 ? 0 : lEuler.z;

            transform.localEulerAngles = lEuler; //seta valores no mouse
            
            float diff_x = Mathf.Abs(transform.localEulerAngles.x);
            float diff_y = Mathf.Abs(transform.localEulerAngles.y);
            float diff_z = Mathf.Abs(transform.localEulerAngles.z);
            float error = 0.005f;

            if (diff_x < error && diff_y < error && diff_z < error)
            {
                canCenterView = false;
                ctdCenterView = 0;
            }
            ctdCenterView++;
        }
        else
        {
            transform.localEulerAngles = anglesToBe;
        }
        
        eulerLocalRotation = transform.localEulerAngles;

        
        

        if (clicked)
            TimerToCenterView = 0;
        else
        {
            TimerToCenterView += Time.deltaTime;
            if (TimerToCenterView > MaxTimerToCenterView)
            {
                // Runs after the angles above are set, so the sway pose replaces them for this
                // frame.
                HeadMovmentFunction();
            }
        }
    }
    
    void HeadMovmentFunction()
    {
        if (!TGAircraft.aircraft.wheelsManager.isGrounded())
        {
            // Advances by a tenth of the frame time, so one pass of the curve lasts ten seconds
            // before wrapping to 0.
            TimerHeadMovment += Time.deltaTime / 10f;

            transform.localEulerAngles = Vector3.Lerp(StartRot, RandomRot, AnimCurve.Evaluate(TimerHeadMovment));

            if (TimerHeadMovment > 1f)
                TimerHeadMovment = 0;
        }
    }
    
    public void centerView()
    {
        canCenterView = true;
    }    
}
