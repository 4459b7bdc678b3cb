/*
 * Spins a helicopter rotor model each frame at the parent ChopperController's PropellerRPM. Every
 * 0.1 s it also cross-fades each child RotorScript's fast and slow meshes by setting material
 * alpha from that rpm. The rpm field carries the value from Update to updatePas.
 */
using UnityEngine;

public class RotorManager : MonoBehaviour
{
    RotorScript[] lst;
    ChopperController chopper;
    public GameObject mainRotorCenter;
    float rpm = 0;

    void Start()
    {
        lst = GetComponentsInChildren<RotorScript>();
        chopper = transform.parent.GetComponent<ChopperController>();
        InvokeRepeating("updatePas", 0.1f, 0.1f);
    }

    void Update()
    {
        // When the parent has no ChopperController, rpm stays 0, so updatePas keeps the fast
        // meshes transparent and the slow ones opaque.
        if (chopper == null)
            return;

        rpm = chopper.PropellerRPM;

        // Example: rpm 100 with a 0.02 s frame rotates 40 degrees.
        float angle = rpm * Time.deltaTime * 20.0f;
        transform.Rotate(0, angle, 0);
        mainRotorCenter.transform.Rotate(0, 0, angle);
    }

    void updatePas()
    {
        string propertyName = RotorScript.propertyName;
        for (int i = 0; i < lst.Length; i++)
        {
            Color main = lst[i].fast.materials[0].GetColor(propertyName);
            Color stripe = lst[i].fast.materials[1].GetColor(propertyName);

            // This reduces to rpm / 200. At rpm 50, fast alpha is 0.25 and slow alpha is Lerp(1,
            // 0, 0.5) = 0.5. At rpm 100, they are 0.5 and 0. Lerp clamps, so slow stays 0 at
            // higher rpm.
            float alpha = (rpm * 2.55f) / 255.0f / 2.0f;

            main.a = alpha;
            stripe.a = main.a;
            lst[i].fast.materials[0].SetColor(propertyName, main);
            lst[i].fast.materials[1].SetColor(propertyName, stripe);

            main = lst[i].slow.materials[0].GetColor(propertyName);
            stripe = lst[i].slow.materials[1].GetColor(propertyName);

            main.a = Mathf.Lerp(1, 0, alpha * 2.0f);
            stripe.a = main.a;

            lst[i].slow.materials[0].SetColor(propertyName, main);
            lst[i].slow.materials[1].SetColor(propertyName, stripe);
        }
    }
}
