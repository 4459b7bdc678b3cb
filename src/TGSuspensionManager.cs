/*
 * Drives a wheel's suspension by raycast. Once Initialize has run and the wheel is Initied, each
 * frame casts a ray down along the aircraft's up axis. The ray starts MaximumSuspMove above the
 * wheel and spans twice that distance. On a hit, suspensao is moved to rest one radius plus
 * OffsetY above the ground.
 */
using UnityEngine;

public class TGSuspensionManager : MonoBehaviour {

    public TGNovaWheel novaWheel;

    RaycastHit hit;
    float OffsetY, MaximumSuspMove;

    public LayerMask layerMask;

    private bool Initialized;

    public void Initialize()
    {
        int layer = LayerMask.NameToLayer("Wheel");
        gameObject.layer = layer;

        OffsetY = Mathf.Abs(novaWheel.transform.position.y - novaWheel.suspensao.position.y);
        // Radius 0.4 gives 0.66; rear wheels of a Jato get 1.5× that, 0.99.
        MaximumSuspMove = novaWheel.radius * 1.65F;

        if (!novaWheel.isFrontWheel && TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Jato)
        {
            MaximumSuspMove *= 1.5f;
        }

        Initialized = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!novaWheel.Initied || !Initialized)
            return;

        Suspension();

    }

    private void Suspension()
    {
        if (Physics.Raycast(transform.position + (TGAircraft.aircraftTransform.up * MaximumSuspMove), -TGAircraft.aircraftTransform.up, out hit, MaximumSuspMove*2, layerMask))
        {
            // The target height is hit.y + radius + OffsetY. suspensao is placed from dummie along
            // dummie's down direction by the height difference. With no hit, suspensao keeps its
            // last position.
            novaWheel.suspensao.position = novaWheel.dummie.position - novaWheel.dummie.up * (novaWheel.dummie.position.y - ((hit.point.y + novaWheel.radius) + OffsetY));
        }
    }
}
