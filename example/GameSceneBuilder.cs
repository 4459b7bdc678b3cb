using System.Collections.Generic;
using EngineStandIn;
using TGAircraftBuilder;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the "GameScene" as the game's scene and prefabs hold it: the game manager and the world
/// (ground, sea, clouds, the mission's waypoints or the flight-school mission), the sky with its
/// lights, sounds and particles, the traffic, the HUD with its widgets and buttons, the aircraft
/// facade and the aircraft on the runway. Blank placeholders stand for the art. Every root is
/// built inactive and activated at the end, so the scripts wake with their links set.
/// </summary>
public static class GameSceneBuilder
{
	/// <summary>Layer of the terrain, the one the game's rays test (mask 256).</summary>
	public const int TerrainLayer = 8;

	/// <summary>Where the aircraft stands on the runway (its wheels on the ground).</summary>
	public static readonly Vector3 RunwayStart = new Vector3(0, AircraftBuilder.WHEEL_DROP, 0);

	/// <summary>The sea: x from 3000 to 7000 (the ground is x -3000 to 3000), z -5000 to 5000.</summary>
	public static readonly Vector3 SeaCenter = new Vector3(5000, 0, 0);

	/// <summary>Map bounds of the city (SpawnInfo's MapInfo): top-left and bottom-right corners.</summary>
	public static readonly float[] MapTopLeft = { -5000, 0, 5000 };
	public static readonly float[] MapBottomRight = { 5000, 0, -5000 };
	public const float MapCellSize = 1000;

	/// <summary>AI airliners of Resources/airplaneslow (AirplanePathIA's list).</summary>
	static readonly string[] aiAirplanes = { "A320", "A380", "B747", "BARONG58", "CESSNA172", "EMBRAER190", "LEARJET75" };

	/// <summary>
	/// The aircraft the player flies (the menu's choice): its type, and whether it is the UFO (a
	/// helicopter) or the space shuttle (a jet).
	/// </summary>
	public static AircraftPadrao AircraftType = AircraftPadrao.Airplane;
	public static bool Ufo;
	public static bool SpaceShuttle;

	/// <summary>The flight-school mission flown when "IsFSMission" is set (the flight-school menu's choice).</summary>
	public static FSMissionController.FSMissionType FlightSchoolMission = FSMissionController.FSMissionType.WayPoints;

	static List<GameObject> roots;

