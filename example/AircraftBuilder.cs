/*
 * Assembles a whole aircraft from code: a physics body, animation clips, info and manager
 * components on one root, and under it child objects for sounds, model, cockpit, cameras, engines,
 * gear, lights and crash effects. Build does all of this while the root is inactive, and activates
 * it only after every cross-link is set. The Child, Sound, Strut and AddLight helpers create the
 * pieces and register them with TGAircraftCreator. The prefab helpers make the detached templates
 * that the managers spawn from. ProjectLayer makes sure the "Wheel" layer exists, because the
 * gear, the shadow camera and several ray masks all depend on its index. Order matters inside
 * Build: destroy.colliders must hold the hull before AddRcBreakUp reads it, and every manager must
 * exist before TGAircraft is linked to it.
 */
using EngineStandIn;
using TGAircraftBuilder;
using UnityEngine;

/// <summary>
/// Builds an aircraft as its prefab holds it: the parts TGAircraft references, the creator's sound
/// objects, meshes, turbines, lights and wheels, the gear with its wheel colliders' wheels and
/// suspension, the camera mounts of TGCameraManager, the clips the gear, flap, reverse, surface
/// and extra code play, the cockpit levers, and the per-type scripts. Blank placeholders stand for
/// the art. The aircraft is placed at the origin, its wheels' bottoms WHEEL_DROP below it.
/// </summary>
public static class AircraftBuilder
{
	/// <summary>
	/// Height of the aircraft's origin above the bottom of its wheels.
	/// </summary>
	public const float WHEEL_DROP = 2.5f;

	/// <summary>
	/// Clips of AirplaneController.animationNames: the surfaces, then the extra part's clip last.
	/// </summary>
	static readonly string[] surfaceClips = { "aileron", "elevatorLeft", "elevatorRight", "rudderLeft", "rudderRight", "spoiler", "extra" };

