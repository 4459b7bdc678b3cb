/*
 * Renders the aircraft's shadow with a top-down camera for a few frames, then keeps the shadow
 * object under the aircraft. Start waits one second and a frame. init then places the camera 55
 * units above a point along the aircraft and sizes its view. Update runs a frame-counted sequence:
 * hide the opacity and particle objects and any helicopter rotors, let the camera render, restore
 * everything on frame 6, then raycast downward every later frame. altitudeShadow is static, so all
 * instances share its value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShadowManager : MonoBehaviour {
	
	Camera mycamera;
    public Transform shadowPivotForRaycast;
    public Transform shadowTrasform;
	public LayerMask mascara;
    float size;
    bool Started = false;
    int ctd = 0;

    Vector3[] firstRotorScale;

    public static Vector3 altitudeShadow = Vector3.zero;
    public static float maxAltitudeForRaycast = 500.0F;
	RaycastHit hit;
    public LayerMask collisionLayers;

    public GameObject debugShadow;

	
	void Start()
    {
        StartCoroutine(LateStart());
    }

    /// <summary>
    /// init reads the aircraft's creator, sizes and back transform, so those must exist once this
    /// wait ends.
    /// </summary>
    IEnumerator LateStart()
    {

        yield return new WaitForSeconds(1.0f);
        yield return new WaitForEndOfFrame();

        init();
    }

    void init() {
        mycamera = GetComponent<Camera>();
        mycamera.transform.localEulerAngles = new Vector3(90, 0, 0);

        // The pivot sits on the parent's local z axis at the back position plus half the aircraft
        // size. Its world rotation is zeroed, so the camera's 55-unit local offset points straight
        // up.
        GameObject objetoSemParentParaCalcularPosicaoAltitude = new GameObject("pivotShadow");
        objetoSemParentParaCalcularPosicaoAltitude.transform.parent = transform.parent;
        objetoSemParentParaCalcularPosicaoAltitude.transform.localPosition = new Vector3(0, 0, (TGAircraft.aircraft.aircraftCreator.aircraftBack.localPosition.z + (TGAircraft.aircraft.aircraftInfo.aircraftSize / 2.0f)));
        objetoSemParentParaCalcularPosicaoAltitude.transform.eulerAngles = Vector3.zero;


        mycamera.transform.parent = objetoSemParentParaCalcularPosicaoAltitude.transform;
        mycamera.transform.localPosition = new Vector3(0, 55, 0);
        // Setting the parent keeps the world position, so the camera stays above the pivot and the
        // pivot can be destroyed.
        mycamera.transform.parent = objetoSemParentParaCalcularPosicaoAltitude.transform.parent;

        // A mask of 0 renders nothing until Update applies mascara on its first frame.
        mycamera.cullingMask = 0;
        
        
        // Example: aircraftSizeWings 20 and aircraftSize 15 give size 20 and an orthographic
        // half-height of 12.
        size = TGAircraft.aircraft.aircraftInfo.aircraftSizeWings > TGAircraft.aircraft.aircraftInfo.aircraftSize ? TGAircraft.aircraft.aircraftInfo.aircraftSizeWings : TGAircraft.aircraft.aircraftInfo.aircraftSize;

        mycamera.orthographicSize = size * 0.6f;

        Destroy(objetoSemParentParaCalcularPosicaoAltitude);
        Started = true;
    }

    void Update()
    {
        if (!Started)
        {
            return;
        }

        // ctd counts frames after init. Frames 1, 3 and 6 each run once, and from frame 7 on the
        // altitude update runs every frame.
        ctd++;
        if (ctd == 1)
        {
            mycamera.cullingMask = mascara;

            TGAircraft.aircraft.aircraftCreator.opacity.SetActive(false);
            TGAircraft.aircraft.aircraftCreator.particleShuriken.SetActive(false);
            mycamera.transform.parent = null;

            if (TGAircraftFacade.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter)
            {
                // The rotor scales are saved before being zeroed so that frame 6 can restore them,
                // which relies on lstTurbinesVetor keeping its length.
                firstRotorScale = new Vector3[TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor.Length];
                for (int i = 0; i < TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor.Length; i++)
                {
                    firstRotorScale[i] = TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor[i].transform.localScale;
                    TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor[i].transform.localScale = Vector3.zero;
                }
            }
        }
        else if (ctd == 3)
        {
            // The camera is enabled here and disabled on frame 6, so it renders on frames 3, 4 and
            // 5.
            mycamera.enabled = true;
        }
        else if (ctd == 6)
        {
            mycamera.enabled = false;
            mycamera.transform.parent = TGAircraft.aircraftTransform;
            
            TGAircraft.aircraft.aircraftCreator.opacity.SetActive(true);
            TGAircraft.aircraft.aircraftCreator.particleShuriken.SetActive(true);

            // Grows the shadow by 10% and recentres its first child on it.
            float escalada = shadowTrasform.localScale.x * 1.1f;
            Vector3 localScale = new Vector3(escalada, escalada, escalada);
            shadowTrasform.GetChild(0).localPosition = Vector3.zero;
            shadowTrasform.localScale = localScale;

            if (TGAircraftFacade.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter)
            {
                for (int i = 0; i < TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor.Length; i++)
                {
                    TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor[i].transform.localScale = firstRotorScale[i];
                }
            }

            TGAircraft.aircraft.mainWheels.alignRotationIfTailWheel();
        }
        else if (ctd > 6)
        {
            updateShadowAltitude();
        }
	}

    private void updateShadowAltitude()
    {
        if(TGAircraft.aircraft == null)
        {
            return;
        }

        if (debugShadow == null)
        {
            debugShadow = new GameObject("DebugShadow");
        }


        Vector3 pos = shadowPivotForRaycast.position;
        // Starting 2 units above the pivot means ground up to 2 units above the pivot is still
        // hit.
        pos.y += 2.0F;
        if (Physics.Raycast(pos, Vector3.down, out hit, maxAltitudeForRaycast, collisionLayers, QueryTriggerInteraction.Ignore))
        {
            altitudeShadow = hit.point;
            // Only the aircraft's heading is copied, so the shadow stays level while the aircraft
            // pitches or rolls.
            shadowTrasform.rotation = Quaternion.Euler(0, TGAircraft.aircraftTransform.eulerAngles.y, 0);
        }
        else
        {
            // With no hit, only y changes, to the negated aircraft height, while x and z keep the
            // last hit point. Example: an aircraft at y 600 puts the shadow at y −600.
            altitudeShadow.y = -TGAircraft.aircraftTransform.position.y;
        }

        shadowTrasform.position = altitudeShadow;
        debugShadow.transform.position = altitudeShadow;
    }

	public void desactivateShadow () {
		GetComponent<MeshRenderer>().enabled = false;
	}
	
	public void ActivateShadow () {
		GetComponent<MeshRenderer>().enabled = true;
	}
}
