/*
 * Spins a wheel every physics step by an angle taken from the aircraft speed, recomputed only on
 * every fifth step and reused in between.
 */
using UnityEngine;

public class RotatingWheels : MonoBehaviour
{
    public Vector3 axis = new Vector3(0, 0, 1);
    private Vector3 rotation;
    public bool reverse;
    private int ctd = 0;
    void Start()
    {
        rotation = new Vector3(0, 0, 0);

    }

    void FixedUpdate()//轮子的旋转速度伪装
    {
        ctd++;
        if (ctd % 5 == 0)
        {
            float posY = TGAircraft.aircraftTransform.position.y;
            float speed = TGAircraft.aircraft.speed;
            // Speed 50 gives 0.5, which is 30 degrees per step on each axis; 100 and above caps at
            // 60. Above height 3, x and y are divided by 25 and z by 5, so 2.4 and 12 degrees at
            // the cap. A negative speed is not clamped and turns the wheel the other way.
            float mimicSpeed = speed / 100;
            float wheelFactor = 60;
            mimicSpeed = mimicSpeed > 1 ? 1 : mimicSpeed;
            //direcao do reverso
            rotation.x = (reverse ? -1 : 1) * mimicSpeed * wheelFactor;
            rotation.x = posY > 3 ? rotation.x / 25 : rotation.x;
            rotation.y = (reverse ? -1 : 1) * mimicSpeed * wheelFactor;
            rotation.y = posY > 3 ? rotation.y / 25 : rotation.y;
            rotation.z = (reverse ? -1 : 1) * mimicSpeed * wheelFactor;
            rotation.z = posY > 3 ? rotation.z / 5 : rotation.z;
            // axis scales each component, so the default (0,0,1) turns only around local z.
            rotation.x = rotation.x * axis.x;
            rotation.y = rotation.y * axis.y;
            rotation.z = rotation.z * axis.z;
        }
        transform.Rotate(rotation);

    }
}