	/// <summary>
	/// The type picks one of four size classes, which then set mass, engine count and most
	/// positions. Anything that is not a propeller type, a helicopter or a Fighter counts as big.
	/// For example, Airplane gives size 38, mass 60000 and two engines; Fighter gives 19, 20000 and
	/// one; Helicopter gives 15, 5000 and one.
	/// </summary>
	public static GameObject Build(AircraftPadrao type = AircraftPadrao.Airplane)
	{
		// The wheel layer index is reused by the wheel objects and by every mask below that leaves
		// the aircraft's own wheels out.
		int wheelLayer = ProjectLayer("Wheel");
		// Called only so the "Buildings" layer exists; its index is not kept here.
		ProjectLayer("Buildings");

		bool helicopter = type == AircraftPadrao.Helicopter;
		bool propeller = type == AircraftPadrao.ClassicAirplane || type == AircraftPadrao.WW2;
		bool big = !propeller && !helicopter && type != AircraftPadrao.Fighter;
		float size = big ? 38 : (helicopter ? 15 : (propeller ? 10 : 19));
		int engineCount = big ? 2 : 1;

		// Built inactive so no script wakes before its links are set.
		GameObject root = new GameObject("Aircraft_" + type);
		root.SetActive(false);
		Transform r = root.transform;

		Rigidbody body = root.AddComponent<Rigidbody>();
		body.mass = big ? 60000 : (helicopter ? 5000 : (propeller ? 2500 : 20000));
		body.angularDrag = 2.5f;
		body.interpolation = RigidbodyInterpolation.Interpolate;

		Animation anim = root.AddComponent<Animation>();
		// Each clip gets its own Animation layer, so clips on different layers can play together
		// instead of stopping one another.
		AddClip(anim, "gear", 0.5f, 1);
		AddClip(anim, "flaps", 0.4f, 2);
		AddClip(anim, "reverse", 0.3f, 3);
		for (int i = 0; i < surfaceClips.Length; i++)
		{
			// The surface clips take layers 4 to 10 in array order: aileron is on layer 4 and
			// "extra" on layer 10. Only "extra", the last entry, is 0.5 s long; the others are 1
			// s.
			AddClip(anim, surfaceClips[i], i == surfaceClips.Length - 1 ? 0.5f : 1f, 4 + i);
		}

		TGAircraftInfo info = root.AddComponent<TGAircraftInfo>();
		info.aircraftName = type.ToString().ToLower();
		info.prefabName = "Aircraft_" + type;
		// Every big type shares the "a320" family. That string names the cockpit material
		// ("cabine_a320") and the livery material paths built from it.
		info.family = big ? "a320" : type.ToString().ToLower();
		info.liveryAirlines = new[] { "default" };
		info.liveryCargo = new string[0];
		info.aircraftType = type;
		info.engineType = propeller || helicopter ? EngineType.Helice : EngineType.TurbinaJato;
		info.haveGear = !helicopter;
		info.haveSpoiler = big || type == AircraftPadrao.Fighter;
		info.haveFlaps = !helicopter;
		info.aircraftSize = size;
		info.aircraftSizeWings = size * 0.9f;
		// The text fields are filled with empty strings, as the prefab's blanks.
		info.emptyWeight = info.maximumWeight = info.crusinSpeed = info.maximuSpeed = info.engineInfos = "";
		info.materialCabine = info.materialCabineOpacity = "";

		TGAircraftCreator creator = root.AddComponent<TGAircraftCreator>();
		AirplaneController controller = root.AddComponent<AirplaneController>();
		// The clip names are copied, so a change to the controller's array cannot reach the static
		// surfaceClips.
		controller.animationNames = (string[])surfaceClips.Clone();

		FlapManager flaps = root.AddComponent<FlapManager>();
		// A helicopter gets only two flap stops, 0 and 1; every other type gets five detents.
		flaps.flaps = helicopter ? new float[] { 0, 1 } : new float[] { 0, 10, 15, 20, 40 };
		flaps.animationName = "flaps";
		GearManager gear = root.AddComponent<GearManager>();
		gear.animationName = "gear";
		ReverseManager reverse = root.AddComponent<ReverseManager>();
		reverse.animationName = "reverse";
		TGEnginesManager engines = root.AddComponent<TGEnginesManager>();
		TGWheelsManager wheelsManager = root.AddComponent<TGWheelsManager>();
		wheelsManager.smokeGroundPrefab = RoadSmokePrefab();
		TGCameraManager cameraManager = root.AddComponent<TGCameraManager>();
		root.AddComponent<TGInputsManager>();
		root.AddComponent<JoystickManche>();
		TGAircraft aircraft = root.AddComponent<TGAircraft>();

		// The creator's sound objects.
		Transform sounds = Child(r, "Sounds", Vector3.zero).transform;
		creator.soundStage1 = Sound(sounds, "stage1", true);
		creator.soundStage2 = Sound(sounds, "stage2", true);
		// Only helicopters have a third engine sound stage; for other types this field is null.
		creator.soundStage3 = helicopter ? Sound(sounds, "stage3", true) : null;
		creator.soundWindSounds = Sound(sounds, "wind", true);
		creator.soundRoll = Sound(sounds, "roll", true);
		creator.soundStall = Sound(sounds, "stall", false);
		creator.soundPeopleScreaming = Sound(sounds, "peopleScreaming", false);
		creator.soundPeopleTalking = Sound(sounds, "peopleTalking", true);
		creator.soundExplosion = Sound(sounds, "explosion", false);
		creator.soundSeatBelt = Sound(sounds, "seatBelt", false);
		creator.soundGear = Sound(sounds, "gear", false);
		creator.soundDing = Sound(sounds, "ding", false);
		creator.soundReverse = Sound(sounds, "reverse", true);
		creator.soundFlapStart = Sound(sounds, "flapStart", false);
		creator.soundFlapLoop = Sound(sounds, "flapLoop", true);
		creator.soundFlapEnd = Sound(sounds, "flapEnd", false);
		// These are silent mono placeholders at 44100 Hz. 44100 * 3 samples gives 3 seconds, and
		// the starter clip is 4 seconds.
		creator.engineOFf = AudioClip.Create("engineOff", 44100 * 3, 1, 44100, false);
		creator.starter = AudioClip.Create("starter", 44100 * 4, 1, 44100, false);

		// The outside model: its meshes, the parts the shadow camera hides, the pilot.
		GameObject model = Child(r, "model", Vector3.zero);
		creator.model = model.transform;
		creator.airplane = Child(model.transform, "airplane", Vector3.zero);
		creator.airplane.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material(Shader.Find("Aircraft"));
		creator.addToMeshAvioes(creator.airplane);
		creator.opacity = Child(model.transform, "opacity", Vector3.zero);
		creator.opacity.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material(Shader.Find("AircraftOpacity"));
		creator.particleShuriken = Child(model.transform, "particleShuriken", Vector3.zero);
		creator.particleShuriken.AddComponent<ParticleSystem>();
		// The tip and the end sit at +size/2 and -size/2 on z, so they are exactly size apart; for
		// size 38 that is z 19 and z -19.
		creator.objTipOfAircraft = Child(r, "tip", new Vector3(0, 0, size / 2));
		creator.objEndOfAircraft = Child(r, "end", new Vector3(0, 0, -size / 2));
		creator.aircraftBack = creator.objEndOfAircraft.transform;
		creator.pivotCenterOfGravity = Child(r, "pivotCenterOfGravity", Vector3.zero).transform;
		creator.shadow = Child(r, "shadow", Vector3.zero);
		Child(creator.shadow.transform, "shadowQuad", Vector3.zero).AddComponent<MeshRenderer>();
		creator.pilot = Child(r, "pilot", new Vector3(0, 1, size * 0.4f)).transform;
		creator.pilot.gameObject.AddComponent<TGHidePilot>();
		creator.nightLight = Child(r, "nightLight", new Vector3(0, -1, size * 0.3f));
		creator.nightLight.AddComponent<Light>();
		creator.nightLight.AddComponent<NightLight>().light = creator.nightLight.GetComponent<Light>();

		// The cockpit: levers, stick or yoke, windows, the cockpit light.
		GameObject cabine = Child(r, "cabine", new Vector3(0, 1, size * 0.4f));
		Material cockpitMaterial = new Material(Shader.Find("Cockpit"));
		// The material name carries the family, for example "cabine_a320". The scene builder
		// replaces this material later with one named the same way.
		cockpitMaterial.name = "cabine_" + info.family;
		cabine.AddComponent<MeshRenderer>().sharedMaterial = cockpitMaterial;
		creator.cabine = cabine;
		creator.cabineOpacity = Child(cabine.transform, "cabineOpacity", Vector3.zero);
		// The opacity part shares the same material instance as the cabin, not a copy.
		creator.cabineOpacity.AddComponent<MeshRenderer>().sharedMaterial = cockpitMaterial;
		creator.cameraPilotHead = Child(cabine.transform, "pilotHead", new Vector3(0, 0.7f, 0)).transform;
		LEVERThrottle throttleLever = Child(cabine.transform, "leverThrottle", new Vector3(0.3f, 0, 0.5f)).AddComponent<LEVERThrottle>();
		throttleLever.reverseTransform = Child(throttleLever.transform, "leverReverse", Vector3.zero).transform;
		Child(cabine.transform, "leverFlap", new Vector3(0.4f, 0, 0.4f)).AddComponent<LEVERFlap>();
		Child(cabine.transform, "leverGear", new Vector3(-0.3f, 0.3f, 0.7f)).AddComponent<LEVERGear>();
		Child(cabine.transform, "leverSpeedBreak", new Vector3(0.2f, 0, 0.4f)).AddComponent<LEVERSpeedBreak>();
		JoystickCockpit stick = Child(cabine.transform, "stick", new Vector3(0, 0, 0.5f)).AddComponent<JoystickCockpit>();
		// Big aircraft get a yoke (VOLANTE); all the others get a stick.
		stick.joystickType = big ? JoystickCockpit.JoystickType.VOLANTE : JoystickCockpit.JoystickType.STICK;
		stick.joystickBase = Child(stick.transform, "base", Vector3.zero).transform;
		stick.joystickTurn = Child(stick.transform, "turn", new Vector3(0, 0.3f, -0.2f)).transform;
		creator.pivotWindowLeft = Child(cabine.transform, "windowLeft", new Vector3(-0.6f, 0.5f, 0)).transform;
		// Only the left window sets goLeft; the right one keeps the component's default.
		creator.pivotWindowLeft.gameObject.AddComponent<TGWindowFlick>().goLeft = true;
		creator.pivotWindowRight = Child(cabine.transform, "windowRight", new Vector3(0.6f, 0.5f, 0)).transform;
		creator.pivotWindowRight.gameObject.AddComponent<TGWindowFlick>();
		creator.addToWindow(creator.pivotWindowLeft.gameObject);
		creator.addToWindow(creator.pivotWindowRight.gameObject);
		GameObject cockpitLight = Child(cabine.transform, "cockpitLight", new Vector3(0, 0.8f, 0));
		// The Light is added and handed to TGCockpitLight in the same statement.
		cockpitLight.AddComponent<TGCockpitLight>().cockpitLight = cockpitLight.AddComponent<Light>();

		// The camera rig: one mount per TGAircraftFacade.Cameras value, the game camera and the
		// cabin camera.
		GameObject target = Child(r, "target_camera", new Vector3(0, 1, 0));
		GameObject rig = Child(r, "Cameras", Vector3.zero);
		engines.cameras = rig;
		Vector3 cockpitSeat = new Vector3(0, 1.7f, size * 0.4f);
		// The array order is the index order of TGAircraftFacade.Cameras: 0 clear, 1 cockpit, 2
		// orbit, 3 rudder, 4 gear, 5 cinematics, 6 turbine, 7 wing, 8 tower. The scene builder
		// indexes order by (int)Cameras.orbit, so reordering entries breaks those lookups.
		cameraManager.order = new[]
		{
			Child(rig.transform, "cam_clear", cockpitSeat),
			Child(rig.transform, "cam_cockpit", cockpitSeat),
			Child(rig.transform, "cam_orbit", Vector3.zero),
			Child(rig.transform, "cam_rudder", new Vector3(0, size * 0.2f, -size * 0.7f)),
			Child(rig.transform, "cam_gear", new Vector3(1.5f, -1.5f, size * 0.2f)),
			Child(rig.transform, "cam_cinematics", new Vector3(size, size * 0.2f, size)),
			Child(rig.transform, "cam_turbine", new Vector3(size * 0.2f, 1, -size * 0.1f)),
			Child(rig.transform, "cam_wing", new Vector3(-2, 1.5f, 0)),
			Child(rig.transform, "cam_tower", new Vector3(size * 2, size, -size * 2)),
		};
		// Index 3 (rudder) is pitched down 15°. Index 7 (wing) is pitched 10° and yawed -100°, so
		// it faces sideways toward the left wing it sits beside at x -2.
		cameraManager.order[3].transform.localRotation = Quaternion.Euler(15, 0, 0);
		cameraManager.order[7].transform.localRotation = Quaternion.Euler(10, -100, 0);
		cameraManager.order[1].AddComponent<MouseLook>();
		TGMouseOrbit orbit = cameraManager.order[2].AddComponent<TGMouseOrbit>();
		orbit.target = target.transform;
		// The orbit distance grows with the aircraft: size 38 gives 45.6, and size 10 gives 12.
		orbit.distance = size * 1.2f;
		cameraManager.order[2].AddComponent<PinchZoom2>();
		RotateCamAround around = cameraManager.order[5].AddComponent<RotateCamAround>();
		around.lookObject = target;
		around.speed = 10;
		cameraManager.order[5].AddComponent<TGSmoothLookAt>().target = target.transform;
		cameraManager.order[8].AddComponent<TGSmoothLookAt>().target = target.transform;

		GameObject cabinCamera = Child(rig.transform, "CabinCamera", cockpitSeat);
		Camera cabin = cabinCamera.AddComponent<Camera>();
		// The cabin camera starts disabled, so only the game camera renders at first; TGGameCamera
		// is given both cameras.
		cabin.enabled = false;
		GameObject gameCameraObject = Child(rig.transform, "GameCamera", Vector3.zero);
		// The MainCamera tag is what Camera.main looks up.
		gameCameraObject.tag = "MainCamera";
		Camera gameCamera = gameCameraObject.AddComponent<Camera>();
		gameCameraObject.AddComponent<AudioListener>();
		TGGameCamera tgGameCamera = gameCameraObject.AddComponent<TGGameCamera>();
		tgGameCamera.cameraCabine = cabin;
		tgGameCamera.cameraAviao = gameCamera;
		cameraManager.gameCamera = gameCamera;

		// Engines: jets or propellers (the blade, its blur disc and the cockpit's), a rotor for
		// helicopters; each jet has its exhaust.
		TGTurbineManager[] turbines = new TGTurbineManager[engineCount];
		Transform turbineRoot = Child(r, "Turbines", Vector3.zero).transform;
		for (int i = 0; i < engineCount; i++)
		{
			// Engine placement: a helicopter's rotor sits at (0, 2.5, 0), and a propeller sits in
			// the nose at z size/2 (z 5 for size 10). A single jet sits at the tail, for example z
			// -9.5 for a Fighter. Twin jets sit at x -5 and x 5, both at y -1 and z 2.
			Vector3 at = helicopter ? new Vector3(0, 2.5f, 0) : (propeller ? new Vector3(0, 0, size / 2) : new Vector3(engineCount == 1 ? 0 : (i == 0 ? -5 : 5), -1, engineCount == 1 ? -size / 2 : 2));
			GameObject turbine = Child(turbineRoot, "turbine_" + i, at);
			TGTurbineManager manager = turbine.AddComponent<TGTurbineManager>();
			manager.idTurbine = i;
			// Rotors spin about the up axis; propellers and jets spin about the forward axis.
			manager.axis = helicopter ? new Vector3(0, 1, 0) : new Vector3(0, 0, 1);
			// Propeller and helicopter types are never big, so engineCount is 1 here. This branch
			// therefore runs once, and the single creator.heliceCockpit it sets is never
			// overwritten.
			if (propeller || helicopter)
			{
				manager.helice = Child(turbine.transform, "helice", Vector3.zero).transform;
				MeshRenderer blade = manager.helice.gameObject.AddComponent<MeshRenderer>();
				blade.sharedMaterial = new Material(Shader.Find("Helice"));
				manager.plane = Child(turbine.transform, "heliceBlur", Vector3.zero).transform;
				MeshRenderer blur = manager.plane.gameObject.AddComponent<MeshRenderer>();
				blur.sharedMaterial = new Material(Shader.Find("HeliceBlur"));
				manager.planeCockpit = Child(cabine.transform, "heliceCockpit", new Vector3(0, 0, 2)).transform;
				manager.planeCockpit.gameObject.AddComponent<TGHeliceCockpit>();
				creator.heliceCockpit = manager.planeCockpit.gameObject;
				HeliceChangeFade fade = turbine.AddComponent<HeliceChangeFade>();
				fade.renderHelice = blade;
				fade.renderSpin = new[] { blur };
			}
			else
			{
				// Each jet's exhaust particles sit 2 units behind its turbine.
				JetEngineManager jet = Child(turbine.transform, "exhaust", new Vector3(0, 0, -2)).AddComponent<JetEngineManager>();
				jet.emiter = jet.gameObject.AddComponent<ParticleSystem>();
			}
			creator.addToTurbines(turbine);
			turbines[i] = manager;
		}
		engines.engines = turbines;
		TGParticleTurbine particleTurbine = Child(r, "particleTurbine", Vector3.zero).AddComponent<TGParticleTurbine>();
		particleTurbine.emiter = particleTurbine.gameObject.AddComponent<ParticleSystem>();

		// The centre of mass that slides back with speed.
		GameObject centerOfMass = Child(r, "centerOfMass", Vector3.zero);
		TGCenterOfMass com = centerOfMass.AddComponent<TGCenterOfMass>();
		// The centre of mass shifts from 0.3 forward at low speed to 0.3 back at high speed; the
		// dummy starts at the slow-speed point.
		com.slowSpeedCenter = new Vector3(0, 0, 0.3f);
		com.fastSpeedCenter = new Vector3(0, 0, -0.3f);
		com.centerDummie = Child(r, "centerDummie", com.slowSpeedCenter).transform;

		// The gear: nose (or tail) strut and two main struts, each with its wheel (its ground
		// check and suspension), the fixed point the strut moves from, the spinning mesh.
		GameObject gearObject = Child(r, "Gear", Vector3.zero);
		TGMainWheels mainWheels = gearObject.AddComponent<TGMainWheels>();
		// The mask has every bit set except the wheel layer's. With wheel layer 31, for example,
		// it covers layers 0 to 30.
		mainWheels.layerMask = ~(1 << wheelLayer);
		float mainX = big ? 3 : 1.5f;
		// Propeller types are tail-draggers. For size 10, the main wheels sit forward at z 3 and
		// the "front" strut becomes a tail wheel at z -4. Other types put the mains at z -1 and
		// the nose wheel ahead, at z 11.4 for size 38.
		float mainZ = propeller ? size * 0.3f : -1;
		float noseZ = propeller ? -size * 0.4f : size * 0.3f;
		mainWheels.gearSusp = new[]
		{
			Strut(gearObject.transform, "front", new Vector3(0, 0, noseZ), true, wheelLayer, creator),
			Strut(gearObject.transform, "left", new Vector3(-mainX, 0, mainZ), false, wheelLayer, creator),
			Strut(gearObject.transform, "right", new Vector3(mainX, 0, mainZ), false, wheelLayer, creator),
		};
		// Strut always builds exactly one wheel, so wheels[0] is that strut's only wheel.
		TGNovaWheel nose = mainWheels.gearSusp[0].wheels[0];
		TGNovaWheel left = mainWheels.gearSusp[1].wheels[0];
		TGNovaWheel right = mainWheels.gearSusp[2].wheels[0];
		// The first strut is flagged as a back wheel exactly when the geometry above placed it
		// behind the mains.
		nose.isBackWheel = propeller;
		mainWheels.centerWheel = nose;
		mainWheels.leftWheel = left;
		mainWheels.rightWheel = right;
		mainWheels.wheels = new[] { nose, left, right };
		info.posWheelFront = nose.transform;
		info.posWheelLeft = left.transform;
		info.posWheelRight = right.transform;

		// Lights, by group: the landing lights (the front one follows the gear), navigation,
		// strobe and beacon, a blinking flare; helicopters carry their beacons too.
		Transform lights = Child(r, "Lights", Vector3.zero).transform;
		// The first landing light sits over the front strut's z, and its TGLight is handed to the
		// gear manager.
		gear.farolFront = AddLight(lights, "light_front", new Vector3(0, -1, noseZ), TGAircraftFacade.Lights.Landing, TGLight.LIGHT_NORMAL, gameCameraObject.transform, true, creator);
		AddLight(lights, "light_landing", new Vector3(0, -1, size * 0.2f), TGAircraftFacade.Lights.Landing, TGLight.LIGHT_NORMAL, gameCameraObject.transform, true, creator);
		// The navigation lights sit at ±0.45 size, which is half of aircraftSizeWings (size *
		// 0.9), so they mark the wing tips.
		AddLight(lights, "light_nav_left", new Vector3(-size * 0.45f, 0, 0), TGAircraftFacade.Lights.Navigation, TGLight.LIGHT_NORMAL, gameCameraObject.transform, false, creator);
		AddLight(lights, "light_nav_right", new Vector3(size * 0.45f, 0, 0), TGAircraftFacade.Lights.Navigation, TGLight.LIGHT_NORMAL, gameCameraObject.transform, false, creator);
		AddLight(lights, "light_strobe", new Vector3(0, 0, -size / 2), TGAircraftFacade.Lights.Strobe, TGLight.LIGHT_BLINK, gameCameraObject.transform, false, creator);
		AddLight(lights, "light_beacon", new Vector3(0, 1.5f, 0), TGAircraftFacade.Lights.Transponder, TGLight.LIGHT_TRANSPONDER, gameCameraObject.transform, false, creator);
		LightManager flare = Child(lights, "flare_tail", new Vector3(0, size * 0.2f, -size / 2)).AddComponent<LightManager>();
		flare.blinkTime = 1.2f;
		flare.aircraftSize = size;
		Child(flare.transform, "quad", Vector3.zero).AddComponent<MeshRenderer>();
		if (helicopter)
		{
			string[] beacons = { "BEACON_TOP", "BEACON_BOTTOM", "BEACON_RUDDER", "BEACON_BACK", "BEACON_LANDING_LEFT", "BEACON_LANDING_RIGHT" };
			for (int i = 0; i < beacons.Length; i++)
			{
				// The six beacons are spread by index: i = 0 lands at (0, -2, 0) and i = 5 at (0,
				// 3, -5).
				Child(lights, beacons[i], new Vector3(0, i - 2, -i)).AddComponent<LightBlinkingHelicopter>().blinkingType = LightBlinkingHelicopter.LightBlinkingType.Blinking;
			}
		}

		// Crash effects: the meshes explosions are placed on and the effect prefabs.
		GameObject destroyObject = Child(r, "DestroyAircraft", Vector3.zero);
		TGDestroyAircraft destroy = destroyObject.AddComponent<TGDestroyAircraft>();
		GameObject hull = Child(destroyObject.transform, "hull", Vector3.zero);
		Mesh hullMesh = new Mesh();
		// Only vertices are set: the four points at ±size/2 on z and on x. No triangles are
		// assigned.
		hullMesh.vertices = new[] { new Vector3(0, 0, size / 2), new Vector3(0, 0, -size / 2), new Vector3(-size / 2, 0, 0), new Vector3(size / 2, 0, 0) };
		hull.AddComponent<MeshFilter>().sharedMesh = hullMesh;
		// The hull must stay at index 0. AddRcBreakUp copies colliders[0] into its new array, and
		// the scene builder takes colliders[0] as the hull to give it a box collider.
		destroy.colliders = new[] { hull.transform };
		destroy.explosionPrefab = ExplosionPrefab();
		destroy.flamePrefab = FlamePrefab();
		destroy.sparclePrefab = SparklePrefab();

		// The scripts of each type: handling, extras (on the root, by the Animation they play)
		// and surface mixers.
		switch (type)
		{
			case AircraftPadrao.Fighter:
				root.AddComponent<TGWarFighterChangeFlight>();
				root.AddComponent<TGElevatorWithAileron>();
				root.AddComponent<TGRudderWithAileronAndElevator>();
				root.AddComponent<TGF15Break>();
				break;
			case AircraftPadrao.WW2:
				root.AddComponent<TGWW2ChangeFlight>();
				Child(root.transform, "_aerodynamics", Vector3.zero);
				root.AddComponent<TGCorsairWing>();
				break;
			case AircraftPadrao.ClassicAirplane:
				root.AddComponent<TGWW1ChangeFlight>();
				break;
			case AircraftPadrao.Helicopter:
				root.AddComponent<TGSomeHelicoptersRudder>();
				break;
			case AircraftPadrao.RemoteControl:
				// The remote-control type adds no flight script of its own here, only the break-up
				// parts.
				AddRcBreakUp(r, model.transform, destroy, size);
				break;
			default:
				root.AddComponent<TGWingAnimated>();
				break;
		}

		// Each Build call makes its own shadow prefab.
		aircraft.shadowPrefab = BuildShadowPrefab();
		aircraft.aircraftCreator = creator;
		aircraft.aircraftInfo = info;
		aircraft.gearManager = gear;
		aircraft.flapManager = flaps;
		aircraft.reverseManager = reverse;
		aircraft.engineManager = engines;
		aircraft.wheelsManager = wheelsManager;
		aircraft.mainWheels = mainWheels;
		aircraft.destroyAircraft = destroy;
		aircraft.airplaneController = controller;
		aircraft.cameraManager = cameraManager;
		aircraft.centerOfMass = centerOfMass;

		// The links are all set at this point, so the scripts wake already wired. The scene
		// builder deactivates the root again right after this returns, until its own scene is
		// complete.
		root.SetActive(true);
		return root;
	}

