using UnityEngine;

/// <summary>
/// Two-finger pinch changes scale, which TGMouseOrbit adds to its orbit distance. changed is true
/// only on frames with exactly two touches.
/// </summary>
public class PinchZoom2 : MonoBehaviour {

    public float maxDistance;
    public float minDistance;

    [HideInInspector]
    public float scale = 0.5f;
    public bool changed;
    float perspectiveZoomSpeed = 0.05f;        // The rate of change of the field of view in perspective mode.
    public float orthoZoomSpeed = 0.2f;        // The rate of change of the orthographic size in orthographic mode.

    void Start () {
        scale = 0.5f;
    }
	
	void Update ()
    {
        if (HUDPause.GamePaused)
            return;

        // Pinch to zoom
        if (Input.touchCount == 2)
        {
            // Store both touches.
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Find the position in the previous frame of each touch.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            // Find the magnitude of the vector (the distance) between the touches in each frame.
            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Find the difference in the distances between each frame.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

            // ... change the zoom scale based on the change in distance between the touches.
            scale += deltaMagnitudeDiff * perspectiveZoomSpeed;
            // The bounds come from TGMouseOrbit.Start, which sets them relative to its distance.
            scale = Mathf.Clamp(scale, minDistance, maxDistance);

            changed = true;
        }
        else
        {
            changed = false;
        }
    }
}
