/*
 * Tracks flight-school objectives and reports completion. Awake registers the controller with the
 * facade and fixes the total: the target count if any targets exist, else the waypoint count.
 * Waypoint missions advance only through TriggerReached, in list order, while target missions are
 * polled every frame. Either path ends in objectiveDone, which finishes the mission or points the
 * marker at the next waypoint.
 */
using System.Collections.Generic;
using UnityEngine;

// Objectives are the waypoints to pass in order (FSTriggerController children) or the targets to
// take down (FSWayPointFollow).
public class FSMissionController : MonoBehaviour
{
	public enum FSMissionType
	{
		WayPoints,
		TakeDownGroundTarget,
		TakeDownFlyingTarget
	}

	public FSMissionType MissionType;
	public string missionTitle;
	public string missionDescription;

	public List<Transform> Targets = new List<Transform>();
	public List<Transform> WayPoint = new List<Transform>();

	[HideInInspector]
	public int TotalObjectives;
	[HideInInspector]
	public int CountOfObjectives;

	private FSHUDTipMessages tipMessages = new FSHUDTipMessages();
	private bool completed;

	void Awake()
	{
		TGAircraftFacade.fsM = this;
		TGGameManager.FSMissionTitle = missionTitle;
		TGGameManager.FSMissionDescription = missionDescription;

		// With three targets and five waypoints the total is three, and the waypoints are then
		// ignored.
		TotalObjectives = Targets.Count > 0 ? Targets.Count : WayPoint.Count;
		CountOfObjectives = 0;
	}

	void Start()
	{
		showObjective();
	}

	void Update()
	{
		if (completed || Targets.Count == 0)
		{
			return;
		}

		// Target missions count the targets taken down, in whatever order.
		int destroyed = 0;
		for (int i = 0; i < Targets.Count; i++)
		{
			FSWayPointFollow target = Targets[i].GetComponent<FSWayPointFollow>();
			if (target != null && target.IsDestroyed)
			{
				destroyed++;
			}
		}

		// Two targets downed in one frame raise the count by two but call objectiveDone once.
		if (destroyed > CountOfObjectives)
		{
			CountOfObjectives = destroyed;
			objectiveDone();
		}
	}

	// Called by a trigger child when the aircraft enters it.
	public void TriggerReached(FSTriggerController trigger)
	{
		if (completed || Targets.Count > 0 || CountOfObjectives >= WayPoint.Count)
		{
			return;
		}

		// A trigger out of turn is ignored: with waypoints A, B, C and none reached, entering B
		// does nothing.
		if (WayPoint[CountOfObjectives] != trigger.transform)
		{
			return;
		}

		CountOfObjectives++;
		objectiveDone();
	}

	private void objectiveDone()
	{
		// Completion is final, because completed stops both Update and TriggerReached from
		// counting again.
		if (CountOfObjectives >= TotalObjectives)
		{
			completed = true;
			ObjectiveMarker marker = FindObjectOfType<ObjectiveMarker>();
			if (marker != null)
			{
				marker.hide();
			}
			HUDTip.setText(tipMessages.GetRandomMessage(FSHUDTipMessages.MessageType.MissionComplete));
			TGAircraftFacade.setMissionComplete();
			return;
		}

		HUDTip.setText(tipMessages.GetRandomMessage(FSHUDTipMessages.MessageType.NextObjective));
		showObjective();
	}

	private void showObjective()
	{
		// Target missions never move the marker, and past the last waypoint there is nothing to
		// show.
		if (Targets.Count > 0 || CountOfObjectives >= WayPoint.Count)
		{
			return;
		}

		ObjectiveMarker marker = FindObjectOfType<ObjectiveMarker>();
		if (marker != null)
		{
			marker.SetTargetPosition(WayPoint[CountOfObjectives].position);
		}
	}
}
