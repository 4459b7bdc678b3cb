// Tests of issue 4, the game scene (jobs 15-22 of shared/JOBS.md): crash and revive, shadow and clouds, mission
// progress, HUD widgets, weather and time of day, world traffic, helicopters and special aircraft, livery; then
// the rules they rest on. Each test plays the built "GameScene" in the engine loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EngineStandIn;
using TGAircraftBuilder;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : IDisposable
{
	readonly string prefsDir;
	readonly string savedPrefsPath;

	/// <summary>Each test has its own saved settings (PlayerPrefs), so the weather starts as on a first run.</summary>
	public GameSceneTests()
	{
		Host.Reset();
		Host.EchoLog = false;
		ResetBuilder();
		savedPrefsPath = Host.PersistentDataPath;
		prefsDir = Path.Combine(Path.GetTempPath(), "GameSceneTests", Guid.NewGuid().ToString("N"));
		Host.PersistentDataPath = prefsDir;
		Scenes.Setup();
	}

	public void Dispose()
	{
		ResetBuilder();
		Host.Reset();
		Host.PersistentDataPath = savedPrefsPath;
		if (Directory.Exists(prefsDir)) Directory.Delete(prefsDir, true);
	}

	static void ResetBuilder()
	{
		GameSceneBuilder.AircraftType = AircraftPadrao.Airplane;
		GameSceneBuilder.Ufo = false;
		GameSceneBuilder.SpaceShuttle = false;
		GameSceneBuilder.FlightSchoolMission = FSMissionController.FSMissionType.WayPoints;
	}

	// ---- helpers ------------------------------------------------------------------------------------

	/// <summary>Loads the game scene and plays its first frame (Start of every script).</summary>
	static void StartGame()
	{
		Host.StartScene("GameScene");
		Host.Step();
	}

	static TGAircraft Aircraft { get { return TGAircraft.aircraft; } }

	static HUDControls Hud { get { return TGAircraftFacade.hudControls; } }

	/// <summary>Puts the aircraft somewhere at rest; a kinematic one stays there.</summary>
	static void Place(Vector3 position, Vector3 euler, bool hold)
	{
		Rigidbody body = Aircraft.GetComponent<Rigidbody>();
		body.isKinematic = hold;
		Aircraft.transform.position = position;
		Aircraft.transform.eulerAngles = euler;
		body.velocity = Vector3.zero;
		body.angularVelocity = Vector3.zero;
	}

	static T Find<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	/// <summary>A tap on the HUD control.</summary>
	static void Click(Component control)
	{
		Host.PressUi(control.gameObject);
		Host.ReleaseUi(control.gameObject);
	}

	static void NoExceptions()
	{
		Assert.Empty(Host.Exceptions);
	}

	static string[] Messages(FSHUDTipMessages.MessageType type)
	{
		return new FSHUDTipMessages().messages[(int)type];
	}

	static int Splashes()
	{
		return UnityEngine.Object.FindObjectsOfType<FSDestroyAfterTime>().Length;
	}

	// ---- jobs ---------------------------------------------------------------------------------------

	[Fact]
	public void Job15_CrashDestroysTheAircraftAndReviveFliesAgain()
	{
		StartGame();
		TGDestroyAircraft destroy = Aircraft.destroyAircraft;

		// Upside down onto the runway: the hull scrapes, with sparks, until the aircraft is destroyed.
		Place(new Vector3(0, 60, 0), new Vector3(20, 0, 180), false);
		bool sparked = false;
		Assert.True(Host.RunUntil(() => (sparked |= UnityEngine.Object.FindObjectsOfType<TGSparkle>().Any(s => s.gameObject.activeSelf)) && destroy.isAirplaneDead, 15));
		Assert.True(Hud.HudCompletedMission.activeSelf);
		Assert.Contains(Hud.missionStatusText.text, Messages(FSHUDTipMessages.MessageType.MissionFailed));
		Assert.NotNull(destroy.GetComponentInChildren<TGFlame>());
		Assert.True(Aircraft.aircraftCreator.soundExplosion.GetComponent<AudioSource>().isPlaying);
		Host.Run(2.5f);
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<TGExplosion>());

		// The HUD's revive button: level at 500, the panel closed, full throttle and a push forward.
		float yaw = Aircraft.transform.eulerAngles.y;
		Click(Hud.HudCompletedMission.transform.Find("ReviveButton"));
		Assert.False(destroy.isAirplaneDead);
		Assert.Equal(500, Aircraft.transform.position.y, 3);
		Assert.Equal(0, Mathf.DeltaAngle(0, Aircraft.transform.eulerAngles.x), 2);
		Assert.Equal(0, Mathf.DeltaAngle(0, Aircraft.transform.eulerAngles.z), 2);
		Assert.Equal(0, Mathf.DeltaAngle(yaw, Aircraft.transform.eulerAngles.y), 2);
		Assert.False(Hud.HudCompletedMission.activeSelf);
		Assert.Equal(1, TGAircraftFacade.getThrottle());
		Assert.NotNull(Aircraft.GetComponent<FSAccelerateAirplane>());
		Host.Run(0.05f);
		Rigidbody body = Aircraft.GetComponent<Rigidbody>();
		Assert.True(Vector3.Dot(body.velocity, Aircraft.transform.forward) > 50);
		Assert.Null(Aircraft.GetComponent<FSAccelerateAirplane>());
		Assert.Null(destroy.GetComponentInChildren<TGFlame>());
		NoExceptions();
	}

	[Fact]
	public void Job16_ShadowFollowsTheGroundAndCloudCoversTheCamera()
	{
		StartGame();
		TGEffectCloudOnCamera effect = UnityEngine.Object.FindObjectOfType<TGEffectCloudOnCamera>();
		Place(new Vector3(500, 300, 800), new Vector3(0, 30, 0), true);
		Host.Run(1.5f);
		Assert.Equal(500, ShadowManager.altitudeShadow.x, 1);
		Assert.Equal(0, ShadowManager.altitudeShadow.y, 1);
		Assert.Equal(800, ShadowManager.altitudeShadow.z, 1);
		Transform shadow = Aircraft.aircraftCreator.shadow.transform;
		Assert.Equal(0, Vector3.Distance(ShadowManager.altitudeShadow, shadow.position), 2);
		Assert.Equal(30, shadow.eulerAngles.y, 1);

		// Into the cloud: the overlay sits in front of the game camera until the aircraft leaves.
		Assert.False(effect.gameObject.activeSelf);
		Place(new Vector3(0, 800, 3000), Vector3.zero, true);
		Host.Run(0.1f);
		Assert.True(effect.gameObject.activeSelf);
		Assert.Same(Aircraft.cameraManager.gameCamera.transform, effect.transform.parent);
		Assert.Equal(new Vector3(0, 0, 5), effect.transform.localPosition);
		Place(new Vector3(0, 800, 4000), Vector3.zero, true);
		Host.Run(0.1f);
		Assert.False(effect.gameObject.activeSelf);
		NoExceptions();
	}

	[Fact]
	public void Job17_MissionRouteLeadsToTheDestinationAndUnlocksTheNextMission()
	{
		// In the menu: the family, its first mission, the list's fly button.
		Host.StartScene("MenuScene");
		Host.Step();
		Click(GameObject.Find("newyork").transform);
		Click(GameObject.Find("MissionsScroll/Content/Mission1").transform);
		Click(GameObject.Find("MissionsScroll/FlyMissionButton").transform);
		Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "GameScene", 3));
		Host.Step();
		Place(Aircraft.transform.position, Vector3.zero, true);
		Host.Step();
		List<GameObject> route = new List<GameObject>(TGGameManager.Instance.waypointsToPass);
		Assert.Equal(3, route.Count);

		// The arrow and the minimap line point at the first waypoint; the destination has its marker.
		SetaPointToMission arrow = UnityEngine.Object.FindObjectOfType<SetaPointToMission>();
		Assert.Same(route[0].transform, arrow.ToLook);
		Assert.Equal(route[0].transform.position, TGGameManager.Instance.MinimapController.destinationAirport);
		Assert.Equal(2500 / 12.5f, Find<RectTransform>("HUD/Minimap/Line").localScale.y, 1);
		HUDMissionMarker marker = UnityEngine.Object.FindObjectOfType<HUDMissionMarker>();
		Assert.StartsWith("- Mission Objective -" + Environment.NewLine + "Destination", marker.bitmapFont.text);
		Assert.True(marker.arrowLeft.enabled && !marker.arrowRight.enabled); // behind, to the left
		Assert.Equal(2, TGAircraftFacade.getDistanceToAirport());

		// Passing each waypoint turns the arrow to the next; the last completes the mission.
		for (int i = 0; i < route.Count; i++)
		{
			Place(route[i].transform.position + new Vector3(0, 50, 0), Vector3.zero, true);
			Host.Step();
			Assert.Equal(route.Count - 1 - i, TGGameManager.Instance.waypointsToPass.Count);
			if (i < route.Count - 1)
			{
				Assert.Same(route[i + 1].transform, arrow.ToLook);
			}
		}
		Assert.True(Hud.HudCompletedMission.activeSelf);
		string completed = Hud.missionStatusText.text;
		Assert.Contains(completed, Messages(FSHUDTipMessages.MessageType.MissionComplete));

		// A crash after the mission is complete no longer fails it.
		TGAircraftFacade.setMissionFailed();
		Assert.Equal(completed, Hud.missionStatusText.text);
		NoExceptions();

		// Back in the menu the family's second mission is open.
		Click(Hud.HudCompletedMission.transform.Find("MenuButton"));
		Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "MenuScene", 3));
		Host.Step();
		Assert.True(Find<Button>("MissionsScroll/Content/Mission2").interactable);
		Assert.False(Find<Button>("MissionsScroll/Content/Mission3").interactable);

		// The fly button flies no mission of another family than the one shown.
		Click(GameObject.Find("MissionsScroll/Content/Mission2").transform);
		Click(GameObject.Find("chicago").transform);
		Click(GameObject.Find("MissionsScroll/FlyMissionButton").transform);
		Host.Run(1);
		Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Job18_HudWidgetsDriveBrakesComTimeScaleAndFade()
	{
		StartGame();
		HUDBrakes brakes = UnityEngine.Object.FindObjectOfType<HUDBrakes>();
		Click(brakes);
		Assert.True(TGAircraftFacade.tiresBrake);
		Assert.Equal("BRAKES" + Environment.NewLine + "ON", brakes.valueText.text);
		Click(brakes);
		Assert.False(TGAircraftFacade.tiresBrake);

		// A tab shows its drawer and releases the other tab.
		HUDButtonAba tab0 = Find<HUDButtonAba>("HUD/Tabs/Tab0"), tab1 = Find<HUDButtonAba>("HUD/Tabs/Tab1");
		Assert.True(tab0.normal.enabled && !tab0.pressed.enabled && !tab0.gaveta.gameObject.activeSelf);
		Click(tab0);
		Click(tab1);
		Assert.True(tab1.isButtonPressed && tab1.pressed.enabled && tab1.gaveta.gameObject.activeSelf);
		Assert.True(!tab0.isButtonPressed && tab0.normal.enabled && !tab0.gaveta.gameObject.activeSelf);

		HUDComSet com = Find<HUDComSet>("HUD/Com/Com1");
		Click(com);
		Assert.False(com.isOn);
		Assert.True(com.normal.enabled);
		Assert.False(com.clicked.enabled);

		// The simulation rate sets the time scale and the readouts show it; pausing holds it at zero.
		HUDSimulationRate rate = UnityEngine.Object.FindObjectOfType<HUDSimulationRate>();
		rate.time = 2;
		Host.Step();
		Assert.Equal(2, Time.timeScale);
		Assert.Equal("2 x", rate.texto.text);
		Assert.Equal("2", UnityEngine.Object.FindObjectOfType<tESTsCRIPT>().textt.text);
		Assert.EndsWith("Time: 2 x", Find<Text>("HUD/DebugHud").text);
		Click(Find<HUDPause>("HUD/PauseButton"));
		Host.Step();
		Assert.True(HUDPause.GamePaused);
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameObject.Find("HUD/PausePanel").activeSelf);
		Click(GameObject.Find("HUD/PausePanel/ResumeButton").transform);
		Host.Step();
		Assert.Equal(2, Time.timeScale);
		rate.time = 1;

		// Untouched, the HUD's buttons fade out; a touch brings them back.
		Image brakesImage = brakes.GetComponent<Image>();
		Host.Run(11.5f);
		Assert.True(brakesImage.color.a < 0.05f);
		Host.SetTouches(new Touch { phase = TouchPhase.Began });
		Host.Run(1.2f);
		Assert.True(brakesImage.color.a > 0.95f);
		// At twice the simulation rate each frame takes longer than the fade's old 0.05 band.
		Host.SetTouches();
		rate.time = 2;
		Host.Run(6.5f);
		Assert.True(brakesImage.color.a < 0.05f);
		rate.time = 1;
		NoExceptions();
	}

	[Fact]
	public void Job19_FirstRunWeatherSetsTheSkyClockAndSkyParts()
	{
		Host.StartScene("GameScene");
		UnityEngine.Object.FindObjectOfType<TOD_Time>().ProgressTime = false;
		Host.Step();
		Assert.Equal(11, TOD_Sky.Instance.Cycle.Hour); // the sky's settings file
		Host.Run(1.5f);

		// First run: the defaults are saved (13:00, few clouds, wind from 180) and the sky is stepped there.
		string prefix = HUDWeaterTime.prefixWeather;
		Assert.Equal(1, PlayerPrefs.GetInt(prefix + "VIRGIN"));
		Assert.Equal(13, PlayerPrefs.GetInt(prefix + "HOUR"));
		Assert.Equal(13, TOD_Sky.Instance.Cycle.Hour);
		Assert.Equal(2017, TOD_Sky.Instance.Cycle.Year);
		Assert.Equal(13, UnityEngine.Object.FindObjectOfType<TOD_ReflectionProbe>().renderedHour);
		TOD_WeatherManager weather = UnityEngine.Object.FindObjectOfType<TOD_WeatherManager>();
		Assert.Equal(TOD_WeatherManager.CloudType.Few, weather.Clouds);
		Assert.Equal(TOD_WeatherManager.AtmosphereType.Clear, weather.Atmosphere);
		Assert.Equal(180, TGAircraftFacade.windDirection);
		Assert.Equal("1:00 PM", Find<TextMeshProUGUI>("HUD/Clock/ClockText").text);
		Assert.Equal("1:00 PM", Find<TextMeshProUGUI>("HUD/Weather/Time").text);

		// The sky parts follow the hour: the sun by its curve, day sounds and particles on, night ones off.
		Light sun = Find<Light>("SkyParts/Sun");
		Assert.Equal(sun.GetComponent<TOD_LightAtTime>().Intensity.Evaluate(13), sun.intensity, 3);
		Assert.True(sun.enabled);
		Assert.True(Find<Light>("SkyParts/DayLight").enabled);
		Assert.False(Find<Light>("SkyParts/NightLight").enabled);
		Assert.True(Find<AudioSource>("SkyParts/DayAmbience").enabled);
		Assert.False(Find<AudioSource>("SkyParts/NightAmbience").enabled);
		Assert.Equal(Find<TOD_AudioAtTime>("SkyParts/TimeAmbience").Volume.Evaluate(13), Find<AudioSource>("SkyParts/TimeAmbience").volume, 3);
		Assert.True(Find<ParticleSystem>("SkyParts/DayParticles").emission.rateOverTime.constant > 0);
		Assert.Equal(0, Find<ParticleSystem>("SkyParts/NightParticles").emission.rateOverTime.constant);
		Assert.Equal(Find<TOD_ParticleAtTime>("SkyParts/TimeParticles").Emission.Evaluate(13), Find<ParticleSystem>("SkyParts/TimeParticles").emission.rateOverTime.constant, 3);

		// The cloud animation turns the sky's billboards.
		float cloudYaw = UnityEngine.Object.FindObjectOfType<TOD_Animation>().CloudUV.y * 360;
		Assert.Equal(0, Mathf.DeltaAngle(cloudYaw, TOD_Sky.Instance.Components.BillboardTransform.localEulerAngles.y), 1);
		NoExceptions();
	}

	[Fact]
	public void Job20_TrafficAirlinerShipsAndCityBounds()
	{
		StartGame();
		// Held inside cell 5_5, clear of the cell borders; the airliner came ahead of the start.
		Place(new Vector3(100, Aircraft.transform.position.y, -100), Vector3.zero, true);
		Host.Step();

		// The AI airliner appears 3500 ahead, off to one side, and flies on.
		Transform airliner = GameObject.Find("Traffic/AIAirplane").transform;
		Assert.Equal(1, airliner.childCount);
		Assert.InRange(Mathf.Abs(airliner.position.x), 300, 1000);
		Assert.InRange(airliner.position.z, 3000, 3600);
		GameObject model = airliner.GetChild(0).gameObject;

		// Having reached its target it is replaced by a new one ahead of the player.
		airliner.position = GameObject.Find("World/TargetObjectAirplane").transform.position + new Vector3(0, 0, 10);
		Host.Run(5.2f);
		Assert.True(model == null);
		Assert.Equal(1, airliner.childCount);

		// Ships from the pool take the cells ahead; the city's bounds come from its position file.
		PoolObject[] ships = UnityEngine.Object.FindObjectsOfType<PoolObject>();
		Assert.Equal(20, ships.Length);
		Assert.Contains(ships, s => s.i == 4 && s.j == 5);
		Assert.Equal("GameScene", TGGameManager.cityName);
		Assert.Equal(0.1, TGUtils.topDegrees, 6);
		Assert.Equal(-0.1f, TGGameManager.cityPositions["GameScene"].leftDegrees, 6);
		NoExceptions();
	}

	[Fact]
	public void Job21_HelicopterRotorSpinsAndBlursWithThrottle()
	{
		GameSceneBuilder.AircraftType = AircraftPadrao.Helicopter;
		StartGame();
		ChopperController chopper = Aircraft.GetComponent<ChopperController>();
		Transform rotor = Aircraft.transform.Find("Rotor");
		Find<HUDThrottle>("HUD/Throttle").slider.value = 1;
		Host.Run(2);
		Assert.InRange(chopper.PropellerRPM, 40, 60);
		float yaw = rotor.localEulerAngles.y;
		Host.Run(2.2f);
		Assert.Equal(100, chopper.PropellerRPM, 3);
		Assert.NotEqual(yaw, rotor.localEulerAngles.y);
		RotorScript blade = rotor.GetComponentInChildren<RotorScript>();
		Assert.Equal(0.5f, blade.fast.materials[0].GetColor("_Color").a, 3);
		Assert.Equal(0f, blade.slow.materials[0].GetColor("_Color").a, 3);

		// A helicopter without a third sound stage mixes its two loops.
		Host.StartScene("GameScene");
		UnityEngine.Object.FindObjectOfType<TGAircraftCreator>().soundStage3 = null;
		Host.Run(1);
		NoExceptions();
	}

	[Fact]
	public void Job22_LiveryIsAppliedAfterTheAircraftIsBuilt()
	{
		StartGame();
		Renderer airplane = Aircraft.aircraftCreator.airplane.GetComponent<Renderer>();
		Assert.DoesNotContain("DIF_", airplane.sharedMaterial.name);
		Host.Run(1.1f);
		Assert.StartsWith("DIF_A320_DEFAULT_airplane", airplane.sharedMaterial.name);
		Assert.Equal(1, airplane.sharedMaterial.GetFloat("_Lights"));
		Material opacity = Aircraft.aircraftCreator.opacity.GetComponent<Renderer>().sharedMaterial;
		Assert.StartsWith("DIF_A320_DEFAULT_opacity", opacity.name);
		Assert.Equal(0.15f, opacity.GetFloat("_ShadowIntensity"));
		Assert.Equal("dif_a320_default", airplane.sharedMaterial.GetTexture("_MainTex").name);
		NoExceptions();
	}

	// ---- rules: crash and revive --------------------------------------------------------------------

	[Fact]
	public void Destruction_TakesMoreThan200ScrapesAndOnlyADeadAircraftRevives()
	{
		StartGame();
		TGDestroyAircraft destroy = Aircraft.destroyAircraft;
		Vector3 standing = Aircraft.transform.position;
		destroy.ReviveAirplane();
		Assert.Equal(standing, Aircraft.transform.position);

		// Scrapes beyond the five sparks do not count.
		for (int i = 0; i < 200; i++) destroy.updateSparkePosition(0, standing, true);
		for (int i = 0; i < 20; i++) destroy.updateSparkePosition(5, standing, true);
		Host.Run(2.1f);
		Assert.False(destroy.isAirplaneDead);
		destroy.updateSparkePosition(1, standing, true);
		Host.Run(1.1f);
		Assert.True(destroy.isAirplaneDead);
		NoExceptions();
	}

	[Fact]
	public void WaterCrash_SplashesOnceThenDestroysAfterTwoSeconds()
	{
		StartGame();
		TGDestroyAircraft destroy = Aircraft.destroyAircraft;
		Vector3 onSea = new Vector3(GameSceneBuilder.SeaCenter.x, AircraftBuilder.WHEEL_DROP, 0);
		Place(onSea, Vector3.zero, false);
		Host.Step();

		// Every contact with the water tests it; only the first starts the crash.
		for (int i = 0; i < 5; i++)
		{
			WaterCollision.TestCollision(new Vector3(onSea.x, 1, onSea.z));
			Host.Step();
		}
		Assert.True(destroy.AlreadyDestroyedByWater);
		Assert.Equal(RigidbodyConstraints.FreezePositionY, Aircraft.GetComponent<Rigidbody>().constraints);
		Assert.Equal(1, Splashes());
		Host.Run(1.5f);
		Assert.False(destroy.isAirplaneDead);
		Host.Run(1);
		Assert.True(destroy.isAirplaneDead);
		Assert.False(destroy.AlreadyDestroyedByWater);
		Assert.Equal(2, Splashes());
		// Revived after a crash with no scraping, it flies on.
		Click(Hud.HudCompletedMission.transform.Find("ReviveButton"));
		Host.Run(0.5f);
		NoExceptions();

		// A pause while the wheels stand on the water leaves their water check running.
		StartGame();
		destroy = Aircraft.destroyAircraft;
		Place(onSea, Vector3.zero, false);
		TGTools.PauseGame(true);
		Host.Step();
		TGTools.PauseGame(false);
		Assert.True(Host.RunUntil(() => destroy.AlreadyDestroyedByWater, 3));

		// On land the same test finds no water.
		StartGame();
		WaterCollision.TestCollision(new Vector3(0, 1, 0));
		Assert.False(Aircraft.destroyAircraft.AlreadyDestroyedByWater);
		NoExceptions();
	}

	[Fact]
	public void CrashTestKey_AimsTheAircraftAtTheWallAtFullThrottle()
	{
		StartGame();
		Transform crashTest = UnityEngine.Object.FindObjectOfType<TGCrashTest>().transform;
		Host.PressKey(KeyCode.K);
		Host.Step();
		Host.Step();
		Assert.Equal(crashTest.position + new Vector3(0, 10, -20), Aircraft.transform.position);
		Assert.Equal(1, Find<Slider>("HUD/Throttle").value);
		Assert.Equal(1, TGAircraftFacade.getThrottle());
		Assert.Equal(Aircraft.m_MaxEnginePower / 3, Aircraft.GetComponent<Rigidbody>().velocity.z, 3);
		NoExceptions();
	}

	[Fact]
	public void RcBreakUp_DetachesThePieceAndStopsEnginesAndWings()
	{
		GameSceneBuilder.AircraftType = AircraftPadrao.RemoteControl;
		StartGame();
		TGDestroyRcManager rc = Aircraft.GetComponentInChildren<TGDestroyRcManager>();
		Transform wing = rc.pieces[0];
		Assert.False(wing.gameObject.activeSelf);

		// Rolled onto its left wing over the runway: the wing scrapes and comes off.
		Place(new Vector3(0, 30, 0), new Vector3(0, 0, 80), false);
		Assert.True(Host.RunUntil(() => wing.parent == null, 10));
		Assert.True(TGDestroyRcManager.iniciouDestruicao);
		Assert.True(wing.gameObject.activeSelf);
		Assert.Equal(wing.GetComponent<TGSolid>().mass, wing.GetComponent<Rigidbody>().mass);
		Assert.False(Aircraft.enabled);
		Assert.False(Aircraft.destroyAircraft.gameObject.activeSelf);
		Assert.All(UnityEngine.Object.FindObjectsOfType<TGTurbineManager>(), t => Assert.False(t.enabled));
		Assert.False(wing.GetComponent<TGSolid>().enabled);
		Assert.Null(Aircraft.cameraManager.gameCamera.transform.parent);
		Host.Run(0.5f);
		NoExceptions();
	}

	// ---- rules: mission distance and ETA ------------------------------------------------------------

	[Theory]
	[InlineData(150000f, 200f, 150, "1:24")]
	[InlineData(2000f, 100f, 2, "0:02")]
	[InlineData(150000f, 0f, 150, "---")]
	public void FreeFlight_DistanceIsTheAirportDistanceAndEtaFollowsAirspeed(float meters, float ias, int km, string eta)
	{
		StartGame();
		Assert.Empty(TGGameManager.Instance.waypointsToPass);
		TGAircraftFacade.setDistanceToAirport(meters);
		TGAircraftFacade.IAS = ias;
		Assert.Equal(km, TGAircraftFacade.getDistanceToAirport());
		Assert.Equal(eta, TGAircraftFacade.getETA());
	}

	[Fact]
	public void FlightSchoolWaypoints_DistanceFollowsTheNextWaypointAndPauseShowsTheMission()
	{
		PlayerPrefs.SetInt("IsFSMission", 1);
		StartGame();
		FSMissionController mission = TGAircraftFacade.fsM;
		Assert.Equal(3, mission.TotalObjectives);
		Assert.Equal(2, TGAircraftFacade.getDistanceToAirport());
		ObjectiveMarker marker = UnityEngine.Object.FindObjectOfType<ObjectiveMarker>();
		Assert.Equal(mission.WayPoint[0].position, marker.targetPosition);

		// Out of order a waypoint does not count; in order each one advances the mission.
		Place(mission.WayPoint[1].position, Vector3.zero, true);
		Host.Run(0.1f);
		Assert.Equal(0, mission.CountOfObjectives);
		Place(mission.WayPoint[0].position, Vector3.zero, true);
		Host.Run(0.1f);
		Assert.Equal(1, mission.CountOfObjectives);
		Assert.Contains(Find<TextMeshProUGUI>("HUD/Tip/TipPanel/TipText").text, Messages(FSHUDTipMessages.MessageType.NextObjective));
		GameObject tipPanel = GameObject.Find("HUD/Tip/TipPanel");
		Host.Run(4.1f);
		Assert.False(tipPanel.activeSelf);
		Assert.Equal((int)Vector3.Distance(mission.WayPoint[0].position, mission.WayPoint[1].position) / 1000, TGAircraftFacade.getDistanceToAirport());
		Assert.Equal(mission.WayPoint[1].position, marker.targetPosition);
		// Behind the camera and to its right, the marker keeps to the right of the screen.
		Transform eye = Camera.main.transform;
		marker.SetTargetPosition(eye.position - eye.forward * 100 + eye.right * 100);
		Host.Step();
		Assert.True(marker.transform.localPosition.x > 0);

		Click(Find<HUDPause>("HUD/PauseButton"));
		Host.Step();
		Assert.Equal(mission.missionDescription, Find<TextMeshProUGUI>("HUD/PausePanel/FSMissionInfo/Description").text);
		NoExceptions();
	}

	[Fact]
	public void FlightSchoolTargets_MarkerPicksTheNearestTargetAndTakingAllDownCompletes()
	{
		PlayerPrefs.SetInt("IsFSMission", 1);
		GameSceneBuilder.FlightSchoolMission = FSMissionController.FSMissionType.TakeDownFlyingTarget;
		StartGame();
		FSMissionController mission = TGAircraftFacade.fsM;
		Place(Aircraft.transform.position, Vector3.zero, true);
		Assert.Equal(2, mission.TotalObjectives);
		Assert.Equal((int)Vector3.Distance(Aircraft.transform.position, mission.Targets[0].position) / 1000, TGAircraftFacade.getDistanceToAirport());

		TargetDestroyMission targetMarker = UnityEngine.Object.FindObjectOfType<TargetDestroyMission>();
		Host.Run(5.1f);
		Assert.Same(mission.Targets[0], targetMarker.NearestTarget);
		Assert.True(targetMarker.GetComponent<Image>().enabled);

		for (int i = 0; i < 2; i++)
		{
			Place(mission.Targets[i].position, Vector3.zero, true);
			Host.Run(0.1f);
			Assert.True(mission.Targets[i].GetComponent<FSWayPointFollow>().IsDestroyed);
			Assert.Equal(i + 1, mission.CountOfObjectives);
		}
		Assert.Contains(Hud.missionStatusText.text, Messages(FSHUDTipMessages.MessageType.MissionComplete));
		NoExceptions();
	}

	// ---- rules: weather -----------------------------------------------------------------------------

	[Theory]
	[InlineData(12, 0, 1, 0, 0f, "12:00 AM", TOD_WeatherManager.CloudType.None, TOD_WeatherManager.AtmosphereType.Clear)]
	[InlineData(1, 30, 1, 2, 1.5f, "1:30 AM", TOD_WeatherManager.CloudType.Scattered, TOD_WeatherManager.AtmosphereType.Clear)]
	[InlineData(12, 15, 0, 3, 12.25f, "12:15 PM", TOD_WeatherManager.CloudType.Overcast, TOD_WeatherManager.AtmosphereType.Storm)]
	[InlineData(3, 0, 0, 1, 15f, "3:00 PM", TOD_WeatherManager.CloudType.Few, TOD_WeatherManager.AtmosphereType.Clear)]
	public void SavedWeather_TwelveHourClockBecomesTheSkyHourAndBack(int hour, int minute, int amPm, int weather, float skyHour, string clock, TOD_WeatherManager.CloudType clouds, TOD_WeatherManager.AtmosphereType atmosphere)
	{
		string prefix = HUDWeaterTime.prefixWeather;
		PlayerPrefs.SetInt(prefix + "VIRGIN", 1);
		PlayerPrefs.SetInt(prefix + "HOUR", hour);
		PlayerPrefs.SetInt(prefix + "MINUTE", minute);
		PlayerPrefs.SetInt(prefix + "AMPM", amPm);
		PlayerPrefs.SetInt(prefix + "WEATHER", weather);
		Host.StartScene("GameScene");
		UnityEngine.Object.FindObjectOfType<TOD_Time>().ProgressTime = false;
		Host.Run(2.5f);
		Assert.Equal(skyHour, TOD_Sky.Instance.Cycle.Hour, 3);
		Assert.Equal(clock, Find<TextMeshProUGUI>("HUD/Clock/ClockText").text);
		TOD_WeatherManager manager = UnityEngine.Object.FindObjectOfType<TOD_WeatherManager>();
		Assert.Equal(clouds, manager.Clouds);
		Assert.Equal(atmosphere, manager.Atmosphere);
		NoExceptions();
	}

	[Fact]
	public void SavedNight_TurnsTheAircraftsNightLightOn()
	{
		string prefix = HUDWeaterTime.prefixWeather;
		PlayerPrefs.SetInt(prefix + "VIRGIN", 1);
		PlayerPrefs.SetInt(prefix + "HOUR", 11);
		PlayerPrefs.SetInt(prefix + "AMPM", 0);
		StartGame();
		Light nightLight = Aircraft.aircraftCreator.nightLight.GetComponent<Light>();
		Host.Run(1.5f);
		Assert.True(nightLight.enabled);
		NoExceptions();
	}

	// ---- rules: traffic -----------------------------------------------------------------------------

	[Theory]
	[InlineData(6000f, 0f, -9000f, 0f)]
	[InlineData(-6000f, 0f, 9000f, 0f)]
	[InlineData(0f, 6000f, 0f, -9000f)]
	[InlineData(0f, -6000f, 0f, 9000f)]
	[InlineData(5400f, -5400f, 0f, 0f)]
	public void MapEdge_PastTheBorderTheAircraftWrapsToTheOtherSide(float x, float z, float dx, float dz)
	{
		Host.StartScene("GameScene");
		Rigidbody body = Aircraft.GetComponent<Rigidbody>();
		Aircraft.transform.position = new Vector3(x, 800, z);
		Host.Step();
		body.velocity = new Vector3(0, 0, 100);
		Host.Run(0.3f);
		Vector3 before = Aircraft.transform.position;
		float speed = body.velocity.magnitude;
		Host.Run(0.4f);

		// The fade's animation events: the aircraft moves across while the screen is dark, turned the way
		// it moved, and keeps its speed once released.
		Vector3 moved = Aircraft.transform.position - before;
		Assert.InRange(moved.x - dx, -50, 50);
		Assert.InRange(moved.z - dz, -50, 50);
		if (dx == 0 && dz == 0)
		{
			return;
		}
		Assert.True(body.isKinematic);
		Assert.Equal(0, Vector3.Angle(new Vector3(dx, 0, dz), Aircraft.transform.forward), 1);
		Host.Run(0.5f);
		Assert.False(body.isKinematic);
		Assert.InRange(Vector3.Dot(body.velocity, Aircraft.transform.forward), speed * 0.95f, speed * 1.05f);
		NoExceptions();
	}

	[Theory]
	[InlineData(0f, "4_5 4_4 4_6")]
	[InlineData(45f, "4_6 4_5 5_6")]
	[InlineData(90f, "5_6 4_6 6_6")]
	[InlineData(180f, "6_5 6_4 6_6")]
	[InlineData(270f, "5_4 4_4 6_4")]
	[InlineData(350f, "4_5 4_4 4_6")]
	public void Ships_TakeTheThreeCellsAheadOfTheHeading(float heading, string cells)
	{
		Host.StartScene("GameScene");
		Aircraft.transform.eulerAngles = new Vector3(0, heading, 0);
		// The middle of cell 5_5 (1000-unit cells from the map's top-left corner at -5000, 5000).
		Aircraft.transform.position = new Vector3(500, Aircraft.transform.position.y, -500);
		Host.Step();
		Host.Step();
		string[] placed = UnityEngine.Object.FindObjectsOfType<PoolObject>().Where(s => s.i >= 0).Select(s => s.i + "_" + s.j).OrderBy(c => c).ToArray();
		Assert.Equal(cells.Split(' ').OrderBy(c => c).ToArray(), placed);
		NoExceptions();
	}

	// ---- special aircraft ---------------------------------------------------------------------------

	[Fact]
	public void Ufo_LiftsTheCowThenShrinksTheBeamAndGivesTheCameraBack()
	{
		GameSceneBuilder.AircraftType = AircraftPadrao.Helicopter;
		GameSceneBuilder.Ufo = true;
		StartGame();
		TGUfo ufo = Aircraft.GetComponent<TGUfo>();
		TGMouseOrbit orbit = UnityEngine.Object.FindObjectOfType<TGMouseOrbit>();
		Transform cow = GameObject.Find("[BONECOW]001").transform;
		Transform beam = GameObject.Find("[LIGHT_FAROL]014").transform;

		// The orbit camera watches the cow; after the clip it rises and moos, then the beam shrinks.
		Assert.Equal(cow.position, orbit.target.position);
		Assert.True(Host.RunUntil(() => ufo.cow.isPlaying, 25));
		Assert.True(Time.time > 8);
		Assert.True(Host.RunUntil(() => beam.localScale == Vector3.zero, 10));
		Assert.True(cow.localPosition.y > 3);
		Assert.Equal(Aircraft.transform.Find("target_camera").position, orbit.target.position);

		// Without a throttle lever or the cow's clip the cow rises at once; without a cow the camera keeps its target.
		Host.StartScene("GameScene");
		UnityEngine.Object.DestroyImmediate(UnityEngine.Object.FindObjectOfType<LEVERThrottle>());
		UnityEngine.Object.DestroyImmediate(UnityEngine.Object.FindObjectOfType<TGUfo>().GetComponent<AirplaneController>());
		Host.Run(1);
		Assert.True(GameObject.Find("[BONECOW]001").transform.localPosition.y > -1.5f);
		Host.StartScene("GameScene");
		GameObject.Find("[BONECOW]001").name = "Grass";
		Host.Run(1);
		Assert.Equal(Aircraft.transform.Find("target_camera").position, UnityEngine.Object.FindObjectOfType<TGMouseOrbit>().target.position);
		NoExceptions();
	}

	[Fact]
	public void SpaceShuttleJetsMoveBackAndMenuMirrorFlipsTheAircraft()
	{
		GameSceneBuilder.SpaceShuttle = true;
		StartGame();
		JetEngineManager jet = UnityEngine.Object.FindObjectOfType<JetEngineManager>();
		Assert.Equal(new Vector3(0, 0, 1), jet.emiter.transform.localPosition);

		// The menu's reflection: only the listed parts stay, upside down, on the reflection layer.
		Host.AddLayer("MenuReflection", 20);
		TGMirror mirror = Aircraft.gameObject.AddComponent<TGMirror>();
		Transform model = Aircraft.aircraftCreator.model;
		Transform turbine = Aircraft.engineManager.engines[0].transform;
		mirror.lstMirrors = new[] { model, turbine };
		Vector3 axis = turbine.GetComponent<TGTurbineManager>().axis;
		mirror.activateMirrors();
		Assert.Equal(-1, Aircraft.transform.localScale.y);
		Assert.True(model.gameObject.activeSelf);
		Assert.False(Aircraft.transform.Find("Gear").gameObject.activeSelf);
		Assert.Equal(20, model.gameObject.layer);
		Assert.Equal(-axis, turbine.GetComponent<TGTurbineManager>().axis);
	}
}
