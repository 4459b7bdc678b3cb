/*
 * Sets the main camera's draw distance and fog by quality level, holds both cameras at one field
 * of view, and switches the cabin view. OnEnable fetches the Camera before Start reads its field
 * of view. Update copies MouseLook's rotation onto the cabin camera while cabin view is on,
 * completes the far clip setup, then adds TOD_Fog one second later.
 */
using UnityEngine;

public class TGGameCamera : MonoBehaviour {

    public Camera gameCamera;
    
    public Camera cameraCabine;
    public Camera cameraAviao;

    Vector3[] shake;

    public static bool isCameraCockpit = false;
    public static bool isCameraPassanger = false;

    bool isCameraCabine;

    public float standartFieldOfView = 40;


    float farThatHastoBe;

    TOD_Fog fog;

    bool shouldUpdateFarClipPlane = true;
    public void setCameraCabine(bool isCabine)
    {
        cameraCabine.enabled = isCabine;
        isCameraCabine = isCabine;

        if (isCabine)
        {
            // Cabin view detaches the model and parks it at a height of 900, then calls
            // savePositions. The other branch reparents it under the aircraft with a zeroed local
            // pose and calls returnToPositions.
            TGAircraft.aircraft.aircraftCreator.model.transform.parent = null;
            TGAircraft.aircraft.aircraftCreator.model.transform.position = new Vector3(0f, 900f, 0f);
            TGAircraft.aircraft.mainWheels.savePositions();
        }
        else
        {
            TGAircraft.aircraft.aircraftCreator.model.transform.parent = TGAircraft.aircraft.transform;
            TGAircraft.aircraft.aircraftCreator.model.transform.localPosition = Vector3.zero;
            TGAircraft.aircraft.aircraftCreator.model.transform.localEulerAngles = Vector3.zero;
            TGAircraft.aircraft.aircraftCreator.model.transform.localScale = new Vector3(1f, 1f, 1f);
            TGAircraft.aircraft.mainWheels.returnToPositions();
        }
    }

    private void AddFog()
    {
        // Adds the fog component only while none is stored.
        if (fog == null)
        {
            fog = gameObject.AddComponent<TOD_Fog>();
            fog.UpdateComponents();
        }
    }

    private void Update()
    {
        if (isCameraCabine)
        {
            cameraCabine.transform.localEulerAngles = MouseLook.eulerLocalRotation;
        }

        if (shouldUpdateFarClipPlane && gameCamera != null)
        {
            float farClipAtual = gameCamera.farClipPlane;
            float valueToSum = 100f;
            // Grows the far clip plane by 100 per frame and snaps to farThatHastoBe once within
            // 200. As Start leaves the plane, the difference is 0, so the first Update snaps,
            // stops and schedules the fog.
            farClipAtual = Mathf.Abs(farClipAtual - farThatHastoBe) < valueToSum*2 ? farThatHastoBe : farClipAtual + valueToSum;
            gameCamera.farClipPlane = farClipAtual;
            if (farClipAtual >= farThatHastoBe)
            {
                shouldUpdateFarClipPlane = false;

                Invoke("AddFog", 1f);
            }
        }
    }
    // Use this for initialization
    void Awake()
    {
        Destroy(GetComponent<TOD_Camera>());
    }

    void Start ()
    {
        standartFieldOfView = gameCamera.fieldOfView;
        shouldUpdateFarClipPlane = true;
        shake = new Vector3[9];
        shake[0] = new Vector3(-1, -1, 0);
        shake[1] = new Vector3(0, -1, 0);
        shake[2] = new Vector3(1, -1, 0);
        shake[3] = new Vector3(-1, 0, 0);
        shake[4] = new Vector3(0, 0, 0);
        shake[5] = new Vector3(1, 0, 0);
        shake[6] = new Vector3(-1, 1, 0);
        shake[7] = new Vector3(0, 1, 0);
        shake[8] = new Vector3(1, 1, 0);

        // Quality level picks the draw distance. Level 2 gives 7000, so fog runs linearly from
        // 3500 to 7000 and the Buildings layer culls at 3500.
        switch(QualitySettings.GetQualityLevel())
        {
            case 0: farThatHastoBe = 5000; break;
            case 1: farThatHastoBe = 6000; break;
            case 2: farThatHastoBe = 7000; break;
            case 3: farThatHastoBe = 8000; break;
            case 4: farThatHastoBe = 9000; break;
            case 5: farThatHastoBe = 9500; break;
            default:farThatHastoBe = 10000; break;
        }
        
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogEndDistance = farThatHastoBe;
        RenderSettings.fogStartDistance = (farThatHastoBe * 0.5f);
        RenderSettings.fog = true;
        gameCamera.farClipPlane = farThatHastoBe;
        
        // layerCullDistances returns a copy, so the edited array must be assigned back. If no
        // layer is named Buildings, NameToLayer returns -1 and the indexing throws.
        float[] array = gameCamera.layerCullDistances;
        array[LayerMask.NameToLayer("Buildings")] = farThatHastoBe / 2f;
        gameCamera.layerCullDistances = array;
    }



    void OnEnable ()
    {
        gameCamera = GetComponent<Camera>();
	}

    void LateUpdate()
    {
        // Runs after every Update, so a field-of-view change made elsewhere during the frame is
        // overwritten on both cameras.
        gameCamera.fieldOfView = standartFieldOfView;

        cameraAviao.fieldOfView = standartFieldOfView;
    }
}
