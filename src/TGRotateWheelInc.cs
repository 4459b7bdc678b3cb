/*
 * Tilts a landing-gear part about its local X axis while the altimeter reads below 10. On the
 * ground it records the part's height and sets the tilt to 0. In the air the tilt grows linearly
 * with the rise above that height, reaching -35 degrees at 1.5 units. Above 10 the last tilt is
 * kept.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGRotateWheelInc : MonoBehaviour {

    public TGGearSusp gearSusp;

    private float angle = -35;

    float minY, altitudeMax = 1.5F;
    private Vector3 desloc;

    private bool isMenuScene = false;

    // Use this for initialization
    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();
        isMenuScene = (scene.name.ToLower().Contains("menuscene"));
    }

    // Update is called once per frame
    void Update () {

        // Reads wheels[0].TrueWheelCollider, which is only valid once TGMainWheels has set
        // Initied.
        if (isMenuScene || !gearSusp.wheels[0].Initied)
            return;

        if(TGAircraftFacade.altimeterAltitude<10)
        {
            if(gearSusp.wheels[0].TrueWheelCollider.isGrounded)
            {
                minY = transform.position.y;

                //AInda no chao
                desloc = transform.localEulerAngles;
                desloc.x = 0;

                this.transform.localEulerAngles = desloc;
            }
            else
            {
                float Y = transform.position.y - minY;
                Y = (Y >= altitudeMax) ? altitudeMax : Y;

                // A rise of 0.75 gives (0.75 × -35) / 1.5 = -17.5 degrees; 1.5 or more gives -35.
                float angleNow = (Y * angle) / altitudeMax;

                desloc = transform.localEulerAngles;
                desloc.x = angleNow;
                // A negative rise yields a positive angle, which is forced to 0.
                desloc.x = (desloc.x >= 0) ? 0 : desloc.x;

                this.transform.localEulerAngles = desloc;
            }
            
        }
    }
}