	/// <summary>
	/// The shadow that TGAircraftCreator.install places under the aircraft: the camera that draws it
	/// from above with its ShadowManager.
	/// </summary>
	public static GameObject BuildShadowPrefab()
	{
		// The shadow camera's mask holds only the wheel layer, while its collision layers hold
		// every other layer. The camera is orthographic and starts disabled.
		int wheelLayer = ProjectLayer("Wheel");
		GameObject prefab = Host.NewPrefab("AircraftShadow");
		GameObject shadowCamera = Child(prefab.transform, "ShadowCamera", Vector3.zero);
		Camera camera = shadowCamera.AddComponent<Camera>();
		camera.orthographic = true;
		camera.enabled = false;
		shadowCamera.AddComponent<MeshRenderer>();
		ShadowManager shadow = shadowCamera.AddComponent<ShadowManager>();
		shadow.mascara = 1 << wheelLayer;
		shadow.collisionLayers = ~(1 << wheelLayer);
		return prefab;
	}

	/// <summary>
	/// A strut (TGGearSusp) that the suspension moves, holding the wheel mesh (main wheels tilt
	/// it), the fixed point it moves from, and the physics wheel fixed on the body a strut below it,
	/// with its suspension ray and ground check.
	/// </summary>
	static TGGearSusp Strut(Transform gear, string name, Vector3 at, bool front, int wheelLayer, TGAircraftCreator creator)
	{
		// The strut and its fixed dummy sit 1 below the given point, and the physics wheel sits 1
		// below that. With at.y = 0, the wheel centre is at y -2 and its 0.5 radius puts the
		// bottom at -2.5, which equals WHEEL_DROP.
		Vector3 top = at + new Vector3(0, -1f, 0);
		GameObject dummie = Child(gear, "dummie_" + name, top);
		GameObject strut = Child(gear, "strut_" + name, top);
		TGGearSusp susp = strut.AddComponent<TGGearSusp>();
		susp.isFrontWheel = front;
		susp.dummieMovement = dummie.transform;

		GameObject wheelObject = Child(gear, "wheel_" + name, top + new Vector3(0, -1, 0));
		// The physics wheel goes on the wheel layer, which the suspension, gear and shadow masks
		// leave out.
		wheelObject.layer = wheelLayer;
		wheelObject.AddComponent<SphereCollider>();
		TGNovaWheel wheel = wheelObject.AddComponent<TGNovaWheel>();
		wheel.radius = 0.5f;
		susp.wheels = new[] { wheel };

		TGSuspensionManager suspension = Child(wheelObject.transform, "suspension", Vector3.zero).AddComponent<TGSuspensionManager>();
		suspension.novaWheel = wheel;
		suspension.layerMask = ~(1 << wheelLayer);
		GameObject groundCheck = Child(wheelObject.transform, "groundCheck", Vector3.zero);
		groundCheck.AddComponent<SphereCollider>();
		groundCheck.AddComponent<TGGroundCheck>().wheel = wheel;

		// The bogie is 1 below the strut, so the wheel mesh lands at y -2, level with the physics
		// wheel.
		GameObject bogie = Child(strut.transform, "bogie", new Vector3(0, -1, 0));
		// Only the main struts get TGRotateWheelInc; the front (or tail) strut does not.
		if (!front)
		{
			bogie.AddComponent<TGRotateWheelInc>().gearSusp = susp;
		}
		GameObject mesh = Child(bogie.transform, "wheelMesh", Vector3.zero);
		mesh.AddComponent<MeshRenderer>();
		mesh.AddComponent<RotatingWheels>().axis = new Vector3(1, 0, 0);
		creator.addToRotatingWheels(mesh);
		return susp;
	}

