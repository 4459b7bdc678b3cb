using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Holds the mission list. When the menu opens it reads the player's custom missions back from
/// the custom missions file (written by SaveCustomRoute), in the file's order.
/// </summary>
public class FlightMissionManager : MonoBehaviour
{
	public List<FlightMission> missions = new List<FlightMission>();

	/// <summary>
	/// Full path of the custom missions file, in the app's persistent data folder.
	/// </summary>
	[HideInInspector]
	public string customMissionFileName;

	private void Awake()
	{
		customMissionFileName = Path.Combine(Application.persistentDataPath, "custommissions.txt");
		ReadCustomMissionsFromFile();
	}

	/// <summary>
	/// Each block starts with "--- MISSION ---" and holds KEY=VALUE lines; a missing file means
	/// no custom missions yet.
	/// </summary>
	private void ReadCustomMissionsFromFile()
	{
		if (!File.Exists(customMissionFileName))
		{
			return;
		}

		FlightMission mission = null;
		foreach (string line in File.ReadAllLines(customMissionFileName))
		{
			if (line.Trim() == "--- MISSION ---")
			{
				mission = new FlightMission();
				mission.MISSION_TYPE = FlightMission.MissionTypes.Custom;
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
}
