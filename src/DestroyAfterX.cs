/*
 * Destroys its own GameObject time seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class DestroyAfterX : MonoBehaviour {
    public float time=1f;

    private void Start()
    {
        Invoke("destroyAfter", time);
    }
    
    void destroyAfter()
    {
        Destroy(this.gameObject);
    }
}
