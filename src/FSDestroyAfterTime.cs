/*
 * Destroys its game object five seconds after the component's Start runs.
 */
using UnityEngine;

public class FSDestroyAfterTime : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 5f);
    }
}
