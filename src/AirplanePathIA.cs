/*
 * Keeps one AI airplane flying near the player's aircraft. Start creates a target object under the
 * game world transform, sets a climb step from the city name and calls RespawnAirplane.
 * RespawnAirplane places this object ahead of and beside the aircraft, lifts both path ends while
 * a raycast between them hits, moves the target to the end point and loads a random model as a
 * child. Update flies toward the target and, once a five-second check finds it within 100 units,
 * hides the model so a later frame respawns the path.
 */
using UnityEngine;

public class AirplanePathIA : MonoBehaviour {

	public Transform myTransform;

	private GameObject instAirplane;

	private float speed = 50f;
	private Vector3 destination;
	private Vector3 aircraftFwd;

	private string[] avioes = {"A320","A380","B747","BARONG58","CESSNA172","EMBRAER190","LEARJET75"};
	private int indexAvioes;
	
	const string path = "airplaneslow/";
	
	private GameObject TargetObj;
	private Transform targetTransform;
	private float multiplierBySpeed;
	private int RandomTypes;
	private float randomX;
	/// <summary>
	/// Height added to both path ends on each raycast hit; an unlisted city gets 0, so the climb
	/// loop then lifts nothing.
	/// </summary>
	private float MinHeightByCity;
	private float timer;
	const float maxTimer = 5;

	private float TimeToRespawnAgain;
	const float MaxTimeToRespawnAgain = 0;
	private float TimeScaleNonZero;

	private bool Arrived;

	void Start()
	{
		TargetObj = new GameObject ("TargetObjectAirplane");
		targetTransform = TargetObj.GetComponent<Transform>();
		// As a child of the world transform, the target is carried along by any movement of that
		// transform.
		targetTransform.SetParent(TGGameManager.Instance.worldTransform);

		switch (TGGameManager.cityName)
		{
			case "newyork": MinHeightByCity = 100; break;
			case "chicago": MinHeightByCity = 200; break;
			case "hawaii": MinHeightByCity = 1000; break;
			case "lasvegas": MinHeightByCity = 500; break;
			case "losangeles": MinHeightByCity = 250; break;
			case "saintmartin": MinHeightByCity = 350; break;
			case "sanfrancisco": MinHeightByCity = 350; break;
			case "seattle": MinHeightByCity = 450; break;
			case "washington": MinHeightByCity = 100; break;
			default: MinHeightByCity = 0; break;
		}

		// random spawn
		RespawnAirplane();
	}