	public static void Build()
	{
		roots = new List<GameObject>();
		if (LayerMask.NameToLayer("Terrain") < 0)
		{
			Host.AddLayer("Terrain", TerrainLayer);
		}
		string city = TGUtils.GetCityName();
		bool flightSchool = PlayerPrefs.GetInt("IsFSMission") == 1;

		RegisterResources(city);

		// The world: ground and runway, the sea, a cloud, the crash-test wall.
		GameObject world = Root("World");
		GameObject ground = Box("Ground", world, new Vector3(0, -0.5f, 0), new Vector3(6000, 1, 10000), false);
		ground.layer = TerrainLayer;
		ground.AddComponent<MeshRenderer>().sharedMaterial = NewMaterial("ground");
		GameObject sea = Box("Sea", world, new Vector3(SeaCenter.x, -0.5f, 0), new Vector3(4000, 1, 10000), false);
		sea.layer = TerrainLayer;
		Material seaMaterial = NewMaterial("geotypic2(Clone)");
		Texture2D mask = new Texture2D(4, 4);
		for (int x = 0; x < 4; x++)
		{
			for (int y = 0; y < 4; y++)
			{
				mask.SetPixel(x, y, new Color(0, 1, 1, 1));
			}
		}
		seaMaterial.SetTexture("_Mask1", mask);
		sea.AddComponent<MeshRenderer>().sharedMaterial = seaMaterial;
		Child("Runway", world, new Vector3(0, 0, 1500));

		GameObject cloudsRoot = Root("Clouds");
		GameObject cloud = Box("Cloud", cloudsRoot, new Vector3(0, 800, 3000), new Vector3(600, 200, 600), true);
		cloud.AddComponent<TGCloud>();

		GameObject crashTest = Root("CrashTest");
		crashTest.transform.position = new Vector3(-1500, 0, 0);
		crashTest.AddComponent<TGCrashTest>().wall = Box("Wall", crashTest, new Vector3(-1500, 20, 200), new Vector3(100, 40, 5), false).transform;

		// The mission: the flight-school mission, or the selected mission's route (its last
		// waypoint the destination airport); free flight has neither.
		List<GameObject> waypoints = new List<GameObject>();
		if (flightSchool)
		{
			GameObject fsMission = Root("FSMission");
			FSMissionController controller = fsMission.AddComponent<FSMissionController>();
			controller.MissionType = FlightSchoolMission;
			if (FlightSchoolMission == FSMissionController.FSMissionType.WayPoints)
			{
				controller.missionTitle = "Waypoints";
				controller.missionDescription = "Take off and fly through the waypoints in order, then fly over the last one.";
				controller.WayPoint.Add(FSTrigger("WayPoint1", fsMission, new Vector3(0, 200, 2500)));
				controller.WayPoint.Add(FSTrigger("WayPoint2", fsMission, new Vector3(1000, 300, 4000)));
				controller.WayPoint.Add(FSTrigger("WayPointLast", fsMission, new Vector3(0, 200, -2000)));
			}
			else
			{
				// Two targets: flying ones go back and forth between two points, ground ones stand still.
				bool flying = FlightSchoolMission == FSMissionController.FSMissionType.TakeDownFlyingTarget;
				controller.missionTitle = flying ? "Flying targets" : "Ground targets";
				controller.missionDescription = "Take down every target.";
				float height = flying ? 300 : 0;
				controller.Targets.Add(Target("Target1", fsMission, new Vector3(0, height, 1500), flying ? new Vector3(500, height, 2500) : (Vector3?)null));
				controller.Targets.Add(Target("Target2", fsMission, new Vector3(-800, height, 2500), flying ? new Vector3(-800, height, 3500) : (Vector3?)null));
			}
		}
		else if (PlayerPrefs.GetString("SELECTED_MISSION_FLIGHT_NUMBER") != string.Empty)
		{
			GameObject route = Child("Route", world, Vector3.zero);
			waypoints.Add(Child("WP1", route, new Vector3(0, 300, 2500)));
			waypoints.Add(Child("WP2", route, new Vector3(-1500, 400, 4000)));
			waypoints.Add(Child("Destination", route, new Vector3(-2500, 0, -3000)));
		}

		// The sky: clock, weather, cloud animation, the settings file; lights, sounds and
		// particles that follow the hour.
		GameObject skyObject = Root("Sky");
		skyObject.AddComponent<TOD_Sky>();
		skyObject.AddComponent<TOD_WeatherManager>();
		skyObject.AddComponent<TOD_Time>().DayLengthInMinutes = 24;
		skyObject.AddComponent<TOD_Animation>();
		skyObject.AddComponent<TOD_LoadSkyFromFile>().textAsset = new TextAsset("<Parameters><Cycle><Hour>11</Hour><Day>4</Day><Month>1</Month><Year>2017</Year></Cycle></Parameters>");
		skyObject.AddComponent<TOD_ReflectionProbe>();

		GameObject skyParts = Root("SkyParts");
		GameObject sun = Child("Sun", skyParts, new Vector3(0, 1000, 0));
		sun.transform.eulerAngles = new Vector3(50, 30, 0);
		sun.AddComponent<Light>().type = LightType.Directional;
		sun.AddComponent<TOD_LightAtTime>();
		Child("DayLight", skyParts, Vector3.zero).AddComponent<TOD_LightAtDay>();
		Child("NightLight", skyParts, Vector3.zero).AddComponent<TOD_LightAtNight>();
		Child("DayAmbience", skyParts, Vector3.zero).AddComponent<TOD_AudioAtDay>();
		Child("NightAmbience", skyParts, Vector3.zero).AddComponent<TOD_AudioAtNight>();
		Child("TimeAmbience", skyParts, Vector3.zero).AddComponent<TOD_AudioAtTime>();
		Child("DayParticles", skyParts, Vector3.zero).AddComponent<TOD_ParticleAtDay>();
		Child("NightParticles", skyParts, Vector3.zero).AddComponent<TOD_ParticleAtNight>();
		Child("TimeParticles", skyParts, Vector3.zero).AddComponent<TOD_ParticleAtTime>();
		foreach (ParticleSystem particles in skyParts.GetComponentsInChildren<ParticleSystem>(true))
		{
			ParticleSystem.EmissionModule emission = particles.emission;
			emission.rateOverTime = 10;
		}

		// The HUD.
		GameObject canvas = Root("HUD", typeof(RectTransform));
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasScaler>();
		RectTransform canvasRect = canvas.GetComponent<RectTransform>();
		canvasRect.sizeDelta = new Vector2(Screen.width, Screen.height);
		canvasRect.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

		HUDControls hudControls = Ui("HUDControls", canvas).AddComponent<HUDControls>();
		hudControls.CenterViewBtn = NewButton("CenterViewButton", hudControls.gameObject).gameObject;
		hudControls.CenterViewBtn.GetComponent<Button>().onClick.AddListener(hudControls.CenterViewClicked);
		hudControls.HudCompletedMission = Ui("MissionStatus", hudControls.gameObject);
		hudControls.missionStatusText = Label("StatusText", hudControls.HudCompletedMission);
		Button reviveButton = NewButton("ReviveButton", hudControls.HudCompletedMission);
		NewButton("MenuButton", hudControls.HudCompletedMission).onClick.AddListener(TGAircraftFacade.returnT0MainMenu);
		hudControls.simulationTime = Ui("SimulationRate", hudControls.gameObject);
		HUDSimulationRate simulationRate = hudControls.simulationTime.AddComponent<HUDSimulationRate>();
		simulationRate.texto = BitmapText("Rate", hudControls.simulationTime);

		GameObject throttleObject = Ui("Throttle", canvas);
		Slider throttleSlider = throttleObject.AddComponent<Slider>();
		throttleSlider.minValue = -0.2f;
		throttleSlider.maxValue = 1;
		throttleSlider.value = 0;
		throttleObject.AddComponent<HUDThrottle>().slider = throttleSlider;
		Ui("References", canvas).AddComponent<HUDReferenceToDisables>().hudThrottle = throttleObject;

		GameObject tipObject = Ui("Tip", canvas);
		HUDTip tip = tipObject.AddComponent<HUDTip>();
		tip.panel = Ui("TipPanel", tipObject);
		tip.text = Label("TipText", tip.panel);

		GameObject clickSound = Ui("ClickSound", canvas);
		HUDClickSound click = clickSound.AddComponent<HUDClickSound>();
		click.clickSound = clickSound.AddComponent<AudioSource>();
		click.clickSound.playOnAwake = false;

		Button pauseButton = NewButton("PauseButton", canvas);
		HUDPause pause = pauseButton.gameObject.AddComponent<HUDPause>();
		pause.pausePanel = Ui("PausePanel", canvas);
		GameObject fsInfo = Ui("FSMissionInfo", pause.pausePanel);
		Label("Description", fsInfo).gameObject.AddComponent<FSHudTextPause>();
		pauseButton.onClick.AddListener(pause.onClick);
		NewButton("ResumeButton", pause.pausePanel).onClick.AddListener(pause.onClick);
		NewButton("MenuButton", pause.pausePanel).onClick.AddListener(TGAircraftFacade.returnT0MainMenu);

		GameObject weatherPanel = Ui("Weather", canvas);
		HUDWeaterTime weaterTime = weatherPanel.AddComponent<HUDWeaterTime>();
		weaterTime.textTime = Label("Time", weatherPanel);
		HUDClock clock = Ui("Clock", canvas).AddComponent<HUDClock>();
		clock.textoClock = Label("ClockText", clock.gameObject);
		clock.hudWeaterTime = weaterTime;
		weatherPanel.AddComponent<HUDWeatherChange>().hudClock = clock;

		SetaPointToMission arrow = Ui("ObjectiveArrow", canvas).AddComponent<SetaPointToMission>();
		arrow.rectArrow = Ui("Arrow", arrow.gameObject, typeof(Image)).GetComponent<RectTransform>();
		if (flightSchool)
		{
			Ui("ObjectiveMarker", canvas, typeof(Image)).AddComponent<ObjectiveMarker>();
		}
		Ui("TargetMarker", canvas, typeof(Image)).AddComponent<TargetDestroyMission>();

		GameObject airportObject = Ui("AirportMarker", canvas);
		HUDAirport airport = airportObject.AddComponent<HUDAirport>();
		airport.bitmapFont = BitmapText("Name", airportObject);
		airport.imagem = Ui("Icon", airportObject, typeof(Image)).GetComponent<Image>();

		TGMinimapController minimap = Ui("Minimap", canvas).AddComponent<TGMinimapController>();
		Ui("Line", minimap.gameObject, typeof(RawImage)).AddComponent<MinimapLines>();

		// Toggles, tabs, COM buttons.
		GameObject toggles = Ui("Toggles", canvas);
		HUDBrakes brakes = ToggleButton<HUDBrakes>("Brakes", toggles);
		brakes.valueText = BitmapText("Label", brakes.gameObject);
		HUDAutoPilot autoPilotPanel = ToggleButton<HUDAutoPilot>("AutoPilotPanelButton", toggles);
		autoPilotPanel.valueText = BitmapText("Label", autoPilotPanel.gameObject);
		autoPilotPanel.background = Ui("AutoPilotPanel", canvas);
		GameObject tabs = Ui("Tabs", canvas);
		HUDButtonAba[] tabButtons = new HUDButtonAba[2];
		for (int i = 0; i < tabButtons.Length; i++)
		{
			HUDButtonAba tab = NewButton("Tab" + i, tabs).gameObject.AddComponent<HUDButtonAba>();
			tab.normal = Ui("Normal", tab.gameObject, typeof(Image)).GetComponent<Image>();
			tab.pressed = Ui("Pressed", tab.gameObject, typeof(Image)).GetComponent<Image>();
			tab.gaveta = Ui("Drawer", tab.gameObject).GetComponent<RectTransform>();
			tab.gaveta.gameObject.SetActive(false);
			tabButtons[i] = tab;
		}
		// A tab's click presses it and shows its drawer; the other tabs are released and their drawers hidden.
		foreach (HUDButtonAba tab in tabButtons)
		{
			foreach (HUDButtonAba other in tabButtons)
			{
				bool same = other == tab;
				tab.GetComponent<Button>().onClick.AddListener(() => other.changeState(same));
				tab.GetComponent<Button>().onClick.AddListener(() => other.gaveta.gameObject.SetActive(same));
			}
		}
		GameObject com = Ui("Com", canvas);
		for (int i = 1; i <= 2; i++)
		{
			Button comButton = NewButton("Com" + i, com);
			HUDComSet comSet = comButton.gameObject.AddComponent<HUDComSet>();
			comSet.clicked = Ui("Clicked", comButton.gameObject, typeof(Image)).GetComponent<Image>();
			comSet.normal = Ui("Normal", comButton.gameObject, typeof(Image)).GetComponent<Image>();
			comButton.onClick.AddListener(comSet.onClick);
		}

		// Autopilot, flaps, gear, spoiler and camera buttons. The autopilot's switch and settings stay
		// active (the aircraft tells them it is on the scene); its panel shows the steppers.
		GameObject autoPilot = Ui("AutoPilot", canvas);
		GameObject autoPilotButton = Ui("AutoPilotOnOff", autoPilot, typeof(Image), typeof(Button));
		HUDAutoPilotOnOff autoPilotOnOff = autoPilotButton.AddComponent<HUDAutoPilotOnOff>();
		autoPilotOnOff.buttonOn = Ui("On", autoPilotButton, typeof(Image)).GetComponent<Image>();
		autoPilotOnOff.buttonOff = Ui("Off", autoPilotButton, typeof(Image)).GetComponent<Image>();
		autoPilotButton.GetComponent<Button>().onClick.AddListener(autoPilotOnOff.onClick);
		HUDAutoPilotConfiguration autoPilotConfig = Ui("AutoPilotConfiguration", autoPilot).AddComponent<HUDAutoPilotConfiguration>();
		autoPilotConfig.altitude = Stepper("Altitude", autoPilotPanel.background, false, true);
		autoPilotConfig.speed = Stepper("Speed", autoPilotPanel.background, true, false);
		autoPilotConfig.heading = Stepper("Heading", autoPilotPanel.background, false, false);
		autoPilotConfig.verticalSpeed = Stepper("VerticalSpeed", autoPilotPanel.background, false, false);
		autoPilotOnOff.autoPilotConfig = autoPilotConfig;

		NewButton("FlapUp", canvas).onClick.AddListener(TGAircraftFacade.previousFlap);
		NewButton("FlapDown", canvas).onClick.AddListener(TGAircraftFacade.nextFlap);
		NewButton("Gear", canvas).onClick.AddListener(TGAircraftFacade.setGearDown);
		NewButton("Spoiler", canvas).onClick.AddListener(TGAircraftFacade.changeSpoiler);

		GameObject cameras = Ui("Cameras", canvas);
		HUDCamera hudCamera = cameras.AddComponent<HUDCamera>();
		TGAircraftFacade.Cameras[] cameraButtons = { TGAircraftFacade.Cameras.cockpit, TGAircraftFacade.Cameras.orbit, TGAircraftFacade.Cameras.cinematics, TGAircraftFacade.Cameras.wing, TGAircraftFacade.Cameras.tower };
		foreach (TGAircraftFacade.Cameras cam in cameraButtons)
		{
			Button cameraButton = NewButton("Camera_" + cam, cameras);
			HUDCameraSet cameraSet = cameraButton.gameObject.AddComponent<HUDCameraSet>();
			cameraSet.cam = cam;
			cameraSet.isOn = cam == TGAircraftFacade.Cameras.orbit;
			cameraSet.hudCameras = hudCamera;
			cameraSet.clicked = Ui("Clicked", cameraButton.gameObject, typeof(Image)).GetComponent<Image>();
			cameraSet.normal = Ui("Normal", cameraButton.gameObject, typeof(Image)).GetComponent<Image>();
			cameraButton.onClick.AddListener(cameraSet.onClick);
		}
		GameObject clickArea = Ui("ClickArea", canvas);
		HUDClickManager clickManager = clickArea.AddComponent<HUDClickManager>();
		clickManager.hudVerde = clickArea.GetComponent<RectTransform>();
		OnPointer(clickArea, EventTriggerType.PointerDown, clickManager.clicked);
		OnPointer(clickArea, EventTriggerType.PointerUp, clickManager.parouClick);

		// Readouts: debug, time scale, a resizable text; the HUD fades its buttons when untouched.
		Ui("DebugHud", canvas, typeof(Text)).AddComponent<TGDebugHud>();
		tESTsCRIPT timeScale = Ui("TimeScale", canvas).AddComponent<tESTsCRIPT>();
		timeScale.textt = Label("Value", timeScale.gameObject);
		Label("ResizableText", canvas).gameObject.AddComponent<TextMeshProFontResizer>();
		HUDAutoHide autoHide = canvas.AddComponent<HUDAutoHide>();
		autoHide.autoHide = true;
		autoHide.hideHudTime = 10;
		autoHide.elementsToHide = new[] { toggles, tabs, com, cameras };

		// The facade and the aircraft on the runway.
		GameObject facadeObject = Root("AircraftFacade");
		facadeObject.AddComponent<TGAircraftFacade>().myHudControl = hudControls;

		GameObject aircraft = AircraftBuilder.Build(AircraftType);
		aircraft.SetActive(false);
		roots.Add(aircraft);
		if (AircraftType == AircraftPadrao.Helicopter)
		{
			AddRotor(aircraft);
		}
		if (Ufo)
		{
			AddUfo(aircraft);
		}
		if (SpaceShuttle)
		{
			aircraft.AddComponent<TGSpaceShuttle>();
		}
		aircraft.transform.position = RunwayStart;
		TGAircraft tgAircraft = aircraft.GetComponent<TGAircraft>();
		tgAircraft.destroyAircraft.gameObject.AddComponent<TGCrashSensor>();
		// The hull's collider, on the aircraft's own layer (which the game's ground rays leave out):
		// the body that clouds and flight-school triggers meet once the wheels' ground-check spheres
		// are gone.
		GameObject hull = tgAircraft.destroyAircraft.colliders[0].gameObject;
		hull.layer = LayerMask.NameToLayer("Wheel");
		hull.AddComponent<BoxCollider>().size = new Vector3(tgAircraft.aircraftInfo.aircraftSizeWings, 2, tgAircraft.aircraftInfo.aircraftSize);
		reviveButton.onClick.AddListener(tgAircraft.destroyAircraft.ReviveAirplane);
		AddEngineStartPanel(canvas, tgAircraft.engineManager.engines.Length);
		TGExtra extra = aircraft.GetComponent<TGExtra>();
		if (extra != null)
		{
			NewButton("Extra", canvas).onClick.AddListener(extra.clicked);
		}
		tgAircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.orbit].AddComponent<CameraOrbit>();
		AddLiveries(tgAircraft);

