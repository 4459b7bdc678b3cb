/*
 * Turns a 1×1 RawImage into a minimap line that starts at Center and points toward a world
 * position, with its length scaled down by MapScale. DrawLine is static and draws through the most
 * recently awakened instance, measuring from the aircraft's current position.
 */
using UnityEngine;
using UnityEngine.UI;



[RequireComponent(typeof(RawImage))]
public class MinimapLines : MonoBehaviour
{
    [HideInInspector]
    public UnityEngine.UI.Extensions.UILineRenderer LineRenderer;
    private RawImage rwImage;
    private RectTransform rcTransform;

    public Vector2 Center = new Vector2(0, 0);
    
    [Range(.1f, 10000f)]
    public float MapScale = 12.5f;
    public float width = 10;
    public Vector3 mapRotation = Vector3.up*180;

    static MinimapLines instance;
    void Awake()
    {
        instance = this;
        rwImage = GetComponent<RawImage>();
        rcTransform = rwImage.rectTransform;
        // A 1×1 size lets localScale set the line's width and length in pixels directly, and the
        // bottom-centre pivot makes the line grow outward from Center.
        rcTransform.sizeDelta = new Vector2(1, 1);
        rcTransform.anchorMin = new Vector2(0.5f, 0);
        rcTransform.anchorMax = new Vector2(0.5f, 0);
        rcTransform.pivot = new Vector2(0.5f, 0);
    }

    // Use this for initialization
    void Start()
    {
        

       
    }

    public static void DrawLine(Vector3 to)
    {
        if (instance != null)
        {
            Vector3 from = TGAircraft.aircraftTransform.position;
            Vector3 offset = to - from;
            Vector2 distance = new Vector2(offset.x,offset.z);

            instance.rcTransform.localPosition = instance.Center;
            instance.rcTransform.localScale = new Vector3(instance.width, distance.magnitude / instance.MapScale,1);
            // Atan2(x, z) gives the heading from +Z toward +X. The default mapRotation of 180°
            // about Y turns forward into −Z, which reverses the turning direction of that angle.
            instance.rcTransform.localRotation = Quaternion.AngleAxis(Mathf.Atan2(distance.x, distance.y) * Mathf.Rad2Deg, Quaternion.Euler(instance.mapRotation)*Vector3.forward);
        }
    }



}
