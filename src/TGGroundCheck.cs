using UnityEngine;

public class TGGroundCheck : MonoBehaviour {

    public TGNovaWheel wheel;

    // Use this for initialization
    void Start () {
		int layer = LayerMask.NameToLayer("Wheel");
        gameObject.layer = layer;

        //Wait 5seconds to delete
        Invoke("deleteDummie", 5);
    }

    /// <summary>
    /// Runs five seconds after Start; the sphere collider is removed only if one is still attached,
    /// so a second call does nothing.
    /// </summary>
    private void deleteDummie()
    {
        //Delete sphere collider post colider with real axis
        SphereCollider sphereCollider = GetComponent<SphereCollider>();

        if (sphereCollider != null)
            Destroy(sphereCollider);
    }
}
