// Tests of issue 7, tools and helpers (jobs 29-31 of shared/JOBS.md): the waypoint matrix export and load,
// the mesh and math helpers with their test scripts, and the particle system setters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the tool scripts and helpers on the EngineStandIn host and checks logs, files and component
/// state. Each test starts from a host reset in the constructor. It builds objects in a scene, then
/// either steps the host or calls the helper directly. Tests that write or read files first call
/// UseTempFolders. That method points the working directory and the Host paths at a new temporary
/// folder and keeps the old values. Dispose puts those values back and deletes the folder, but only
/// when UseTempFolders ran. StepClean advances one frame and fails the test if the host recorded
/// any exception during it.
/// </summary>
public class ToolsTests : IDisposable
{
	/// <summary>
	/// Set only by UseTempFolders. tempDir stays null in tests that never call it, and Dispose uses
	/// that to skip restoring.
	/// </summary>
	string savedCwd, savedDataPath, savedPersistentPath, tempDir;
	List<string> savedResources;

	public ToolsTests()
	{
		// Host keeps static state such as the log, exceptions, scenes and resources. xUnit builds
		// a new instance for each test, so every test begins with a reset host.
		Host.Reset();
	}

	public void Dispose()
	{
		if (tempDir == null) return;
		// Later tests find the paths as they were before this one.
		Directory.SetCurrentDirectory(savedCwd);
		Host.DataPath = savedDataPath;
		Host.PersistentDataPath = savedPersistentPath;
		Host.ResourcesFolders.Clear();
		Host.ResourcesFolders.AddRange(savedResources);
		// The working directory is moved back before this delete because the folder being removed
		// was the current directory.
		Directory.Delete(tempDir, true);
	}

	// ---- helpers ------------------------------------------------------------------------------------

	/// <summary>A fresh project folder as the working directory (the editor runs in it, so "./Assets/Resources/"
	/// is the Resources folder), with the Host paths inside it.</summary>
	string UseTempFolders()
	{
		// The GUID in "N" format is 32 hex digits with no dashes, so repeated or parallel runs
		// each get their own folder.
		string dir = Path.Combine(Path.GetTempPath(), "ToolsTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		savedCwd = Directory.GetCurrentDirectory();
		savedDataPath = Host.DataPath;
		savedPersistentPath = Host.PersistentDataPath;
		// This must be a copy because the live list is cleared below. Keeping only a reference
		// would lose the original folders.
		savedResources = new List<string>(Host.ResourcesFolders);
		Host.DataPath = dir;
		Host.PersistentDataPath = dir;
		Host.ResourcesFolders.Clear();
		// Resources loads now resolve inside the temporary project's Assets/Resources. SaveFile
		// writes to that same folder, so a test can read back what it exported.
		Host.ResourcesFolders.Add(Path.Combine(dir, "Assets", "Resources"));
		Directory.SetCurrentDirectory(dir);
		// Assigning tempDir here is also what makes Dispose do its restore.
		return tempDir = dir;
	}

	static void StartScene(string name)
	{
		// Registers an empty scene under the given name and starts it. The name matters to code
		// that reads the scene name, such as the city lookup from "rio_night".
		Host.RegisterScene(name, 0, () => { });
		Host.StartScene(name);
	}

	static void StepClean()
	{
		Host.Step();
		// Script exceptions in the step are collected in Host.Exceptions, so this assertion is
		// what turns them into a test failure.
		Assert.Empty(Host.Exceptions);
	}

	/// <summary>A ground box with a mesh renderer: a plain material, then one holding the mask texture.</summary>
	static GameObject Ground(Vector3 centre, Vector3 size, params Color[] maskPixels)
	{
		GameObject go = new GameObject("Ground");
		go.transform.position = centre;
		go.AddComponent<BoxCollider>().size = size;
		Material material = new Material(Shader.Find("Terrain"));
		if (maskPixels.Length > 0)
		{
			// The mask has one pixel per colour in a single row. With two colours, the left half
			// of the texture gets the first colour and the right half the second.
			Texture2D mask = new Texture2D(maskPixels.Length, 1);
			for (int i = 0; i < maskPixels.Length; i++) mask.SetPixel(i, 0, maskPixels[i]);
			material.SetTexture("_Mask1", mask);
		}
		// The mask material is second in sharedMaterials, after a plain material of the same
		// shader.
		go.AddComponent<MeshRenderer>().sharedMaterials = new Material[] { new Material(Shader.Find("Terrain")), material };
		return go;
	}

	/// <summary>
	/// Pure cyan. The VerifyWater cases put the water cutoff between red 0.09 and 0.1, and between
	/// 0.99 and 0.995 for green and blue.
	/// </summary>
	static readonly Color Water = new Color(0f, 1f, 1f);
	static readonly Color Land = new Color(0.3f, 0.6f, 0.2f);

	/// <summary>
	/// The creator sits at y 50 above the ground, with P0 at the origin and P1 at p1, so the matrix
	/// covers the rectangle between them. distance is the cell size and internalDistance is the
	/// sampling step inside a cell.
	/// </summary>
	static WaypointCreatorForMatrix MatrixCreator(Vector3 p1, int distance, int internalDistance, string prefix)
	{
		GameObject go = new GameObject("Matrix");
		go.transform.position = new Vector3(0f, 50f, 0f);
		WaypointCreatorForMatrix creator = go.AddComponent<WaypointCreatorForMatrix>();
		creator.P0 = new GameObject("P0").transform;
		creator.P1 = new GameObject("P1").transform;
		creator.P1.position = p1;
		creator.distance = distance;
		creator.internalDistance = internalDistance;
		creator.prefix = prefix;
		// The matrix file creator is added to the same object and wired in by hand.
		creator.matrixFileCreator = go.AddComponent<MatrixFileCreator>();
		return creator;
	}

	static Mesh MeshOf(Vector3[] vertices, int[] triangles)
	{
		Mesh mesh = new Mesh();
		mesh.vertices = vertices;
		mesh.triangles = triangles;
		return mesh;
	}

	static GameObject WithMesh(string name, Mesh mesh, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent, false);
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		return go;
	}