	/// <summary>
	/// A light of a group: its glow, the pivot that turns the glow to the camera, the ground
	/// projection for landing lights; it joins the creator's light list.
	/// </summary>
	static TGLight AddLight(Transform parent, string name, Vector3 at, TGAircraftFacade.Lights group, int blink, Transform camera, bool projection, TGAircraftCreator creator)
	{
		GameObject lightObject = Child(parent, name, at);
		TGLight light = lightObject.AddComponent<TGLight>();
		light.lightGroup = group;
		light.isBlink = blink;
		light.scale = Vector3.one;
		light.cameraTransform = camera;
		light.pivotTransform = Child(lightObject.transform, "pivot", Vector3.zero).transform;
		light.glowTransform = Child(lightObject.transform, "glow", Vector3.zero).transform;
		light.glowTransform.gameObject.AddComponent<MeshRenderer>();
		// Only lights that ask for one (the two landing lights in Build) get a ground projection
		// renderer.
		if (projection)
		{
			light.projectionTransform = Child(lightObject.transform, "projection", Vector3.zero).transform;
			light.projectionTransform.gameObject.AddComponent<MeshRenderer>();
		}
		creator.addToLights(lightObject);
		return light;
	}

	/// <summary>
	/// The RC aircraft's break-up: its wings as loose pieces, inactive until it breaks, each beside the
	/// crash part of the same name; the dust and smoke of the wreck.
	/// </summary>
	static void AddRcBreakUp(Transform r, Transform model, TGDestroyAircraft destroy, float size)
	{
		TGDestroyRcManager rc = Child(r, "DestroyRc", Vector3.zero).AddComponent<TGDestroyRcManager>();
		rc.prefabParticleDust = Host.NewPrefab("Dust");
		rc.prefabParticleDust.AddComponent<ParticleSystem>();
		rc.prefabParticleSmoke = Host.NewPrefab("Smoke");
		rc.prefabParticleSmoke.AddComponent<ParticleSystem>();
		string[] wings = { "wingLeft", "wingRight" };
		rc.pieces = new Transform[wings.Length];
		// The new array keeps the hull at index 0, followed by one crash part per wing.
		Transform[] parts = new Transform[wings.Length + 1];
		// This reads the array Build filled earlier, so this method must run after
		// destroy.colliders is set.
		parts[0] = destroy.colliders[0];
		for (int i = 0; i < wings.Length; i++)
		{
			float side = i == 0 ? -1 : 1;
			// The remote-control type is big, so size is 38. The loose wings sit at x ±9.5 under
			// the model, while their same-named crash parts sit at x ±19 under the destroy object.
			GameObject piece = Child(model, wings[i], new Vector3(side * size / 4, 0, 0));
			piece.AddComponent<MeshRenderer>();
			TGSolid solid = piece.AddComponent<TGSolid>();
			solid.mass = 2;
			solid.surface = TGSolid.Surface.Wing;
			// Each loose piece stays inactive until it is handed over for the break-up.
			piece.SetActive(false);
			rc.pieces[i] = piece.transform;
			parts[i + 1] = Child(destroy.transform, wings[i], new Vector3(side * size / 2, 0, 0)).transform;
		}
		destroy.colliders = parts;
	}

