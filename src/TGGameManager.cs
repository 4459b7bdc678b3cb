using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class TGGameManager : MonoBehaviour
{
	public static TGGameManager Instance;

	// Ground, airports and traffic targets.
	public Transform worldTransform;

	// Added to scene positions to get map positions.
	[HideInInspector]
	public Vector3 worldOffset = Vector3.zero;

	public static string cityName;

	private static Dictionary<string, TGCityPosition> positions;

	public static Dictionary<string, TGCityPosition> cityPositions
	{
		get
		{
			if (positions == null)
			{
				positions = new Dictionary<string, TGCityPosition>();
				foreach (string cityFolder in Directory.GetDirectories(Application.dataPath + "/world"))
				{
					string city = Path.GetFileName(cityFolder);
					if (File.Exists(cityFolder + "/rawassets/" + city + "_position.bytes"))
					{
						positions[city] = TGCityPosition.Load(city);
					}
				}
			}
			return positions;
		}
	}

	public List<GameObject> waypointsToPass = new List<GameObject>();

	// "IsFSMission" is set by the flight-school Fly button.
	public static bool isFsMission;
	public static bool isTutorial;

	// The menu may show an interstitial once a game scene has been played.
	public static bool RecentPlayedGame;

	public static FlightMission selectedMission;

	// Shown on the pause screen.
	public static string FSMissionTitle = string.Empty;
	public static string FSMissionDescription = string.Empty;

	// Display units: knots 1 or km/h 1.852, feet 3.2808 or metres 1.
	public static float VelocityValueMultiplier = 1f;
	public static string VelocityAbbreviation = "kts";
	public static float DistanceValueMultiplier = 3.2808f;
	public static string DistanceAbbreviation = "ft";

	public TGMinimapController MinimapController;

	private const float waypointReachedDistance = 300f;

	private HUDAirport destinationMarker;

	void Awake()
	{
		Instance = this;
		RecentPlayedGame = true;

		cityName = TGUtils.GetCityName();
		TGUtils.LoadCityPositions();

		isFsMission = PlayerPrefs.GetInt("IsFSMission") == 1;

		// The same values AudioSettings gives for the saved slider choices.
		if (PlayerPrefs.GetInt("SPEED_UNITS") == 0)
		{
			VelocityValueMultiplier = 1f;
			VelocityAbbreviation = "kts";
		}
		else
		{
			VelocityValueMultiplier = 1.852f;
			VelocityAbbreviation = "km/h";
		}

		if (PlayerPrefs.GetInt("DISTANCE_UNITS") == 0)
		{
			DistanceValueMultiplier = 3.2808f;
			DistanceAbbreviation = "ft";
		}
		else
		{
			DistanceValueMultiplier = 1;
			DistanceAbbreviation = "m";
		}
	}

	void Start()
	{
		if (waypointsToPass.Count == 0)
		{
			return;
		}

		// The last waypoint is the destination: its airport marker shows the mission objective.
		destinationMarker = FindObjectOfType<HUDAirport>();
		if (destinationMarker != null)
		{
			GameObject destination = waypointsToPass[waypointsToPass.Count - 1];
			destinationMarker.setName(destination.name, destination.transform);
			destinationMarker.setIsDestination();
		}

		pointToNextWaypoint();
	}

	void Update()
	{
		if (TGAircraft.aircraft == null || waypointsToPass.Count == 0)
		{
			return;
		}

		Transform aircraftTransform = TGAircraft.aircraftTransform;
		Vector3 toWaypoint = waypointsToPass[0].transform.position - aircraftTransform.position;

		if (destinationMarker != null)
		{
			Vector3 toDestination = waypointsToPass[waypointsToPass.Count - 1].transform.position - aircraftTransform.position;
			bool isBehind = Vector3.Dot(aircraftTransform.forward, toDestination) < 0;
			bool left = Vector3.Dot(aircraftTransform.right, toDestination) < 0;
			destinationMarker.setPointerArrow(isBehind, left);
		}

		if (toWaypoint.magnitude > waypointReachedDistance)
		{
			return;
		}

		waypointsToPass.RemoveAt(0);
		if (waypointsToPass.Count > 0)
		{
			pointToNextWaypoint();
		}
		else
		{
			TGAircraftFacade.setMissionComplete();
		}
	}

	// The HUD objective arrow also points the minimap line.
	private void pointToNextWaypoint()
	{
		SetaPointToMission arrow = FindObjectOfType<SetaPointToMission>();
		if (arrow != null)
		{
			arrow.ToLook = waypointsToPass[0].transform;
		}
	}

	// Great-circle distance between points in degrees: 'K' km, 'N' nautical miles, else statute miles.
	public static float DistanceTo(float lat1, float lon1, float lat2, float lon2, char unit)
	{
		double earthRadiusKm = 6371.0;
		double dLat = (lat2 - lat1) * Math.PI / 180.0;
		double dLon = (lon2 - lon1) * Math.PI / 180.0;
		double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
			Math.Cos(lat1 * Math.PI / 180.0) * Math.Cos(lat2 * Math.PI / 180.0) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
		double km = earthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));

		if (unit == 'K')
			return (float)km;
		if (unit == 'N')
			return (float)(km / 1.852);
		return (float)(km / 1.609344);
	}

	// Lighter rendering for phones.
	public static void SetupRendererSimple(MeshRenderer renderer)
	{
		renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		renderer.receiveShadows = false;
	}
}
