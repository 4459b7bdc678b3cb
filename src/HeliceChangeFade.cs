/*
 * Cross-fades a rotor between its solid mesh and its spin-blur meshes, using the turbine's
 * rotation value every 0.1 seconds. Each frame it also rocks the blur meshes back and forth around
 * the aircraft's own roll.
 */
using UnityEngine;

public class HeliceChangeFade : MonoBehaviour//直升机螺旋桨渐变
{
    public MeshRenderer renderHelice;
    public MeshRenderer[] renderSpin;
    private TGTurbineManager turbineManager;

    private Material matHelice;
    private Material[] matSpin;
    private Vector3 desloc;
    private float rotZPlus = 0;
    private float rotSpeed = 0.05f;
    private bool rotSubindo = true;
    void Start()
    {
        turbineManager = GetComponent<TGTurbineManager>();
        // Renderer.material gives each renderer its own material instance, so the alpha changes
        // below affect only these meshes.
        matHelice = renderHelice.material;
        matSpin = new Material[renderSpin.Length];
        for (int i = 0; i < renderSpin.Length; i++)
        {
            matSpin[i] = renderSpin[i].material;
            renderSpin[i].transform.parent = gameObject.transform.parent;//下面的特效与顶上的旋转桨的父类分离
        }
        InvokeRepeating("changeFade", 0.1f, 0.1f);
    }
    void changeFade()
    {
        Color cor = matHelice.color;
        // All blur meshes take the colour of the first, so renderSpin needs at least one entry.
        Color corSpin = matSpin[0].color;
        float blurStart = 0.5f;
        float blurOn = turbineManager.axisRotating.z >= blurStart ? 1.0f : 0;
        // Below 0.5 the blur is off. Above it the fade is linear: at 0.75 the level is 0.5, giving
        // solid alpha 0.55 and blur alpha 0.45; at 1.0 they are 0.1 and 0.9.
        float nivel = (turbineManager.axisRotating.z - blurStart) / (1 - blurStart);
        cor.a = 1 - (blurOn * nivel * 0.9f);
        corSpin.a = (blurOn * nivel * 0.9f);
        matHelice.color = cor;
        for (int i = 0; i < renderSpin.Length; i++)
        {
            matSpin[i].color = corSpin;
        }
    }
    private void LateUpdate()
    {
        for (int i = 0; i < renderSpin.Length; i++)
        {
            desloc = renderSpin[i].transform.localEulerAngles;
            desloc.z = TGAircraft.aircraftTransform.eulerAngles.z + rotZPlus;
            renderSpin[i].transform.localEulerAngles = desloc;
        }
        // The offset moves 0.05 degrees per frame and reverses once past 30 or -30, so one sweep
        // across takes about 1200 frames.
        rotZPlus = rotSubindo ? rotZPlus + rotSpeed : rotZPlus - rotSpeed;
        rotSubindo = rotSubindo ? (rotZPlus > 30 ? false : rotSubindo) : (rotZPlus < -30 ? true : rotSubindo);
    }
}
