/*
 * Every two seconds, checks whether the aircraft has moved more than borderOffset past the map
 * rectangle read from the SpawnManager's MapInfo. If it has, it stores a shift back toward the map
 * in totalTranslate and fires the animator's "fade" trigger. ChangePos applies that stored shift
 * and remembers the speed, and ReleaseAircraft restores that speed, so they must run in that
 * order, after a check.
 */
using UnityEngine;

public class MapLimit : MonoBehaviour
{
    private MapInfo mapInfo;
    private Animator anim;

    public float borderOffset;
    public float translateAmount;
    private float rbMagnitude;
    private Vector3 aircraftPosition;
    private Vector3 planePosition;
    private Vector3 totalTranslate;

    private Vector3 topLeft;
    private Vector3 bottomRight;

    /// <summary>
    /// The shift is rebuilt from zero on each check. Example: bottomRight.x 1000, borderOffset 50,
    /// aircraft x 1100 gives totalTranslate.x = -translateAmount.
    /// </summary>
    private void CheckPosition()
    {
        if (TGAircraft.aircraft == null)
            return;

        // worldOffset is added so the bounds are compared in map coordinates, not in the shifted
        // scene coordinates.
        aircraftPosition = TGGameManager.Instance.worldOffset + TGAircraft.aircraft.transform.position;
        totalTranslate = Vector3.zero;

        if (aircraftPosition.x > bottomRight.x + borderOffset)
        {
            totalTranslate.x -= translateAmount;
        }

        if (aircraftPosition.x < topLeft.x - borderOffset)
        {
            totalTranslate.x += translateAmount;
        }

        // In the z axis, topLeft holds the upper bound and bottomRight holds the lower bound.
        if (aircraftPosition.z > topLeft.z + borderOffset)
        {
            totalTranslate.z -= translateAmount;
        }

        if (aircraftPosition.z < bottomRight.z - borderOffset)
        {
            totalTranslate.z += translateAmount;
        }

        // Only the trigger fires here; the move itself happens in ChangePos.
        if (totalTranslate != Vector3.zero)
        {
            anim.SetTrigger("fade");
        }
    }

    /// <summary>
    /// Saves the current speed before the body goes kinematic and points the nose along the shift.
    /// </summary>
    public void ChangePos()
    {
        rbMagnitude = TGAircraft.aircraft.myBody.velocity.magnitude;
        TGAircraft.aircraft.myBody.isKinematic = true;

        // This reduces to totalTranslate, so the aircraft faces the direction it is moved.
        Vector3 newFwd = TGAircraft.aircraft.transform.position + totalTranslate - TGAircraft.aircraft.transform.position;
        Quaternion targetRotation = Quaternion.LookRotation(newFwd);
        TGAircraft.aircraft.transform.position += totalTranslate;
        TGAircraft.aircraft.transform.rotation = targetRotation;
    }

    public void ReleaseAircraft()
    {
        TGAircraft.aircraft.myBody.isKinematic = false;
        // Keeps the speed from before the jump but aims it along the new forward direction.
        TGAircraft.aircraft.myBody.velocity = TGAircraft.aircraft.transform.forward * rbMagnitude;
    }

    private void Start()
    {
        anim = GetComponent<Animator>();
        SpawnManager sp = FindObjectOfType<SpawnManager>();
        if (sp == null)
        {
            return;
        }
 
        mapInfo = sp.mapInfo;

        topLeft = new Vector3(mapInfo.initialPosition[0], mapInfo.initialPosition[1], mapInfo.initialPosition[2]);
        bottomRight = new Vector3(mapInfo.finalPosition[0], mapInfo.finalPosition[1], mapInfo.finalPosition[2]);

        // Runs the first check at once. If Start returned early above, no checks are ever
        // scheduled.
        InvokeRepeating("CheckPosition", 0, 2);
    }
}