		// The game manager.
		GameObject managerObject = Root("GameManager");
		TGGameManager manager = managerObject.AddComponent<TGGameManager>();
		manager.worldTransform = world.transform;
		manager.MinimapController = minimap;
		manager.waypointsToPass = waypoints;
		managerObject.AddComponent<TGSetTextureOnPlay>();

		// Traffic: the AI airliner, the ships and the map edge.
		GameObject traffic = Root("Traffic");
		GameObject aiAirplane = Child("AIAirplane", traffic, Vector3.zero);
		aiAirplane.AddComponent<AirplanePathIA>().myTransform = aiAirplane.transform;
		GameObject ships = Child("Ships", traffic, Vector3.zero);
		ships.AddComponent<SpawnManager>().barcos = new[] { ShipPrefab("Carrier"), ShipPrefab("Boat") };
		GameObject mapLimit = Child("MapLimit", traffic, Vector3.zero);
		// The fade clip's animation events: the aircraft is moved while the screen is dark, then released.
		Animator fade = mapLimit.AddComponent<Animator>();
		Host.AddAnimationEvent(fade, "fade", 0.5f, "ChangePos");
		Host.AddAnimationEvent(fade, "fade", 1f, "ReleaseAircraft");
		MapLimit limit = mapLimit.AddComponent<MapLimit>();
		limit.borderOffset = 500;
		limit.translateAmount = 9000;