	/// <summary>The right triangle with legs 3 and 4 at height z = 1.</summary>
	static Mesh Triangle345()
	{
		return MeshOf(new[] { new Vector3(0f, 0f, 1f), new Vector3(3f, 0f, 1f), new Vector3(0f, 4f, 1f) }, new[] { 0, 1, 2 });
	}

	static Mesh UnitCube()
	{
		return GameObject.CreatePrimitive(PrimitiveType.Cube).GetComponent<MeshFilter>().sharedMesh;
	}

	static void AssertNear(Vector3 expected, Vector3 actual, float tolerance = 1e-4f)
	{
		// A distance tolerance absorbs float error from transform math. The message prints both
		// vectors to four decimals.
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected.ToString("F4") + " got " + actual.ToString("F4"));
	}

	// ---- job 29: waypoint matrix ----------------------------------------------------------------

	[Fact]
	public void WaypointMatrix_ExportWritesWaterCellsAndMapInfo_TestLoadPutsCubeOnCell00()
	{
		string dir = UseTempFolders();
		StartScene("ToolScene");
		// Mask: left half of the ground is water, right half land; cells of 100 sampled every 50.
		Ground(new Vector3(100f, 0f, -50f), new Vector3(300f, 2f, 300f), Water, Land);
		// P1 (200, 0, −100) with cells of 100 gives 2 columns and 1 row. Cell 0_0 covers x 0..100,
		// which is water; cell 0_1 covers x 100..200, which is land.
		WaypointCreatorForMatrix creator = MatrixCreator(new Vector3(200f, 0f, -100f), 100, 50, "bay");
		StepClean();

		// executar is read on the next step, so setting it and stepping once runs one export.
		creator.executar = true;
		StepClean();
		// A second export writes the same cells again.
		creator.executar = true;
		StepClean();

		// The export path is Assets/Resources/<prefix>/<prefix>.bytes, which is why UseTempFolders
		// points Resources there.
		Assert.True(File.Exists(Path.Combine(dir, "Assets/Resources/bay/bay.bytes")));
		Dictionary<string, List<WayInfo>> cells = new SaveFile().LoadDic("bay/bay");
		// Only the water cell is stored. The land cell 0_1 gets no key at all.
		Assert.Equal(new[] { "0_0" }, cells.Keys.ToArray());
		// Points are ordered by x first: both z values at x 0, then both at x 50. The y of 1 is
		// the top of the ground box, which is 2 high and centred at 0.
		Assert.Equal(new[] { "0,1,0", "0,1,-50", "50,1,0", "50,1,-50" },
			cells["0_0"].Select(w => w.x + "," + w.y + "," + w.z).ToArray());

		// LoadMapInfo takes the bare prefix, while LoadDic takes a folder/name path with no
		// extension.
		MapInfo info = new SaveFile().LoadMapInfo("bay");
		Assert.Equal("bay", info.name);
		Assert.Equal(100f, info.distance);
		Assert.Equal(50f, info.internalDistance);
		Assert.Equal(new[] { 0f, 0f, 0f }, info.initialPosition);
		Assert.Equal(new[] { 200f, 0f, -100f }, info.finalPosition);

		// testLoad reads the matrix back and puts an object named "Cube" on the first sample of
		// cell 0_0.
		creator.testLoad = true;
		StepClean();
		AssertNear(new Vector3(0f, 1f, 0f), GameObject.Find("Cube").transform.position);
	}

	[Fact]
	public void WaypointMatrix_PartialCellsRoundUp_KeysAreRowColumn_SamplesUseIntegerSteps()
	{
		UseTempFolders();
		StartScene("ToolScene");
		Ground(new Vector3(150f, 0f, -100f), new Vector3(400f, 2f, 400f), Water);
		// 250 x 200 with cells of 100: 3 columns, 2 rows; 100 / 30 gives 3 samples a side.
		WaypointCreatorForMatrix creator = MatrixCreator(new Vector3(250f, 0f, -200f), 100, 30, "lake");
		creator.executar = true;
		StepClean();

		Dictionary<string, List<WayInfo>> cells = new SaveFile().LoadDic("lake/lake");
		// 250 / 100 = 2.5 rounds up to 3 columns, and 200 / 100 = 2 rows. Keys are row_column, so
		// 1_2 is the cell whose corner is at x 200, z −100.
		Assert.Equal(new[] { "0_0", "0_1", "0_2", "1_0", "1_1", "1_2" }, cells.Keys.OrderBy(k => k).ToArray());
		// Each cell has 3 × 3 = 9 samples, at offsets 0, 30 and 60. Because 100 / 30 truncates to
		// 3, the offset 90 is never sampled.
		Assert.All(cells.Values, l => Assert.Equal(9, l.Count));
		WayInfo first = cells["1_2"][0];
		Assert.Equal(new[] { 200f, -100f }, new[] { first.x, first.z });
		WayInfo last = cells["1_2"][8];
		// The last sample is the cell corner plus two steps of 30 on each axis: 200 + 60 and −100
		// − 60. The partial column past x 250 is still sampled at x 260.
		Assert.Equal(new[] { 260f, -160f }, new[] { last.x, last.z });
	}

	[Theory]
	[InlineData(0f, 1f, 1f, true)]
	[InlineData(0.09f, 0.995f, 0.995f, true)]
	[InlineData(0.1f, 1f, 1f, false)]
	[InlineData(0f, 0.99f, 1f, false)]
	[InlineData(0f, 1f, 0.99f, false)]
	public void VerifyWater_IsNearCyanMaskUnderTheRay_AndKeepsItsHeight(float r, float g, float b, bool water)
	{
		StartScene("ToolScene");
		Ground(new Vector3(0f, 0f, 0f), new Vector3(10f, 2f, 10f), new Color(r, g, b));
		// positionY is static, and the sentinel −7 shows whether VerifyWater overwrote it.
		MatrixFileCreator.positionY = -7f;
		MatrixFileCreator creator = new GameObject("Creator").AddComponent<MatrixFileCreator>();

		// The ray starts at height 20. On water, the hit height 1 (the top of the box) is stored
		// in positionY; on land, positionY is left as it was.
		Assert.Equal(water, creator.VerifyWater(new Vector3(1f, 20f, 1f)));
		Assert.Equal(water ? 1f : -7f, MatrixFileCreator.positionY);
	}

	[Fact]
	public void VerifyWater_NeedsAMeshRendererWithAMask()
	{
		StartScene("ToolScene");
		MatrixFileCreator creator = new GameObject("Creator").AddComponent<MatrixFileCreator>();
		// Nothing lies under the ray yet, so there is no hit.
		Assert.False(creator.VerifyWater(new Vector3(0f, 20f, 0f)));

		GameObject bare = new GameObject("Terrain");
		bare.AddComponent<BoxCollider>().size = new Vector3(10f, 2f, 10f);
		Assert.False(creator.VerifyWater(new Vector3(0f, 20f, 0f)));

		// A renderer with one plain material and no mask texture still does not count as water.
		bare.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Terrain"));
		Assert.False(creator.VerifyWater(new Vector3(0f, 20f, 0f)));
	}

	[Fact]
	public void SaveFile_SaveOverwritesAndLoadReadsTheListBackFromResources()
	{
		string dir = UseTempFolders();
		SaveFile save = new SaveFile();
		// The second Save replaces the first: the list read back holds only the second's two
		// items.
		save.Save(new ArrayList { new WayInfo(1f, 2f, 3f) }, SaveFile.WAYPOINT_LIST_DATA + ".bytes", "city");
		// Items of mixed types are allowed. The string is read back as written.
		save.Save(new ArrayList { new WayInfo(4f, 5f, 6f), "end" }, SaveFile.WAYPOINT_LIST_DATA + ".bytes", "city");

		Assert.True(File.Exists(Path.Combine(dir, "Assets/Resources/city/WaypointListData.bytes")));
		// Load takes a Resources path without the .bytes extension.
		ArrayList list = save.Load("city/" + SaveFile.WAYPOINT_LIST_DATA);
		Assert.Equal(2, list.Count);
		WayInfo way = (WayInfo)list[0];
		Assert.Equal(new[] { 4f, 5f, 6f }, new[] { way.x, way.y, way.z });
		Assert.Equal("end", list[1]);
	}

	[Fact]
	public void SpawnInfo_RebuildsItsDictionaryFromTheSavedListsWhenInstantiated()
	{
		StartScene("ToolScene");
		GameObject prefab = Host.NewPrefab("harbour_info");
		SpawnInfo saved = prefab.AddComponent<SpawnInfo>();
		saved.keys = new List<string> { "0_0", "1_2" };
		// keys and values are parallel lists: keys[i] pairs with values[i].
		saved.values = new List<ListWrapper>
		{
			new ListWrapper(new List<WayInfo> { new WayInfo(1f, 0f, 1f) }),
			new ListWrapper(new List<WayInfo> { new WayInfo(2f, 0f, 2f), new WayInfo(3f, 0f, 3f) })
		};
		Host.RegisterResource("harbour/harbour_info", prefab);

		// As SpawnManager.Awake loads it.
		SpawnInfo info = UnityEngine.Object.Instantiate(Resources.Load("harbour/harbour_info") as GameObject).GetComponent<SpawnInfo>();

		// The copy's dicMap keeps the list order of the keys, and the two lists end up empty, so
		// the data lives only in the dictionary.
		Assert.Equal(new[] { "0_0", "1_2" }, info.dicMap.Keys.ToArray());
		Assert.Equal(3f, info.dicMap["1_2"][1].x);
		Assert.Empty(info.keys);
		Assert.Empty(info.values);
	}

	[Fact]
	public void ConvertWP_FillsTheFirstManagerWithFiveWaypointsWideningOutwardAt700()
	{
		StartScene("ToolScene");
		ControlWaypoints control = new GameObject("Control").AddComponent<ControlWaypoints>();
		// One empty manager is set up. ConvertWP fills the first, and nothing beyond it is
		// checked.
		control.managerWP = new[] { new ControlWaypoints.AirplaneWaypoints() };
		control.ConvertWP();

		// Bounds for each index widen step by step. Only these ranges are asserted on x and z, not
		// exact positions.
		int[] min = { 0, -5000, -10000, -20000, -30000 };
		int[] max = { 1000, 6000, 12000, 25000, 45000 };
		Transform[] wps = control.managerWP[0].waypoints;
		Assert.Equal(5, wps.Length);
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal("wp" + i, wps[i].name);
			Vector3 p = wps[i].position;
			Assert.Equal(700f, p.y);
			Assert.InRange(p.x, min[i], max[i]);
			Assert.InRange(p.z, min[i], max[i]);
		}
	}

	// ---- job 30: mesh and math helpers ------------------------------------------------------------

	[Fact]
	public void AreaTest_LogsAreaAndVolumeOfItsMeshAtStart()
	{
		StartScene("ToolScene");
		GameObject go = WithMesh("Plate", Triangle345());
		go.AddComponent<TGAreaTest>();
		// The step runs TGAreaTest's start, which writes the two log lines.
		StepClean();

		// 3-4-5 triangle: area 6; the tetrahedron to the origin has volume 2, reported 100 times.
		Assert.Equal(new[] { "Area: 6", "Volume: 200" }, Host.Log.ToArray());
	}

	[Fact]
	public void AreaAndVolume_AreInWorldSpace_VolumeIsAHundredTimesTheSum()
	{
		StartScene("ToolScene");
		GameObject plate = WithMesh("Plate", Triangle345());
		plate.transform.localScale = new Vector3(2f, 2f, 2f);
		// Scaling by 2 on every axis multiplies the area by 4: 6 × 4 = 24.
		Assert.Equal(24f, TGStaticsAndTools.AreaOfAMesh(plate.GetComponent<MeshFilter>().sharedMesh, plate.transform), 3);

		GameObject box = WithMesh("Box", UnitCube());
		box.transform.position = new Vector3(5f, -3f, 7f);
		box.transform.localScale = new Vector3(2f, 3f, 4f);
		// The unit cube scaled 2 × 3 × 4 has volume 24, and 24 × 100 = 2400. The offset position
		// does not change the volume of this closed mesh.
		Assert.Equal(2400f, TGStaticsAndTools.VolumeOfMesh(box.GetComponent<MeshFilter>().sharedMesh, box.transform), 1);
	}

	[Fact]
	public void Teste_LogsEachMassVolume_WithTransfTesteWhenSet()
	{
		StartScene("ToolScene");
		GameObject wing = WithMesh("Wing", UnitCube());
		wing.transform.localScale = new Vector3(2f, 1f, 1f);
		// Teste logs one line per object in toCalculateMass: the name, a space, then the volume.
		Teste teste = new GameObject("Teste").AddComponent<Teste>();
		teste.toCalculateMass = new[] { wing };

		teste.calcularAsMassas();
		teste.transfTeste = new GameObject("Unit").transform;
		// With transfTeste set to a new unscaled transform, the same wing reports 100 rather than
		// 200. The wing's x scale of 2 no longer counts.
		teste.calcularAsMassas();

		Assert.Equal(2, Host.Log.Count);
		Assert.Equal(new[] { "Wing", "Wing" }, Host.Log.Select(l => l.Split(' ')[0]).ToArray());
		Assert.Equal(200f, float.Parse(Host.Log[0].Split(' ')[1]), 3);
		Assert.Equal(100f, float.Parse(Host.Log[1].Split(' ')[1]), 3);
	}

	[Fact]
	public void ForceTest_HoldsTheBodyForTenPhysicsStepsThenLetsItFall()
	{
		StartScene("ToolScene");
		GameObject go = new GameObject("Body");
		TGForceTest test = go.AddComponent<TGForceTest>();
		test.myBody = go.AddComponent<Rigidbody>();
		go.GetComponent<Rigidbody>().velocity = new Vector3(0f, 30f, 0f);

		// RunUntil steps until the condition holds or 2 seconds pass, and returns whether the
		// condition held.
		Assert.True(Host.RunUntil(() => Host.Log.Count >= 14, 2f));
		Assert.Empty(Host.Exceptions);
		// The first ten logged velocities are zero, even though the body was given 30 upward.
		Assert.All(Host.Log.Take(10), line => Assert.Equal(Vector3.zero.ToString(), line));
		int steps = Host.Log.Count;
		float fall = Physics.gravity.y * Time.fixedDeltaTime;
		// Once the hold ends, the body falls from rest under gravity alone. With n logged lines,
		// its velocity is gravity × fixedDeltaTime × (n − 9). For example, with gravity −9.81, a
		// step of 0.02 and 14 lines, that is −0.1962 × 5 = −0.981.
		Assert.Equal(fall * (steps - 9), test.myBody.velocity.y, 3);
		Assert.NotEqual(Vector3.zero.ToString(), Host.Log[10]);
	}

	[Theory]
	[InlineData(5f, 0f, 1f, 1f)]
	[InlineData(-1f, 0f, 1f, 0f)]
	[InlineData(0.5f, 0f, 1f, 0.5f)]
	[InlineData(0.5f, 1f, 0f, 1f)]
	public void Clamp_KeepsValueWithinInclusiveBounds_MinWinsWhenCrossed(float value, float min, float max, float expected)
	{
		// Both clamps agree on every case. With min 1 above max 0, the value 0.5 gives 1, so the
		// lower bound wins.
		Assert.Equal(expected, TGStaticsAndTools.clamp(value, min, max));
		Assert.Equal(expected, TGUtils.ClampDouble(value, min, max));
	}

	[Theory]
	[InlineData(9f, 10f, 1f, 10f)]
	[InlineData(8f, 10f, 1f, 8f)]
	public void Snap_ReturnsTheLimitWithinTwoSteps(float value, float limit, float speed, float expected)
	{
		// 9 is one step of 1 short of 10 and snaps to it. 8 is exactly two steps away and stays,
		// so the distance must be strictly under two steps.
		Assert.Equal(expected, TGStaticsAndTools.snap(value, limit, speed));
	}

	[Theory]
	[InlineData(50f, 1f, 1f, 45f)]
	[InlineData(0f, 0f, -1f, 180f)]
	public void AngleY_IsTheDegreesOfTheYZOffset_XIgnored(float x, float y, float z, float expected)
	{
		Vector3 from = new Vector3(3f, 2f, 5f);
		// Both cases agree with atan2(dy, dz) in degrees: (1, 1) gives 45 and (0, −1) gives 180.
		// The x offset of 50 has no effect.
		Assert.Equal(expected, TGStaticsAndTools.angleYBeweenTwoPoints(from + new Vector3(x, y, z), from), 3);
	}

	[Fact]
	public void InstantiateAtZero_PutsACopyOnTheParentsOrigin()
	{
		StartScene("ToolScene");
		GameObject prefab = Host.NewPrefab("Smoke");
		prefab.transform.position = new Vector3(4f, 5f, 6f);
		prefab.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		Transform wheel = new GameObject("Wheel").transform;
		wheel.position = new Vector3(10f, 2f, -3f);
		wheel.eulerAngles = new Vector3(0f, 30f, 0f);

		// The copy takes the parent's position and facing, whatever pose the prefab had.
		GameObject smoke = TGStaticsAndTools.InstantiateAtZero(prefab, wheel);

		Assert.NotSame(prefab, smoke);
		Assert.Same(wheel, smoke.transform.parent);
		AssertNear(wheel.position, smoke.transform.position);
		AssertNear(wheel.forward, smoke.transform.forward);
	}

	[Fact]
	public void CityPositions_ReadDegreesThenMetersSectionsForTheSceneCity()
	{
		string dir = UseTempFolders();
		Directory.CreateDirectory(Path.Combine(dir, "world/rio/rawassets"));
		// Keys match regardless of case and surrounding spaces. The "[Meters]" line switches later
		// keys to the meters fields, and a line containing "degrees" switches back. That is why
		// the final "right 9.5" overwrites the earlier degrees value of 8.
		File.WriteAllLines(Path.Combine(dir, "world/rio/rawassets/rio_position.bytes"), new[]
		{
			"Top 12.5", "LEFT -43.25", "bottom -23", "right 8",
			"[Meters]", "top 1000", "left -2000", " Bottom 3000 ", "right 4000",
			"degrees again", "right 9.5"
		});
		// The expected city name is the part of the scene name before the underscore, "rio" from
		// "rio_night". It selects world/rio/rawassets/rio_position.bytes under the working
		// directory.
		StartScene("rio_night");

		Assert.Equal("rio", TGUtils.GetCityName());
		TGUtils.LoadCityPositions();
		Assert.Equal(new[] { 12.5, -43.25, -23, 9.5 },
			new[] { TGUtils.topDegrees, TGUtils.leftDegrees, TGUtils.bottomDegrees, TGUtils.rightDegrees });
		Assert.Equal(new[] { 1000.0, -2000, 3000, 4000 },
			new[] { TGUtils.topMeters, TGUtils.leftMeters, TGUtils.bottomMeters, TGUtils.rightMeters });
	}

	[Fact]
	public void CreateTestCube_PutsHalfSizeCubesUnderOneDebugParent()
	{
		StartScene("ToolScene");
		// A Vector2 is placed as x and z at height 1000, while a Vector3 is used as given. Each
		// cube is scaled to 0.5.
		TGUtils.CreateTestCube("A", new Vector2(3f, 4f));
		TGUtils.CreateTestCube("B", new Vector3(1f, 2f, 3f));

		GameObject parent = GameObject.Find("DEBUGCUBESPARENT");
		// The second call reuses the parent made by the first, so both cubes sit under it.
		Assert.Equal(2, parent.transform.childCount);
		Transform a = parent.transform.Find("A");
		AssertNear(new Vector3(3f, 1000f, 4f), a.position);
		AssertNear(new Vector3(0.5f, 0.5f, 0.5f), a.localScale);
		AssertNear(new Vector3(1f, 2f, 3f), parent.transform.Find("B").position);
	}

	[Fact]
	public void InvertList_GivesANewReversedList_FindVertice_TheFirstWithinAHundredth()
	{
		List<int> list = new List<int> { 1, 2, 3 };
		Assert.Equal(new[] { 3, 2, 1 }, TGUtils.InvertList(list));
		Assert.Equal(new[] { 1, 2, 3 }, list);
		Assert.Empty(TGUtils.InvertList(new List<int>()));

		List<Vector3> vertices = new List<Vector3> { new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f), new Vector3(1.005f, 1f, 1f) };
		// Index 1 is 0.004 away and is returned because it comes first, even though index 2 is
		// closer at 0.001.
		Assert.Equal(1, TGUtils.FindVerticeInList(new Vector3(1.004f, 1f, 1f), vertices));
		// 0.02 is more than a hundredth from every vertex, so the result is −1.
		Assert.Equal(-1, TGUtils.FindVerticeInList(new Vector3(0f, 0.02f, 0f), vertices));
	}

	[Fact]
	public void Middles_AreTheWorldBoundingBoxCentre_NotTheVertexAverage()
	{
		StartScene("ToolScene");
		// x spans -2..6 with an extra vertex at 0: the box middle x is 2 (the average would be 1.33).
		Mesh mesh = MeshOf(new[] { new Vector3(-2f, 0f, 0f), new Vector3(6f, 1f, 0f), new Vector3(0f, 0f, 4f) }, new[] { 0, 1, 2 });
		GameObject parent = WithMesh("Parent", mesh);
		parent.transform.position = new Vector3(0f, 10f, 0f);
		// The box's y spans 0..1, so its middle is 0.5, raised by the parent's 10. Its z spans
		// 0..4, so the middle is 2.
		AssertNear(new Vector3(2f, 10.5f, 2f), TGUtils.GetMiddle(parent));

		GameObject child = WithMesh("Child", mesh, parent.transform);
		child.transform.localPosition = new Vector3(20f, 0f, 0f);
		// The parent's box spans x −2..6 and the child's spans 18..26. Together that is −2..26,
		// with middle 12.
		AssertNear(new Vector3(12f, 10.5f, 2f), TGUtils.FindMiddleChildrenAndParent(parent));

		Vector3[] vertices = mesh.vertices;
		AssertNear(new Vector3(2f, 10.5f, 2f), TGUtils.GetTriMiddle(parent.transform, vertices));
		// GetTriMiddle transforms the array it is given in place. Vertex 0, at local (−2, 0, 0),
		// now holds its world position with the parent's y of 10.
		AssertNear(new Vector3(-2f, 10f, 0f), vertices[0]);
	}

	[Fact]
	public void MeasureObjectSize_IsTheWorldXZExtentOfTheTrianglesOfAllChildren()
	{
		StartScene("ToolScene");
		Transform root = new GameObject("Building").transform;
		// The vertex at x 100 belongs to no triangle and is not measured.
		Mesh mesh = MeshOf(new[] { new Vector3(0f, 0f, 0f), new Vector3(2f, 5f, 0f), new Vector3(0f, 0f, 3f), new Vector3(100f, 0f, 0f) }, new[] { 0, 1, 2 });
		WithMesh("Left", mesh, root);
		WithMesh("Right", mesh, root).transform.localPosition = new Vector3(10f, 0f, 1f);

		Vector2 size = TGUtils.MeasureObjectSize(root);
		// Left spans x 0..2 and z 0..3. Right, shifted by (10, 0, 1), spans x 10..12 and z 1..4.
		// Together that is 12 by 4, and the y of 5 does not count.
		Assert.Equal(12f, size.x, 4);
		Assert.Equal(4f, size.y, 4);
	}

	// ---- job 31: particle system helpers ----------------------------------------------------------

	[Fact]
	public void ColorOverLifetimeGradients_TakeAlphaAsZeroToOne()
	{
		StartScene("ToolScene");
		ParticleSystem ps = new GameObject("Smoke").AddComponent<ParticleSystem>();
		ps.SetColorOverLifetimeGradients(new Color(1f, 1f, 1f, 0.5f), new Color(0f, 0f, 0f, 0f));
		Assert.Equal(new Color(1f, 1f, 1f, 0.5f), ps.colorOverLifetime.color.gradient.Evaluate(0f));
		// Halfway between white at alpha 0.5 and clear black gives colour 0.5 and alpha 0.25.
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.25f), ps.colorOverLifetime.color.gradient.Evaluate(0.5f));
	}

	[Theory]
	[InlineData(3f, 3f, 3f, 3f)]
	[InlineData(1f, 1.0000001f, 1f, 1f)]
	[InlineData(5f, 2f, 2f, 5f)]
	[InlineData(2f, 5f, 2f, 5f)]
	public void CurveConstants_AreFixedOnEqualEnds_ASortedRangeOtherwise(float a, float b, float min, float max)
	{
		StartScene("ToolScene");
		ParticleSystem ps = new GameObject("Jet").AddComponent<ParticleSystem>();
		// The ends may come in either order. Ends about one float step apart, like 1 and
		// 1.0000001, still count as equal and give a constant 1.
		ps.SetStartSpeed(a, b);
		ParticleSystem.MinMaxCurve speed = ps.main.startSpeed;
		if (min == max)
		{
			Assert.Equal(ParticleSystemCurveMode.Constant, speed.mode);
			Assert.Equal(min, speed.constant);
		}
		else
		{
			Assert.Equal(ParticleSystemCurveMode.TwoConstants, speed.mode);
			Assert.Equal(new[] { min, max }, new[] { speed.constantMin, speed.constantMax });
		}
	}

	[Theory]
	[InlineData(0f, 2f, ParticleSystemCurveMode.TwoConstants, 0.1f, 2f)]
	[InlineData(-1f, 0f, ParticleSystemCurveMode.Constant, 0.1f, 0.1f)]
	public void StartLifetime_HasAFloorOfATenthOfASecond(float a, float b, ParticleSystemCurveMode mode, float min, float max)
	{
		StartScene("ToolScene");
		ParticleSystem ps = new GameObject("Flame").AddComponent<ParticleSystem>();
		// A start of 0 is raised to 0.1 while 2 stays, giving the range 0.1..2. −1 and 0 both rise
		// to 0.1, so the ends match and the curve becomes a constant.
		ps.SetStartLifeTime(a, b);
		ParticleSystem.MinMaxCurve life = ps.main.startLifetime;
		Assert.Equal(mode, life.mode);
		Assert.Equal(max, life.constantMax);
		// constantMin is checked only in range mode.
		if (mode == ParticleSystemCurveMode.TwoConstants) Assert.Equal(min, life.constantMin);
	}

	[Theory]
	[InlineData(0f, 0f, 0f, ParticleSystemShapeType.Sphere)]
	[InlineData(0f, 1f, 0f, ParticleSystemShapeType.Box)]
	public void ShapeBox_FallsBackToASphereOnlyForAnAllZeroScale(float x, float y, float z, ParticleSystemShapeType expected)
	{
		StartScene("ToolScene");
		ParticleSystem ps = new GameObject("Dust").AddComponent<ParticleSystem>();
		ps.SetShapeBox(new Vector3(x, y, z));
		Assert.Equal(expected, ps.shape.shapeType);
		// The scale is stored as given, even when the shape falls back to a sphere.
		Assert.Equal(new Vector3(x, y, z), ps.shape.scale);
	}
}
