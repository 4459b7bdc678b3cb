/*
 * Orbits this object around lookObject about the world up axis at speed degrees per second.
 */
using UnityEngine;

public class RotateCamAround : HeadMovement
{
    public GameObject lookObject;
    public float speed = 1f;

    protected override void MainMovement()
    {
        transform.RotateAround(lookObject.transform.position, Vector3.up, -speed * Time.deltaTime);
    }
}