	static GameObject RoadSmokePrefab()
	{
		GameObject prefab = Host.NewPrefab("RoadSmoke");
		RoadSmokeManager smoke = prefab.AddComponent<RoadSmokeManager>();
		smoke.MyParticle = prefab.AddComponent<ParticleSystem>();
		// MainModule is a struct, but its setters write through to the particle system, so setting
		// playOnAwake on the copy is enough.
		ParticleSystem.MainModule main = smoke.MyParticle.main;
		main.playOnAwake = false;
		smoke.audioSource = prefab.AddComponent<AudioSource>();
		smoke.audioSource.playOnAwake = false;
		smoke.audioSource.clip = AudioClip.Create("roadSmoke", 44100, 1, 44100, false);
		return prefab;
	}

	static GameObject ExplosionPrefab()
	{
		GameObject prefab = Host.NewPrefab("Explosion");
		TGExplosion explosion = prefab.AddComponent<TGExplosion>();
		explosion.fireSmoke = Child(prefab.transform, "fireSmoke", Vector3.zero).AddComponent<ParticleSystem>();
		explosion.ring = Child(prefab.transform, "ring", Vector3.zero).AddComponent<ParticleSystem>();
		return prefab;
	}

	static GameObject FlamePrefab()
	{
		GameObject prefab = Host.NewPrefab("Flame");
		prefab.AddComponent<TGFlame>().flameParticle = prefab.AddComponent<ParticleSystem>();
		return prefab;
	}

