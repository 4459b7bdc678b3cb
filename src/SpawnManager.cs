/*
 * Keeps a fixed pool of 20 boats placed on waypoints in the grid cells ahead of the aircraft.
 * Awake loads the city's spawn-info prefab. Start reads its map origin, cell size and
 * cell-to-waypoint dictionary, builds the pool parked far away, and schedules UpdatePool every
 * three seconds. UpdatePool finds the aircraft's cell and heading and picks three cells in front
 * of it. It then moves boats from other cells onto random waypoints in those target cells that
 * hold no boat yet, in proportion to each cell's waypoint count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpawnManager : MonoBehaviour {

	[HideInInspector] public MapInfo mapInfo;

	public GameObject[] barcos;

	SpawnInfo spawnInfo;
	PoolObject[] barquinhos;

	/// <summary>
	/// Grid cell of the aircraft from the latest UpdatePool: i comes from the z axis, j from the x
	/// axis.
	/// </summary>
	int iPlayer, jPlayer;
	float distanceIJ;
	Vector3 initialPosition;
	string mapName;
	bool isInList;
	Dictionary<string, List<WayInfo>> dicMap = new Dictionary<string, List<WayInfo>>();
	
	/// <summary>
	/// Three cells ahead of the aircraft; x holds row i and y holds column j, matching the boats' i
	/// and j.
	/// </summary>
	Vector2[] targetIJ = new Vector2[3];
	List<Vector2> quadrantesOcupados = new List<Vector2>();
	Vector2 ocupadoIJ = new Vector2();

	void UpdatePool()
	{
		// World x and z are the aircraft position plus worldOffset. The signs differ, so j grows
		// toward +x while i grows toward -z. Example with distance 1000: deltaX 2500 and deltaZ
		// -300 give jPlayer 2 and iPlayer -1.
		float deltaX = -initialPosition.x + (TGGameManager.Instance.worldOffset.x + TGAircraft.aircraft.transform.position.x);
		float deltaZ = initialPosition.z - (TGGameManager.Instance.worldOffset.z + TGAircraft.aircraft.transform.position.z);
		iPlayer = Mathf.FloorToInt(deltaZ / distanceIJ);
		jPlayer = Mathf.FloorToInt(deltaX / distanceIJ);

		// check orientation
		float f_orientation = (TGAircraftFacade.aircraftTransform.eulerAngles.y - 22f) / 45f;
		// Splits the heading into eight 45-degree sectors centred on multiples of 45. Yaw 0 to 22
		// gives 0, 23 to 67 gives 1 and 337 gives 7, while 338 gives 8, which the next line wraps
		// to 0.
		int orientation = Mathf.CeilToInt(f_orientation);

		orientation = (orientation) > 7 ? 0 : orientation;

		// chunks devem estar em i,j
		
		targetIJ[0] = new Vector2 (iPlayer, jPlayer);

		// Each case moves targetIJ[0] one cell in the heading direction and sets the other two
		// beside it; for sector 0 at cell (5,2), the targets are (4,2), (4,1) and (4,3).
		switch (orientation) {
		case 0://norte
			targetIJ [0].x -= 1f;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].y -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].y += 1;
			break;
		case 1://nordeste
			targetIJ [0].x -= 1;
			targetIJ [0].y += 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].y -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].x += 1;
			break;
		case 2://leste
			targetIJ [0].y += 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].x -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].x += 1;
			break;
		case 3://sul-estre
			targetIJ [0].x += 1;
			targetIJ [0].y += 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].x -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].y -= 1;
			break;
		case 4://sul
			targetIJ [0].x += 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].y -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].y += 1;
			break;
		case 5://sul-oeste
			targetIJ [0].x += 1;
			targetIJ [0].y -= 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].x -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].y += 1;
			break;
		case 6://Oeste
			targetIJ [0].y -= 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].x -= 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].x += 1;
			break;
		case 7://norte oeste
			targetIJ [0].x -= 1;
			targetIJ [0].y -= 1;
			targetIJ [1] = targetIJ [0];
			targetIJ [1].y += 1;
			targetIJ [2] = targetIJ [0];
			targetIJ [2].x += 1;
			break;

		default:
			break;
		}

		// recebe os way points contidos nos quadrantes
		List <WayInfo> []listOfWayPointInfo= new List<WayInfo>[3];
		listOfWayPointInfo[0] = new List<WayInfo>();
		listOfWayPointInfo[1] = new List<WayInfo>();
		listOfWayPointInfo[2] = new List<WayInfo>();

		// Percorre todos os quadrantes selecionados
		for (int i = 0; i < 3; i++)
		{
			// Keys are built from the float components as i_j, for example 4_-1, so they only
			// match dictionary keys written the same way; cells with no entry add no waypoints.
			if (!dicMap.ContainsKey(targetIJ[i].x + "_" + targetIJ[i].y))
			{
				continue;
			}
			// Copied into a new list so the RemoveAt below never alters the shared dicMap lists.
			List<WayInfo> temp = dicMap[targetIJ[i].x + "_" + targetIJ[i].y];
			for (int w = 0; w < temp.Count; w++)
			{
				listOfWayPointInfo[i].Add(temp[w]);
			}
		}
		// A float total makes the share division below fractional instead of integer.
		float total = listOfWayPointInfo[0].Count + listOfWayPointInfo[1].Count + listOfWayPointInfo[2].Count;

		// No waypoints in any target cell leaves the pool unchanged until the next call.
		if (total == 0)
		{
			return;
		}

		//itera a pool em garante que nao esta dentro dos quadrantes que vao ser instanciados
		List<PoolObject> barquinhosForaDosQuadrantes = new List<PoolObject> ();
		// Boats in the aircraft's own cell or in any target cell stay put; only the rest may be
		// moved.
		for (int p = 0; p < barquinhos.Length; p++)
		{
			if (barquinhos[p].i == iPlayer && barquinhos[p].j == jPlayer)
			{
				continue;
			}
			if (barquinhos[p].i == targetIJ[0].x && barquinhos[p].j == targetIJ[0].y)
			{
				continue;
			}
			if (barquinhos[p].i == targetIJ[1].x && barquinhos[p].j == targetIJ[1].y)
			{
				continue;
			}
			if (barquinhos[p].i == targetIJ[2].x && barquinhos[p].j == targetIJ[2].y)
			{
				continue;
			}

			// Se não está em nenhum quadrante selecionado, coloca ele numa lista de barquinhos disponíveis
			barquinhosForaDosQuadrantes.Add(barquinhos[p]);
		}

		// pega quais quadrantes estao ocupados
		quadrantesOcupados.Clear();
		// Collects each distinct cell holding a boat, including boats that stay put.
		for (int l = 0; l < barquinhos.Length; l++)
		{
			ocupadoIJ.x = barquinhos[l].i;
			ocupadoIJ.y = barquinhos[l].j;
			isInList = false;

			for (int k = 0; k < quadrantesOcupados.Count; k++)
			{
				if (ocupadoIJ == quadrantesOcupados[k])
				{
					isInList = true;
				}
			}

			if (isInList == false)
			{
				quadrantesOcupados.Add(ocupadoIJ);
			}
		}

		// Moved boats are taken from the end of the available list downward, so no boat moves
		// twice in one call.
		int numeroBarcos = barquinhosForaDosQuadrantes.Count;
		
		for (int i = 0; i < listOfWayPointInfo.Length; i++)
		{
			// Share of available boats by waypoint count, rounded down. Example: 6, 3 and 1
			// waypoints with 20 available boats give 12, 6 and 2. The floored shares sum to at
			// most the available count, so the index below never drops under 0.
			float qntBarcosDoQuadrantes = (listOfWayPointInfo[i].Count / total) * barquinhosForaDosQuadrantes.Count;
			int n_qntBarcosDoQuadrantes = Mathf.FloorToInt(qntBarcosDoQuadrantes);
			
			bool isOccupied = false;
			for (int j = 0; j < quadrantesOcupados.Count; j++)
			{
				if (targetIJ[i] == quadrantesOcupados[j])
				{
					isOccupied = true;
					break;
				}
			}
			// A target cell already holding any boat gets none, and its share stays unused for
			// this call rather than going to the other cells.
			if (isOccupied == true)
			{
				continue;
			}
			
			// Also stops when the cell runs out of waypoints; each used waypoint is removed, so
			// two boats never share one.
			while (n_qntBarcosDoQuadrantes > 0 && listOfWayPointInfo[i].Count > 0)
			{
				int r_id = Random.Range(0,listOfWayPointInfo[i].Count);
				// localPosition is relative to this manager's transform, the parent given at
				// Instantiate, so waypoint coordinates are read in that space.
				barquinhosForaDosQuadrantes[numeroBarcos - 1].myTransform.localPosition = 
					new Vector3(listOfWayPointInfo[i][r_id].x, listOfWayPointInfo[i][r_id].y,listOfWayPointInfo[i][r_id].z) ;
				barquinhosForaDosQuadrantes[numeroBarcos - 1].i = (int) targetIJ[i].x;
				barquinhosForaDosQuadrantes[numeroBarcos - 1].j = (int) targetIJ[i].y;
				// Whole-degree yaw from 0 to 359, since integer Random.Range excludes 360.
				barquinhosForaDosQuadrantes[numeroBarcos - 1].myTransform.eulerAngles = 
					new Vector3(0, Random.Range(0,360));

				listOfWayPointInfo[i].RemoveAt(r_id);
				numeroBarcos--;
				n_qntBarcosDoQuadrantes--;
			}
		}
	}

	void Awake(){
		// Awake runs before Start, so spawnInfo exists when Start reads it. The prefab must load
		// from cityName/cityName_info under Resources, or Instantiate throws.
		mapName = TGGameManager.cityName;
		// Cria objeto que contém infos dos way points e da instanciaçao
		GameObject goSpawnInfo = Instantiate(Resources.Load(mapName + "/" + mapName + "_info") as GameObject);
		spawnInfo = goSpawnInfo.GetComponent<SpawnInfo>();
	}
	
	void Start () {

		mapInfo = spawnInfo.mapInfo;
		dicMap = spawnInfo.dicMap;

		// Only x and z of the map's initial position are used, because cells are laid out on the
		// horizontal plane.
		initialPosition = new Vector3(mapInfo.initialPosition[0], 0 , mapInfo.initialPosition[2]);
		distanceIJ = mapInfo.distance;

		// The pool size is fixed here; UpdatePool only moves these boats and never creates more.
		barquinhos = new PoolObject[20];

		float n;
		int idBoat;
		for (int i = 0; i < barquinhos.Length; i++)
		{
			// aquivo de barcos porta avioes
			n = Random.Range(0, 100);
			// n is a whole number from 0 to 99, so prefab 0 is forced 5% of the time; the other
			// 95% pick uniformly, which can also give 0.
			if (n < 5)
			{
				idBoat = 0;
			}
			else
			{
				idBoat = Random.Range(0, barcos.Length);
			}
			barquinhos [i] = Instantiate (barcos[idBoat], transform).GetComponent<PoolObject> ();
			
			if(TGTools.isMobilePlatform()) {
				MeshRenderer[] meshes = barquinhos[i].GetComponentsInChildren<MeshRenderer>();
				for (int j = 0; j < meshes.Length; j++)
				{
					TGGameManager.SetupRendererSimple(meshes[j]);
				}
			}
			
			// Parks each boat at a fixed spot far off until UpdatePool places it.
			barquinhos [i].myTransform.position = new Vector3 (40000, -200, 40000);
		}
		// The first call runs at once, then every 3 seconds; InvokeRepeating finds UpdatePool by
		// its name string.
		InvokeRepeating("UpdatePool", 0, 3);
	}
}
