/*
 * Spins its object about its own Y axis at six degrees per second, independent of frame rate.
 */
using UnityEngine;

public class OnlyRotate : MonoBehaviour
{
    private Transform myTransform;

    private void Start()
    {
        myTransform = GetComponent<Transform>();
    }

    private void Update()
    {
        myTransform.Rotate(0, 6.0f * Time.deltaTime, 0, Space.Self);
    }
}
