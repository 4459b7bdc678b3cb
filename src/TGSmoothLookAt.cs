/*
 * Turns this object toward target each LateUpdate, by damped slerp or instantly, and stops an
 * attached Rigidbody from rotating it.
 */
using UnityEngine;

public class TGSmoothLookAt : MonoBehaviour
{
    public Transform target;
    public float damping = 6.0f;
    public bool smooth = true;

    void LateUpdate()
    {
        if (target)
        {
            if (smooth)
            {

                // Look at and dampen the rotation
                Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                // t is Time.deltaTime times damping: at 60 fps with damping 6 it is 0.1, so each
                // frame closes about a tenth of the remaining angle.
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
            }
            else
            {
                // Just lookat
                transform.LookAt(target);
            }
        }
    }

    void Start()
    {
        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
}
