/*
 * At start, if a CameraOrbit exists, sets the distance of the TGMouseOrbit on the same object to
 * 15.
 */
using UnityEngine;

public class TGRedBaron : MonoBehaviour
{

    private void Start()
    {
        CameraOrbit CO = (CameraOrbit)FindObjectOfType(typeof(CameraOrbit));

        if (CO)
        {
            TGMouseOrbit mouse = CO.GetComponent<TGMouseOrbit>();
            mouse.distance = 15;
        }
    }
}
