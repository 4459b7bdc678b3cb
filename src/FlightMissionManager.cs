using System.Collections.Generic;
using System.IO;
using UnityEngine;

// Holds the mission list: the game's own missions (Resources/Missions), then the player's custom
// routes read back from the custom missions file that SaveCustomRoute writes.
public class FlightMissionManager : MonoBehaviour
{
	public List<FlightMission> missions = new List<FlightMission>();

	public GPSMissionsManager gpsMissionsManager;

	[HideInInspector]
	public string customMissionFileName;

	private void Awake()
	{
		customMissionFileName = Path.Combine(Application.persistentDataPath, "custommissions.txt");
		ReadMissions(Resources.Load<TextAsset>("Missions").text.Split('\n'), FlightMission.MissionTypes.Normal);
		if (File.Exists(customMissionFileName))
		{
			ReadMissions(File.ReadAllLines(customMissionFileName), FlightMission.MissionTypes.Custom);
		}
	}

	// Each block starts with "--- MISSION ---" and holds KEY=VALUE lines.
	private void ReadMissions(string[] lines, FlightMission.MissionTypes type)
	{
		FlightMission mission = null;
		foreach (string line in lines)
		{
			if (line.Trim() == "--- MISSION ---")
			{
				mission = new FlightMission();
				mission.MISSION_TYPE = type;
				missions.Add(mission);
				continue;
			}

			int separator = line.IndexOf('=');
			if (mission == null || separator < 0)
			{
				continue;
			}

			string value = line.Substring(separator + 1).Trim();
			switch (line.Substring(0, separator).Trim())
			{
				case "INDEX": mission.MISSION_INDEX = int.Parse(value); break;
				case "BUNDLE": mission.BUNDLE = value; break;
				case "FLIGHT_NUMBER": mission.FLIGHT_NUMBER = value; break;
				case "CITY": mission.CITY = value; break;
				case "FROM_NAME": mission.FROM_NAME = value; break;
				case "FROM_ICAO": mission.FROM_ICAO = value; break;
				case "FROM_RUNWAY_NUMBER": mission.FROM_RUNWAY_NUMBER = value; break;
				case "FROM_RUNWAY_OBJECT": mission.FROM_RUNWAY_OBJECT = value; break;
				case "TO_NAME": mission.TO_NAME = value; break;
				case "TO_ICAO": mission.TO_ICAO = value; break;
				case "TO_RUNWAY_NUMBER": mission.TO_RUNWAY_NUMBER = value; break;
				case "TO_RUNWAY_OBJECT": mission.TO_RUNWAY_OBJECT = value; break;
				case "MISSION_ROUTE": mission.routestring = value; break;
				case "REAL_DISTANCE": mission.REAL_DISTANCE = value; break;
				case "CALCULATED_DISTANCE": mission.GAME_DISTANCE = value; break;
				case "FLIGHT_HOUR": mission.FLIGHT_HOUR = value; break;
			}
		}
	}

	// A mission button of the shown family, whose missions are shown in list order; a button past
	// the family's last mission holds none.
	public void SelectMission(int position)
	{
		string bundle = PlayerPrefs.GetString("SELECTED_MISSION_BUNDLE");
		List<FlightMission> family = missions.FindAll(m => m.BUNDLE == bundle);
		if (position >= family.Count)
		{
			return;
		}
		FlightMission mission = family[position];
		TGGameManager.selectedMission = mission;
		gpsMissionsManager.selectedMission = mission;
		PlayerPrefs.SetString("SELECTED_MISSION_FLIGHT_NUMBER", mission.FLIGHT_NUMBER);
	}

	// Only a mission selected from the family now shown is flown.
	public void FlySelectedMission()
	{
		if (TGGameManager.selectedMission == null || TGGameManager.selectedMission.BUNDLE != PlayerPrefs.GetString("SELECTED_MISSION_BUNDLE"))
		{
			return;
		}
		PlayerPrefs.SetInt("IsFSMission", 0);
		TGTools.LoadScene("GameScene");
	}
}