	/// <summary>
	/// Runs from Start once MinHeightByCity is set, so the first spawn climbs too.
	/// </summary>
	private void RespawnAirplane()
	{
		Arrived = false;

		if (instAirplane != null) {
			Destroy (instAirplane);
		}
		
		// a slow aircraft gets a faster airplane that flies towards a point behind it
		multiplierBySpeed = TGAircraft.aircraft.IAS;
		// Example: IAS 20 gives speed 100 and a destination 3000 units behind the aircraft (300 *
		// -10); IAS 120 gives speed 85 and a destination 300 units ahead. The start is 3500 ahead
		// in both cases, so the airplane either flies past the aircraft or back toward it.
		if (multiplierBySpeed < 30f) {
			speed = 100f;
			multiplierBySpeed = -10f;
		} else {
			speed = 85f;
			multiplierBySpeed = 1f;
		};
		
		aircraftFwd = TGAircraft.aircraftTransform.position + TGAircraft.aircraftTransform.forward * 3500;
		destination = TGAircraft.aircraftTransform.position + TGAircraft.aircraftTransform.forward * (300f * multiplierBySpeed);

		// Above 200, both ends fall between 100 below and 200 above the aircraft; lower down, the
		// airplane starts at 200 to 250 and ends at 400 to 600, so it climbs.
		if (TGAircraft.aircraftTransform.position.y > 200f) {
			aircraftFwd.y = Random.Range(TGAircraft.aircraftTransform.position.y - 100f,TGAircraft.aircraftTransform.position.y + 200f);
			destination.y = Random.Range(TGAircraft.aircraftTransform.position.y - 100f,TGAircraft.aircraftTransform.position.y + 200f);
		} else {
			aircraftFwd.y = Random.Range(200f, 250f);
			destination.y = Random.Range(400f,600f);
		}

		myTransform.position = aircraftFwd;
		
		transform.LookAt(destination);
		
		RandomTypes = Random.Range(0,4);
		
		if (RandomTypes == 0)
		{
			randomX = Random.Range(-350f, -600f);
		}
		else if (RandomTypes == 1)
		{
			randomX = Random.Range(350f, 600f);
		}
		else if (RandomTypes == 2)
		{
			randomX = Random.Range(-800f, -1000f);
		}
		else if (RandomTypes == 3)
		{
			randomX = Random.Range(800f, 1000f);
		}
		
		// Shifts only the start along its local x axis. For example, RandomTypes 2 gives 800 to
		// 1000 units to the negative side. The destination stays put, so the path cuts in at an
		// angle.
		myTransform.Translate(randomX, 0 , 0 , Space.Self);

		aircraftFwd = myTransform.position;
		Ray ray;
		ray = new Ray();
		RaycastHit hit;

		bool hitTerrain = true;
		// Counts casts; the check below ends the loop after the fifth cast even if that cast still
		// hits.
		int passos = 0;
		do
		{
			passos += 1;
			ray.origin = aircraftFwd;
			Vector3 dir = destination - aircraftFwd;
			float magnitude = dir.magnitude ;
			dir = dir / magnitude ;

			ray.direction = dir;
			// Layer mask 256 tests layer 8 only, over exactly the start-to-end distance.
			if (Physics.Raycast (ray, out hit, magnitude, 256)) 
			{
				// Example with MinHeightByCity 450: three hits in a row lift both ends by 1350
				// before a clear cast ends the loop.
				aircraftFwd.y += MinHeightByCity;
				destination.y += MinHeightByCity;
				hitTerrain = true;
			} else {
				hitTerrain = false;
			}
			
			//Termina processo caso exceda 5 tentativas evitando lags
			if (passos > 4)
			{
				break;
			}
		} while (hitTerrain == true);

		myTransform.position = aircraftFwd;
		targetTransform.position = destination;

		indexAvioes = Random.Range(0, avioes.Length);
		instAirplane = (GameObject) Instantiate(Resources.Load ( path + avioes[indexAvioes]), myTransform);

		if(TGTools.isMobilePlatform()) {
			MeshRenderer[] meshes = instAirplane.GetComponentsInChildren<MeshRenderer>();
			for (int j = 0; j < meshes.Length; j++)
			{
				TGGameManager.SetupRendererSimple(meshes[j]);
			}
		}
	}

	void Update()
	{
		// Time scales below 0.9, including 0, count as 1, which keeps the divisions below away
		// from zero. At time scale 4, each frame's deltaTime is divided by 4.
		TimeScaleNonZero = Time.timeScale < 0.9f ? 1 : Time.timeScale;
		
		// look at target and move towards it
		myTransform.LookAt(targetTransform.position);
		// Movement uses scaled deltaTime, so a higher time scale flies the airplane faster while
		// the timers run at about real time. MoveTowards never overshoots, so the airplane waits
		// at the target until the next check.
		myTransform.position = Vector3.MoveTowards(myTransform.position, targetTransform.position, Time.deltaTime * speed);
		
		timer += Time.deltaTime / TimeScaleNonZero;

		// Tested before the arrival check, so the respawn comes at the earliest on the frame after
		// arrival is found.
		if (Arrived)
		{
			TimeToRespawnAgain += Time.deltaTime / TimeScaleNonZero;
			if (TimeToRespawnAgain > MaxTimeToRespawnAgain)
			{
				RespawnAirplane();
				TimeToRespawnAgain = 0;
			}
		}
		
		if (timer > maxTimer)
		{
			if (Vector3.Distance(myTransform.position, targetTransform.position) < 100)
			{
				Arrived = true;
				instAirplane.SetActive(false);
			}
			
			timer = 0;
		}
	}
}
