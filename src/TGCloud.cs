/*
 * Runs a cloud trigger volume. Start hides the camera effect's renderer, and one second later the
 * effect object is deactivated and the renderer turned back on. Entering the trigger puts the
 * effect 5 units in front of the game camera and shows it. Exiting hides it. While a collider
 * stays inside, the shared shadow altitude follows the cloud.
 */
using UnityEngine;

public class TGCloud : MonoBehaviour
{
    [HideInInspector]
    public TGEffectCloudOnCamera effectOnCamera;

    private MeshRenderer r;
    void Start()
    {
        r = effectOnCamera.GetComponent<MeshRenderer>();
        r.enabled = false;

        // Invoke finds the method by its name string, so renaming iniciarEffect silently stops
        // this delayed call.
        Invoke("iniciarEffect", 1.0F);
    }

    private void iniciarEffect()
    {
        effectOnCamera.gameObject.SetActive(false);

        r.enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        effectOnCamera.gameObject.transform.SetParent(TGAircraft.aircraft.cameraManager.gameCamera.transform, true);
        effectOnCamera.gameObject.transform.localPosition = new Vector3(0, 0, 5);
        effectOnCamera.gameObject.transform.localEulerAngles = Vector3.zero;

        effectOnCamera.gameObject.SetActive(true);

    }

    void OnTriggerExit(Collider other)
    {
        effectOnCamera.gameObject.SetActive(false);

        ShadowManager.altitudeShadow.y = 0;
    }

    void OnTriggerStay(Collider other)
    {
        // No filter is applied to other: any collider above the cloud's pivot sets the shadow
        // height to cloud y + 0.5, e.g. 120 → 120.5, and any other collider sets it to 0.
        if (other.transform.position.y > this.transform.position.y)
        {
            ShadowManager.altitudeShadow.y = this.gameObject.transform.position.y + 0.5F;
        }
        else
        {
            ShadowManager.altitudeShadow.y = 0;
        }
    }
}
