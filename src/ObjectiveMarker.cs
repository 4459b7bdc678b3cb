/*
 * Places a UI marker at the screen position of a world-space target every frame and clamps it
 * inside its parent rect. SetTargetPosition activates the marker and sets the target. The static
 * Hide deactivates whichever instance was constructed most recently.
 */
using UnityEngine;

public class ObjectiveMarker : MonoBehaviour
{
    [HideInInspector]public Vector3 targetPosition;
    public RectTransform screen;
    private RectTransform rectTransform;

    private static ObjectiveMarker instance;

    private Camera MainCameraGame;

    public ObjectiveMarker()
    {
        // The static field keeps the last constructed instance, so Hide acts only on that one.
        instance = this;
    }
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        screen = transform.parent.GetComponent<RectTransform>();
        MainCameraGame = Camera.main;
    }

    void Update()
    {
        Vector3 distance = MainCameraGame.WorldToScreenPoint(targetPosition);


        // A point behind the camera is mirrored about the screen centre, so the arrow points
        // toward the target instead of away from it.
        if (distance.z < 0)
            distance = new Vector3(Screen.width - distance.x, Screen.height - distance.y, -distance.z);
        rectTransform.position = distance;  
        // Clamping happens in the parent's local space. X keeps a 50-unit margin on both sides, so
        // an 800-wide parent gives [-350, 350]. Y may reach the bottom edge but stops 100 units
        // below the top.
        distance = rectTransform.localPosition;
        distance.x = Mathf.Clamp(distance.x, -screen.rect.width / 2 + 50, screen.rect.width / 2 - 50);
        distance.y = Mathf.Clamp(distance.y, -screen.rect.height/2, screen.rect.height / 2 - 100);
        rectTransform.localPosition = distance;
    }


    public void SetTargetPosition(Vector3 position)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        targetPosition = position;
    }

    public static void Hide()
    {
        instance.hide();
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
}
