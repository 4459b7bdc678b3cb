using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Manager of the game scene: the world root and its shift, the city flown over, the mission's
/// waypoints and the settings the HUD scripts read through the type name.
/// </summary>
public class TGGameManager : MonoBehaviour
{
	/// <summary>
	/// The manager of the open game scene; null outside it.
	/// </summary>
	public static TGGameManager Instance;

	/// <summary>
	/// Root of the world (ground, airports, traffic targets).
	/// </summary>
	public Transform worldTransform;

	/// <summary>
	/// How far the world has been shifted; added to scene positions to get map positions. Zero
	/// until the world is shifted.
	/// </summary>
	[HideInInspector]
	public Vector3 worldOffset = Vector3.zero;

	/// <summary>
	/// The city flown over, from the scene name (TGUtils.GetCityName): "GameScene" gives "GameScene".
	/// </summary>
	public static string cityName;

	private static Dictionary<string, TGCityPosition> positions;

	/// <summary>
	/// Bounds of every city that has a world/&lt;city&gt;/rawassets/&lt;city&gt;_position.bytes file,
	/// by city name; read on first use.
	/// </summary>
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

	/// <summary>
	/// The mission's waypoints in flying order; each is removed once the aircraft passes it, and
	/// passing the last completes the mission.
	/// </summary>
	public List<GameObject> waypointsToPass = new List<GameObject>();

	/// <summary>
	/// A flight-school mission ("IsFSMission" set by the flight-school Fly button).
	/// </summary>
	public static bool isFsMission;
	public static bool isTutorial;

	/// <summary>
	/// Set once a game scene has been played; the menu then may show an interstitial.
	/// </summary>
	public static bool RecentPlayedGame;

	public static FlightMission selectedMission;

	/// <summary>
	/// Title and description of the flight-school mission, shown on the pause screen.
	/// </summary>
	public static string FSMissionTitle = string.Empty;
	public static string FSMissionDescription = string.Empty;

	/// <summary>
	/// Display units: speeds are multiplied by VelocityValueMultiplier (knots 1, km/h 1.852) and
	/// heights by DistanceValueMultiplier (feet 3.2808, metres 1). The saved unit choice 0 means
	/// knots and feet.
	/// </summary>
	public static float VelocityValueMultiplier = 1f;
	public static string VelocityAbbreviation = "kts";
	public static float DistanceValueMultiplier = 3.2808f;
	public static string DistanceAbbreviation = "ft";

	public TGMinimapController MinimapController;

	/// <summary>
	/// A waypoint counts as passed within this distance of the aircraft.
	/// </summary>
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
			// Arrow on the marker while the destination is behind: left or right of the nose.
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

	/// <summary>
	/// Points the HUD objective arrow (and through it the minimap line) at the next waypoint.
	/// </summary>
	private void pointToNextWaypoint()
	{
		SetaPointToMission arrow = FindObjectOfType<SetaPointToMission>();
		if (arrow != null)
		{
			arrow.ToLook = waypointsToPass[0].transform;
		}
	}

	/// <summary>
	/// Great-circle distance between two points given in degrees: 'K' kilometres, 'N' nautical
	/// miles, any other unit statute miles.
	/// </summary>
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

	/// <summary>
	/// Lighter rendering for phones: the renderer neither casts nor receives shadows.
	/// </summary>
	public static void SetupRendererSimple(MeshRenderer renderer)
	{
		renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		renderer.receiveShadows = false;
	}
}