		// The cloud overlay in front of the camera.
		GameObject cloudEffect = Root("CloudEffect");
		cloudEffect.AddComponent<MeshRenderer>();
		cloudEffect.AddComponent<TGEffectCloudOnCamera>();

		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
		roots = null;
	}

	/// <summary>
	/// Prefabs and assets the game loads by path: the destination marker, the AI airliners, the
	/// city's ship waypoints, and the water splashes.
	/// </summary>
	static void RegisterResources(string city)
	{
		GameObject missionMarker = Host.NewPrefab("MissionMarker");
		missionMarker.AddComponent<RectTransform>();
		HUDMissionMarker marker = missionMarker.AddComponent<HUDMissionMarker>();
		marker.bitmapFont = BitmapText("Text", missionMarker);
		marker.arrowLeft = Ui("ArrowLeft", missionMarker, typeof(Image)).GetComponent<Image>();
		marker.arrowRight = Ui("ArrowRight", missionMarker, typeof(Image)).GetComponent<Image>();
		Host.RegisterResource("Hud/MissionMarker", missionMarker);

		foreach (string name in aiAirplanes)
		{
			GameObject airliner = Host.NewPrefab(name);
			Child("Mesh", airliner, Vector3.zero).AddComponent<MeshRenderer>();
			Host.RegisterResource("airplaneslow/" + name, airliner);
		}

		// One ship waypoint in the middle of every cell of the city's grid, keyed "i_j".
		GameObject info = Host.NewPrefab(city + "_info");
		SpawnInfo spawnInfo = info.AddComponent<SpawnInfo>();
		spawnInfo.mapInfo = new MapInfo(city, MapCellSize, MapCellSize / 10, MapTopLeft, MapBottomRight);
		spawnInfo.keys = new List<string>();
		spawnInfo.values = new List<ListWrapper>();
		int cells = (int)((MapBottomRight[0] - MapTopLeft[0]) / MapCellSize);
		for (int i = 0; i < cells; i++)
		{
			for (int j = 0; j < cells; j++)
			{
				spawnInfo.keys.Add(i + "_" + j);
				spawnInfo.values.Add(new ListWrapper(new List<WayInfo> { new WayInfo(MapTopLeft[0] + (j + 0.5f) * MapCellSize, 0, MapTopLeft[2] - (i + 0.5f) * MapCellSize) }));
			}
		}
		Host.RegisterResource(city + "/" + city + "_info", info);

		GameObject splash = Host.NewPrefab("WaterParticle");
		splash.AddComponent<ParticleSystem>();
		splash.AddComponent<FSDestroyAfterTime>();
		Host.RegisterResource("WaterParticle", splash);
		GameObject trail = Host.NewPrefab("WaterParticleTrail");
		trail.AddComponent<ParticleSystem>();
		Host.RegisterResource("WaterParticleTrail", trail);
	}

	/// <summary>
	/// The aircraft's livery materials (Resources/Aircraft/Materials/DIF_FAMILY_LIVERY_airplane and
	/// _opacity) for each of its airline liveries, and its cockpit's materials, whose name
	/// ("cabine_&lt;family&gt;") names the cockpit textures.
	/// </summary>
	static void AddLiveries(TGAircraft aircraft)
	{
		TGAircraftInfo info = aircraft.aircraftInfo;
		foreach (string livery in info.liveryAirlines)
		{
			string prefix = "DIF_" + info.family.ToUpper() + "_" + livery.ToUpper();
			Host.RegisterResource("Aircraft/Materials/" + prefix + "_airplane", NewMaterial(prefix + "_airplane"));
			Host.RegisterResource("Aircraft/Materials/" + prefix + "_opacity", NewMaterial(prefix + "_opacity"));
		}
		aircraft.aircraftCreator.cabine.GetComponent<MeshRenderer>().sharedMaterial = NewMaterial("cabine_" + info.family.ToLower());
		aircraft.aircraftCreator.cabineOpacity.GetComponent<MeshRenderer>().sharedMaterial = NewMaterial("cabine_" + info.family.ToLower() + "_opacity");
	}

	/// <summary>
	/// A helicopter's rotor: its speed from the throttle (ChopperController on the helicopter), the
	/// rotor that spins with it and two blades whose still and blurred meshes fade by speed.
	/// </summary>
	static void AddRotor(GameObject helicopter)
	{
		helicopter.AddComponent<ChopperController>();
		GameObject rotorObject = Child("Rotor", helicopter, helicopter.transform.position + new Vector3(0, 2.5f, 0));
		RotorManager rotor = rotorObject.AddComponent<RotorManager>();
		rotor.mainRotorCenter = Child("RotorCenter", rotorObject, rotorObject.transform.position);
		for (int i = 0; i < 2; i++)
		{
			GameObject blade = Child("Blade" + i, rotorObject, rotorObject.transform.position);
			RotorScript script = blade.AddComponent<RotorScript>();
			script.mainColor = new Color(0.2f, 0.2f, 0.2f, 1);
			script.stripeColor = new Color(1, 1, 0, 1);
			script.slow = Child("Slow", blade, blade.transform.position).AddComponent<MeshRenderer>();
			script.slow.sharedMaterials = new[] { NewMaterial("bladeMain"), NewMaterial("bladeStripe") };
			script.fast = Child("Fast", blade, blade.transform.position).AddComponent<MeshRenderer>();
			script.fast.sharedMaterials = new[] { NewMaterial("blurMain"), NewMaterial("blurStripe") };
		}
	}

	/// <summary>
	/// The UFO's parts: the spinning ring, the cow with its clip and sound, the beam light.
	/// </summary>
	static void AddUfo(GameObject ufo)
	{
		TGUfo tgUfo = ufo.AddComponent<TGUfo>();
		GameObject model = Child("Model", ufo, ufo.transform.position);
		GameObject pivot = Child("[PIVOT_CENTER_OF_GRAVITY]", model, ufo.transform.position);
		Child("[ROLL]", Child("ufo", pivot, ufo.transform.position), ufo.transform.position);
		Child("[BONECOW]001", model, ufo.transform.position + new Vector3(0, -2, 0));
		Child("[LIGHT_FAROL]014", model, ufo.transform.position + new Vector3(0, -1, 0));
		tgUfo.cow = model.AddComponent<AudioSource>();
		tgUfo.cow.playOnAwake = false;
		tgUfo.cow.clip = AudioClip.Create("cow", 44100, 1, 44100, false);
		AnimationClip take = new AnimationClip();
		take.name = "Take 001";
		take.frameRate = 30;
		take.SetLength(700 / 30f);
		ufo.GetComponent<Animation>().AddClip(take, "Take 001");
	}

	static GameObject ShipPrefab(string name)
	{
		GameObject ship = Host.NewPrefab(name);
		Child("Hull", ship, Vector3.zero).AddComponent<MeshRenderer>();
		ship.AddComponent<PoolObject>().myTransform = ship.transform;
		return ship;
	}

	static Transform FSTrigger(string name, GameObject mission, Vector3 position)
	{
		GameObject trigger = Child(name, mission, position);
		SphereCollider sphere = trigger.AddComponent<SphereCollider>();
		sphere.radius = 150;
		sphere.isTrigger = true;
		trigger.AddComponent<FSTriggerController>();
		return trigger.transform;
	}

	/// <summary>A flight-school target: its trigger, its mesh and, for a flying one, its path.</summary>
	static Transform Target(string name, GameObject mission, Vector3 position, Vector3? pathEnd)
	{
		Transform target = FSTrigger(name, mission, position);
		Child("Mesh", target.gameObject, position).AddComponent<MeshRenderer>();
		FSWayPointFollow follow = target.gameObject.AddComponent<FSWayPointFollow>();
		if (pathEnd.HasValue)
		{
			follow.path.Add(Child(name + "_PathStart", mission, position).transform);
			follow.path.Add(Child(name + "_PathEnd", mission, pathEnd.Value).transform);
		}
		return target;
	}

	static T ToggleButton<T>(string name, GameObject parent) where T : HUDButtonToggle
	{
		Button button = NewButton(name, parent);
		T toggle = button.gameObject.AddComponent<T>();
		toggle.clicked = Ui("Clicked", button.gameObject, typeof(Image)).GetComponent<Image>();
		toggle.normal = Ui("Normal", button.gameObject, typeof(Image)).GetComponent<Image>();
		button.onClick.AddListener(toggle.onClick);
		return toggle;
	}

	static HUDAutoPilotButtom Stepper(string name, GameObject parent, bool ias, bool altitude)
	{
		GameObject stepperObject = Ui(name, parent);
		HUDAutoPilotButtom stepper = stepperObject.AddComponent<HUDAutoPilotButtom>();
		stepper.IsIAS = ias;
		stepper.IsAltitude = altitude;
		stepper.textValue = Label("Value", stepperObject);
		GameObject plus = NewButton("Plus", stepperObject).gameObject;
		OnPointer(plus, EventTriggerType.PointerDown, stepper.plusStarted);
		OnPointer(plus, EventTriggerType.PointerUp, stepper.buttonRelease);
		GameObject minus = NewButton("Minus", stepperObject).gameObject;
		OnPointer(minus, EventTriggerType.PointerDown, stepper.minusStarted);
		OnPointer(minus, EventTriggerType.PointerUp, stepper.buttonRelease);
		return stepper;
	}

	/// <summary>
	/// The engine start panel: for each engine its gauge, the start button held to crank it and its
	/// starter switch.
	/// </summary>
	static void AddEngineStartPanel(GameObject canvas, int engines)
	{
		GameObject panel = Ui("EngineStart", canvas);
		TGEngineStarter starter = panel.AddComponent<TGEngineStarter>();
		starter.imgRPM = new Image[engines];
		starter.rpmValues = new TextMeshProUGUI[engines];
		starter.buttonsStartEngine = new RectTransform[engines];
		starter.manualStarter = new TGButtonSwitch[engines];
		for (int i = 0; i < engines; i++)
		{
			int engine = i;
			GameObject gauge = Ui("Gauge" + i, panel);
			starter.imgRPM[i] = Ui("Fill", gauge, typeof(Image)).GetComponent<Image>();
			starter.rpmValues[i] = Label("Rpm", gauge);
			GameObject start = Ui("Start" + i, panel, typeof(Image));
			OnPointer(start, EventTriggerType.PointerDown, () => starter.onClickStarted(engine));
			OnPointer(start, EventTriggerType.PointerUp, starter.onClickEnded);
			starter.buttonsStartEngine[i] = start.GetComponent<RectTransform>();
			Button switchButton = NewButton("Switch" + i, panel);
			TGButtonSwitch starterSwitch = switchButton.gameObject.AddComponent<TGButtonSwitch>();
			starterSwitch.on = Ui("On", switchButton.gameObject, typeof(Image)).GetComponent<Image>();
			starterSwitch.off = Ui("Off", switchButton.gameObject, typeof(Image)).GetComponent<Image>();
			switchButton.onClick.AddListener(starterSwitch.onClick);
			starter.manualStarter[i] = starterSwitch;
		}
	}

	/// <summary>Binds a pointer event of the object to a method, as a scene's EventTrigger does.</summary>
	static void OnPointer(GameObject go, EventTriggerType type, UnityAction action)
	{
		EventTrigger trigger = go.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = go.AddComponent<EventTrigger>();
		}
		EventTrigger.Entry entry = new EventTrigger.Entry();
		entry.eventID = type;
		entry.callback.AddListener(data => action());
		trigger.triggers.Add(entry);
	}

	/// <summary>A scene root, inactive until the scene is complete.</summary>
	static GameObject Root(string name, params System.Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.SetActive(false);
		roots.Add(go);
		return go;
	}

	static GameObject Child(string name, GameObject parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		go.transform.position = position;
		return go;
	}

	static GameObject Box(string name, GameObject parent, Vector3 center, Vector3 size, bool trigger)
	{
		GameObject go = Child(name, parent, center);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	static Material NewMaterial(string name)
	{
		Material material = new Material(Shader.Find("Standard"));
		material.name = name;
		return material;
	}

	/// <summary>A UI element under parent; its components are added once it is in place.</summary>
	static GameObject Ui(string name, GameObject parent, params System.Type[] components)
	{
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent.transform, false);
		foreach (System.Type type in components)
		{
			go.AddComponent(type);
		}
		return go;
	}

	static Button NewButton(string name, GameObject parent)
	{
		return Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
	}

	static TextMeshProUGUI Label(string name, GameObject parent)
	{
		return Ui(name, parent, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
	}

	static UIBitmapFont BitmapText(string name, GameObject parent)
	{
		return Ui(name, parent, typeof(UIBitmapFont)).GetComponent<UIBitmapFont>();
	}
}
