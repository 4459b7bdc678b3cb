/*
 * Drives an on-screen indicator toward the nearest live target in ground or flying takedown
 * missions. In any other mode it disables itself in Start. Every five seconds it re-picks a target
 * from the mission's trigger children, measured from the aircraft. A candidate must be within 3000
 * units and within 30 degrees of the aircraft's nose. Between picks, the image follows the chosen
 * target's projected screen position, clamped inside the parent rect, and it hides when there is
 * no target.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetDestroyMission : MonoBehaviour
{
    RectTransform MyRect;
    Camera gameCamera;
    public RectTransform screen;
    Image MyImg;
    [HideInInspector]
    public Transform NearestTarget;


    float TimerToGetNewTarget;
    const float DelayToGetNewTarget = 5;
    public static TargetDestroyMission instance;
    FSTriggerController[] Lista;
    Transform[] Targets;
    FSMissionController fsmissionController;

    // Use this for initialization
    void Start()
    {
        if (!TGGameManager.isFsMission)
        {
            gameObject.SetActive(false);
            return;
        }
        fsmissionController = FindObjectOfType<FSMissionController>();
        if (fsmissionController.MissionType != FSMissionController.FSMissionType.TakeDownGroundTarget && fsmissionController.MissionType != FSMissionController.FSMissionType.TakeDownFlyingTarget)
        {
            gameObject.SetActive(false);
            return;
        }
        instance = this;
        gameCamera = FindObjectOfType<TGGameCamera>().gameCamera;
        screen = transform.parent.GetComponent<RectTransform>();
        MyRect = GetComponent<RectTransform>();
        MyImg = GetComponent<Image>();
        Lista = fsmissionController.GetComponentsInChildren<FSTriggerController>();
        // Targets has the same length as Lista, so the slot for "WayPointLast" stays null and
        // GetClosestEnemy skips it.
        Targets = new Transform[Lista.Length];
        for (int i = 0; i < Lista.Length; i++)
        {
            if (Lista[i].gameObject.name != "WayPointLast")
            {
                Targets[i] = Lista[i].transform;
            }
           
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The timer starts at zero, so the first selection happens only after more than five
        // seconds have built up.
        TimerToGetNewTarget += Time.deltaTime;
        if (TimerToGetNewTarget > DelayToGetNewTarget)
        {
            TimerToGetNewTarget = 0;
            NearestTarget = GetClosestEnemy(Targets);
            if (NearestTarget != null)
            {
                // calculate the direction to the target
                Vector3 toTarget = NearestTarget.position - TGAircraft.aircraftTransform.position;

                // Determine if the target is in view
                float angToTarget = Vector3.Angle(TGAircraft.aircraftTransform.forward, toTarget);
                // A target more than 30 degrees off the nose is dropped, and the indicator stays
                // hidden until the next five-second check.
                if (angToTarget > 30)
                {
                    NearestTarget = null;
                }
            }
        }


        if (NearestTarget != null)
        {
            if (!MyImg.enabled)
            {
                MyImg.enabled = true;
            }
            Vector3 distance = gameCamera.WorldToScreenPoint(NearestTarget.position);

            // For a point behind the camera (negative z), the whole vector is negated, so z
            // becomes positive and x and y turn negative before clamping.
            MyRect.position = distance * Mathf.Sign(distance.z);
            distance = MyRect.localPosition;
            // Both axes keep a 20-unit margin, so a 1000-wide parent limits x to [-480, 480].
            distance.x = Mathf.Clamp(distance.x, -screen.rect.width / 2 + 20, screen.rect.width / 2 - 20);
            distance.y = Mathf.Clamp(distance.y, -screen.rect.height / 2 + 20, screen.rect.height / 2 - 20);
            // Zeroing z keeps the indicator on the canvas plane.
            distance.z = 0;
            MyRect.localPosition = distance;
        }
        else
        {
            if (MyImg.enabled)
            {
                MyImg.enabled = false;
            }
          

        }
    }
    /// <summary>
    /// Does a linear scan using squared distances and skips null slots, entries without
    /// FSWayPointFollow, and destroyed ones. An empty array returns null.
    /// </summary>
    Transform GetClosestEnemy(Transform[] Targets)
    {
        if (Targets.Length > 0)
        {
            Transform tMin = null;
            float minDist = Mathf.Infinity;
            Vector3 currentPos = TGAircraft.aircraftTransform.position;
            for (int index = 0; index < Targets.Length; index++)
            {
                if (Targets[index] == null || Targets[index].GetComponent<FSWayPointFollow>() == null  || Targets[index].GetComponent<FSWayPointFollow>().IsDestroyed)
                    continue;

                Vector3 dirToTarget =( Targets[index].transform.position - currentPos);
                float dSqrToTarget =  dirToTarget.sqrMagnitude;
                if (dSqrToTarget < minDist)
                {
                    minDist = dSqrToTarget;
                    tMin = Targets[index];
                }
            }
            // The range check uses the true distance, so if the nearest live target is beyond 3000
            // units the result is null.
            if (tMin != null && Vector3.Distance(tMin.transform.position, currentPos) < 3000)
            {
                return tMin;
            }
            return null;
        }
        return null;
    }
}