	static GameObject SparklePrefab()
	{
		GameObject prefab = Host.NewPrefab("Sparkle");
		TGSparkle sparkle = prefab.AddComponent<TGSparkle>();
		sparkle.sparklePoint = Child(prefab.transform, "point", Vector3.zero).AddComponent<ParticleSystem>();
		sparkle.sparkleTail = Child(prefab.transform, "tail", Vector3.zero).AddComponent<ParticleSystem>();
		sparkle.colisionQuad = Child(prefab.transform, "colisionQuad", Vector3.zero).transform;
		sparkle.audioSource = prefab.AddComponent<AudioSource>();
		sparkle.audioSource.clip = AudioClip.Create("sparkle", 44100, 1, 44100, false);
		return prefab;
	}

	static GameObject Child(Transform parent, string name, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the local pose, so the position given is relative to the parent. The
		// scene builder's Child sets the world position instead.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Sound(Transform parent, string name, bool loop)
	{
		GameObject go = Child(parent, name, Vector3.zero);
		AudioSource source = go.AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.loop = loop;
		// Each sound gets its own silent one-second clip (44100 mono samples at 44100 Hz), named
		// after its object.
		source.clip = AudioClip.Create(name, 44100, 1, 44100, false);
		return go;
	}

	static void AddClip(Animation anim, string name, float length, int layer)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.SetLength(length);
		anim.AddClip(clip, name);
		// anim[name] is the AnimationState just added under that name.
		anim[name].layer = layer;
	}

	/// <summary>
	/// The index of one of the project's own layers, named on the last free user layer when the
	/// project's layer settings have not named it yet.
	/// </summary>
	static int ProjectLayer(string name)
	{
		// A layer that already exists keeps its index. Otherwise the scan runs from 31 down to 8
		// and takes the first unnamed user layer; setting layer ends the loop, so only one layer
		// is added. For example, if 31 is named and 30 is not, the result is 30. If every layer
		// from 8 to 31 is named, the -1 from NameToLayer is returned.
		int layer = LayerMask.NameToLayer(name);
		for (int i = 31; layer < 0 && i >= 8; i--)
		{
			if (LayerMask.LayerToName(i) == "")
			{
				Host.AddLayer(name, i);
				layer = i;
			}
		}
		return layer;
	}
}
