using UnityEngine;

public class TGForceTest : MonoBehaviour
{
    public Rigidbody myBody;
    public float force = 100;
    public GameObject centerOfMass;
    private int ctd = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (ctd < 10)
        {
            // Velocity is zeroed only for the first ten physics steps, then the body runs free
            // with its velocity logged.
            myBody.velocity = Vector3.zero;
        }
        ctd++;
        print(myBody.velocity);
    }
}
