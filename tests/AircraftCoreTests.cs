/*
 * Drives the aircraft game end to end through the Host engine driver. Each test resets the whole
 * engine, then builds either the registered game scene or a small scene holding ground, sun, HUD
 * and one built aircraft. It steps frames and asserts on aircraft, HUD and static facade state.
 * StartGame and StartWith both begin with Host.Reset, so every test starts from an empty engine,
 * though static fields of game scripts can carry over and Job05 clears two by hand. Airborne,
 * Click and Pitch place the aircraft, tap HUD controls inside one frame and measure nose angle,
 * and the Job tests end by checking that no script threw since the last reset.
 */
using System;
using EngineStandIn;
using TGAircraftBuilder;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue 3, aircraft core: jobs 1 to 14 through the game scene (or a small scene holding another
/// aircraft type), then the rules the jobs rest on.
/// </summary>
public class AircraftCoreTests
{
	// ---------------------------------------------------------------- scenes

	/// <summary>The game scene, flying an aircraft of that type.</summary>
	static TGAircraft StartGame(AircraftPadrao type = AircraftPadrao.Airplane)
	{
		// Reset first: objects, scenes, time, input and the Exceptions list that NoExceptions
		// reads are all cleared, while data paths and resource folders are kept.
		Host.Reset();
		// Scenes are registered after the reset, because Reset makes SceneManager forget every
		// registered builder.
		Scenes.Setup();
		// AircraftType is a static read by the scene's builder, and StartScene runs that builder
		// at once, so setting it just before the load picks the aircraft.
		GameSceneBuilder.AircraftType = type;
		Host.StartScene("GameScene");
		// Put back to the default straight after the load, so a later load of GameScene, such as
		// the second flight in Job12_LightsByGroupAndBlinking, builds an Airplane again.
		GameSceneBuilder.AircraftType = AircraftPadrao.Airplane;
		// Half a second is ceil(0.5 / (1/30) - 0.0001) = 15 frames at the default FrameTime; Start
		// and the first fixed steps run before TGAircraft.aircraft is read.
		Host.Run(0.5f);
		return TGAircraft.aircraft;
	}

	/// <summary>A small scene: ground, sun, the HUD controls with the facade, an aircraft of that type
	/// (with that airframe's script, as its prefab holds it).</summary>
	static TGAircraft StartWith(AircraftPadrao type, Type airframeScript = null)
	{
		Host.Reset();
		Scenes.Setup();
		// The closure captures type and airframeScript and runs only when StartScene loads this
		// scene below.
		Host.RegisterScene("AircraftScene", 3, () =>
		{
			GameObject ground = new GameObject("Ground");
			// A box 4000 wide and 10000 long, height 1, centred at y = -0.5, so its top face,
			// where downward ground rays stop, lies at y = 0.
			ground.AddComponent<BoxCollider>().size = new Vector3(4000, 1, 10000);
			ground.transform.position = new Vector3(0, -0.5f, 0);
			new GameObject("Sun").AddComponent<Light>().type = LightType.Directional;
			GameObject hud = new GameObject("HUD");
			// The HUD stays inactive while its components are added and wired, so HUDControls and
			// TGAircraftFacade wake only when it is enabled below, with CenterViewBtn,
			// HudCompletedMission and myHudControl already set.
			hud.SetActive(false);
			HUDControls controls = hud.AddComponent<HUDControls>();
			controls.CenterViewBtn = new GameObject("CenterView");
			controls.HudCompletedMission = new GameObject("MissionStatus");
			hud.AddComponent<TGAircraftFacade>().myHudControl = controls;
			hud.SetActive(true);
			GameObject aircraftObject = AircraftBuilder.Build(type);
			// Raised by WHEEL_DROP above the ground top, the same offset
			// AutopilotEngagesOnlyAbove120 adds to its heights.
			aircraftObject.transform.position = new Vector3(0, AircraftBuilder.WHEEL_DROP, 0);
			// The airframe script is added inside the builder, while the scene loads, so it is on
			// the aircraft before the first frame; the Job06 rows pass TGb2, TGConcorde and others
			// here.
			if (airframeScript != null)
			{
				aircraftObject.AddComponent(airframeScript);
			}
		});
		Host.StartScene("AircraftScene");
		Host.Run(0.5f);
		return TGAircraft.aircraft;
	}

	/// <summary>Puts the aircraft level in the air at that height, flying north at that speed.</summary>
	static void Airborne(TGAircraft aircraft, float height, float metresPerSecond)
	{
		// The transform is moved directly, and both body velocities are then overwritten, so no
		// motion from the ground roll carries over.
		aircraft.transform.position = new Vector3(0, height, 0);
		aircraft.transform.rotation = Quaternion.identity;
		aircraft.myBody.velocity = new Vector3(0, 0, metresPerSecond);
		aircraft.myBody.angularVelocity = Vector3.zero;
		// The throttle stays at 0.6, and Run(0.2f) is 6 frames for the flight model to settle
		// before the caller measures anything.
		TGAircraftFacade.changeThrottle(0.6f);
		Host.Run(0.2f);
	}

	/// <summary>A tap on the HUD control of that name or path.</summary>
	static void Click(string name)
	{
		// GameObject.Find takes a plain name or a slash path such as EngineStart/Switch1.
		GameObject control = GameObject.Find(name);
		// Down, up and click are all sent before any frame is stepped, so a Click is a tap within
		// one frame. Each event reaches the first object, from the control up to its root, that
		// has an enabled handler on an active object.
		Host.PressUi(control);
		Host.ReleaseUi(control);
	}

	static float Pitch(TGAircraft aircraft)
	{
		Transform t = aircraft.transform;
		// Forward is projected onto the horizontal plane, and the signed angle from there to
		// forward is measured about the aircraft's right axis. A nose-up turn about right is
		// negative in the engine's left-handed frame, so the minus makes nose up positive: 10
		// degrees up returns 10.
		return -Vector3.SignedAngle(Vector3.ProjectOnPlane(t.forward, Vector3.up), t.forward, t.right);
	}

	static void NoExceptions()
	{
		// The first recorded exception becomes the failure message. The list holds only what was
		// thrown since the last Host.Reset, so in tests with two StartWith calls only the second
		// flight is checked.
		Assert.True(Host.Exceptions.Count == 0, Host.Exceptions.Count == 0 ? "" : Host.Exceptions[0].ToString());
	}

	// ---------------------------------------------------------------- jobs

	[Fact]
	public void Job01_FlightStartSetsUpTheAircraftAndTellsItsDependencies()
	{
		TGAircraft aircraft = StartGame();

		Assert.NotNull(aircraft);
		Assert.Same(aircraft.transform, TGAircraft.aircraftTransform);
		Assert.Same(aircraft.transform, TGAircraftFacade.aircraftTransform);
		Assert.Same(aircraft.GetComponent<Rigidbody>(), TGAircraftFacade.aircraftRigidBody);
		Assert.Same(aircraft.GetComponent<TGAutoPilot>(), aircraft.autoPilot);
		Assert.NotNull(aircraft.GetComponentInChildren<ShadowManager>());
		Assert.NotNull(aircraft.flapManager.flapSoundLoop);
		Assert.NotNull(aircraft.gearManager.gearSound);
		Assert.NotNull(aircraft.directionalLight);
		Assert.Equal(AircraftPadrao.Airplane, TGAircraftFacade.aircraftType);
		// Flap detents in degrees, indexed by flapToBe: index 2 is 15 and index 4, the last, is
		// 40. Job07 and the flaps rule test rely on this table.
		Assert.Equal(new[] { 0, 10, 15, 20, 40 }, TGAircraftFacade.getFlaps());
		// 800 is the top of the autopilot speed range, the value
		// AutopilotSteppersWrapAroundTheirRange expects the speed stepper to wrap to.
		Assert.Equal(800, TGAircraftFacade.autoPilotMinMaxSpeed[1]);
		// GearManager and the engine panel wait for aircraftOnScene.
		Assert.Equal(GearManager.GEAR_DOWN, aircraft.gearManager.GEAR_STATE);
		// Precision 1 means the correction must round to 0 at one decimal place.
		Assert.Equal(0, TGAircraft.altimeterCorrection, 1);
		NoExceptions();
	}

	[Fact]
	public void Job02_HudThrottleMovesTheAircraftSpinsTheEnginesAndReverses()
	{
		TGAircraft aircraft = StartGame();
		Slider slider = GameObject.FindObjectOfType<HUDThrottle>().slider;
		// Idle power, sound pitch and lever angle are captured before the throttle moves, so each
		// assert below compares against them.
		float idlePower = TGTurbineManager.percentPower;
		AudioSource stage1 = aircraft.aircraftCreator.soundStage1.GetComponent<AudioSource>();
		float idlePitch = stage1.pitch;
		Transform lever = aircraft.GetComponentInChildren<LEVERThrottle>().transform;
		float leverIdle = lever.localEulerAngles.x;

		slider.value = 1;
		// Six seconds is 180 frames at full throttle.
		Host.Run(6);

		Assert.Equal(1, TGAircraftFacade.getThrottle(), 3);
		Assert.InRange(aircraft.IAS, 40, 120);
		Assert.True(aircraft.transform.position.z > 20);
		Assert.True(TGTurbineManager.percentPower > idlePower + 0.05f);
		Assert.True(stage1.pitch > idlePitch);
		Assert.NotEqual(leverIdle, lever.localEulerAngles.x);
		ParticleSystem exhaust = aircraft.GetComponentInChildren<JetEngineManager>().emiter;
		Assert.Equal(1.3f, exhaust.main.startSize.constant, 3);
		Assert.True(exhaust.main.startSpeed.constant > 2);

		// -0.2 asks for reverse thrust. Forty seconds (1200 frames) give the aircraft time to stop
		// and roll back, and a reverse clip past 0.9 shows the reverser animation almost fully
		// played.
		slider.value = -0.2f;
		Host.Run(40);
		Assert.True(aircraft.speed < 0, "reverse thrust rolls the aircraft back");
		Assert.True(aircraft.GetComponent<Animation>()["reverse"].normalizedTime > 0.9f);
		NoExceptions();
	}

	[Fact]
	public void Job02_PropellerBlurAndBigJetExhaustFollowTheThrottle()
	{
		// Two aircraft in one test: the second StartWith resets the engine, so every WW2 check
		// must come before it.
		TGAircraft aircraft = StartWith(AircraftPadrao.WW2);
		HeliceChangeFade fade = aircraft.GetComponentInChildren<HeliceChangeFade>();
		TGAircraftFacade.changeThrottle(1);
		Host.Run(6);
		// Alpha below 0.95 on the blade and above 0.05 on the blur shows the two materials
		// crossing over as the propeller spins up.
		Assert.True(fade.renderHelice.material.color.a < 0.95f, "the blade fades");
		Assert.True(fade.renderSpin[0].material.color.a > 0.05f, "the blur shows");

		aircraft = StartWith(AircraftPadrao.Jato);
		ParticleSystem exhaust = aircraft.GetComponentInChildren<TGParticleTurbine>().emiter;
		TGAircraftFacade.changeThrottle(1);
		Host.Run(1);
		// The big-jet exhaust size follows the airframe: aircraftSize / 25.
		Assert.Equal(aircraft.aircraftInfo.aircraftSize / 25, exhaust.main.startSize.constant, 3);
		Assert.True(exhaust.particleCount > 0);
		NoExceptions();
	}

	[Fact]
	public void Job02_RcEngineSoundFollowsTheMasterVolume()
	{
		float master = AudioSettings.masterVolumeValue;
		// The master volume is saved and put back by hand, before the assert, so a failing assert
		// can't leave later tests muted.
		AudioSettings.masterVolumeValue = 0;
		TGAircraft aircraft = StartWith(AircraftPadrao.RemoteControl);
		TGAircraftFacade.changeThrottle(1);
		Host.Run(1);
		AudioSettings.masterVolumeValue = master;
		Assert.Equal(0, aircraft.aircraftCreator.soundStage1.GetComponent<AudioSource>().volume);
		NoExceptions();
	}

	[Fact]
	public void Job03_EngineSwitchCutsAnEngineAndHoldingStartRestartsIt()
	{
		TGAircraft aircraft = StartGame();
		TGEngineStarter starter = GameObject.FindObjectOfType<TGEngineStarter>();
		TGTurbineManager engine = aircraft.engineManager.engines[1];
		// Index 1 is used throughout: engines[1], rpms[1], imgRPM[1] and the Switch1/Start1
		// controls.
		Assert.Equal(70, starter.rpms[1]);

		Click("EngineStart/Switch1");
		Host.Run(0.5f);
		Assert.False(engine.isOn);
		Assert.True(engine.getTurningOff().isPlaying);
		TGAircraftFacade.changeThrottle(1);
		Host.Run(6);
		// With engine 1 cut, the facade is expected to hold the throttle at 0.5 though 1 was asked
		// for.
		Assert.Equal(0.5f, TGAircraftFacade.getThrottle(), 3);

		// A second tap sets the switch back. The start button is then pressed without a release,
		// and RunUntil waits up to 150 frames for the engine to come on.
		Click("EngineStart/Switch1");
		GameObject start = GameObject.Find("EngineStart/Start1");
		Host.PressUi(start);
		Assert.True(Host.RunUntil(() => engine.isOn, 5));
		Assert.True(engine.getStarter().isPlaying);
		Host.ReleaseUi(start);
		// After the release and 15 frames, the starter sound must have stopped and the RPM gauge
		// turned green.
		Host.Run(0.5f);
		Assert.False(engine.getStarter().isPlaying);
		Assert.Equal(Color.green, starter.imgRPM[1].color);
		NoExceptions();
	}

	[Fact]
	public void Job04_ControlsBankPitchAndYawTheAircraftAndMoveTheStick()
	{
		TGAircraft aircraft = StartGame();
		// 500 m up at 100 m/s north, so the manoeuvres below have room.
		Airborne(aircraft, 500, 100);
		Transform stickBase = aircraft.GetComponentInChildren<JoystickCockpit>().joystickBase;
		Vector3 stickRest = stickBase.localPosition;

		TGAircraftFacade.setAileronInput(0.5f);
		// Four seconds at half right aileron must bank the right wing down (right.y below -0.2)
		// and turn the heading 2 to 90 degrees right. DeltaAngle maps eulerAngles.y into -180..180
		// first.
		Host.Run(4);
		Assert.True(aircraft.transform.right.y < -0.2f, "banked right");
		Assert.InRange(Mathf.DeltaAngle(0, aircraft.transform.eulerAngles.y), 2, 90);

		TGAircraftFacade.setAileronInput(0);
		TGAircraftFacade.setElevatorInput(0.5f);
		Host.Run(1.5f);
		// Pitch must exceed 5 degrees after 45 frames of half elevator; the message shows the
		// measured pitch.
		Assert.True(Pitch(aircraft) > 5, "nose up " + Pitch(aircraft));
		Assert.NotEqual(stickRest, stickBase.localPosition);

		// The on-screen stick (lower left) steers until the accelerometer takes over from it.
		Host.MousePosition = new Vector3(Screen.width * 0.25f, Screen.height * 0.25f, 0);
		// A quarter of the 1280 x 720 default screen puts the mouse at (320, 180); after 3 frames
		// held there, the stick reads an aileron of 2/3.
		Host.SetMouseButton(0, true);
		Host.Run(0.1f);
		Assert.Equal(2f / 3, TGAircraftFacade.getAileronInput(), 3);
		// With the accelerometer on and sensitivity 2, the expected 0.4 and -0.2 equal the
		// acceleration's x 0.2 and y -0.1, each times 2. They replace the stick's 2/3 even though
		// the mouse is still down.
		TGAircraftFacade.setUsingAcelerometer(true);
		TGAircraftFacade.setSensivityJoystick(2);
		Host.Acceleration = new Vector3(0.2f, -0.1f, 0);
		Host.Run(0.1f);
		Assert.Equal(0.4f, TGAircraftFacade.getAileronInput(), 3);
		Assert.Equal(-0.2f, TGAircraftFacade.getElevatorInput(), 3);
		Host.SetMouseButton(0, false);
		NoExceptions();
	}

	[Fact]
	public void Job04_SurfaceMixersAddAileronAndElevatorToTheSurfaceClips()
	{
		TGAircraft aircraft = StartWith(AircraftPadrao.Fighter);
		Animation anim = aircraft.GetComponent<Animation>();
		TGAircraftFacade.setAileronInput(0.5f);
		TGAircraftFacade.setElevatorInput(0.5f);
		Host.Run(1);
		// With aileron and elevator both 0.5, each surface clip is checked at its own expected
		// normalized time.
		Assert.Equal(1, anim["elevatorRight"].normalizedTime, 2);
		Assert.Equal(0.75f, anim["elevatorLeft"].normalizedTime, 2);
		Assert.Equal(0.65f, anim["rudderLeft"].normalizedTime, 2);
		Assert.Equal(0.5f, anim["rudderRight"].normalizedTime, 2);
		// Rolling the other way, the roll's share leaves the first side.
		TGAircraftFacade.setAileronInput(-0.5f);
		Host.Run(1);
		Assert.Equal(0.75f, anim["elevatorRight"].normalizedTime, 3);

		// The Concorde script mirrors the mix: negative aileron drives elevatorLeft to 0.75 while
		// elevatorRight stays at 0.5, and positive aileron brings elevatorLeft back to 0.5.
		aircraft = StartWith(AircraftPadrao.Jato, typeof(TGConcorde));
		anim = aircraft.GetComponent<Animation>();
		TGAircraftFacade.setAileronInput(-0.5f);
		Host.Run(1);
		Assert.Equal(0.75f, anim["elevatorLeft"].normalizedTime, 2);
		Assert.Equal(0.5f, anim["elevatorRight"].normalizedTime, 2);
		TGAircraftFacade.setAileronInput(0.5f);
		Host.Run(1);
		Assert.Equal(0.5f, anim["elevatorLeft"].normalizedTime, 3);
		NoExceptions();
	}

	[Fact]
	public void Job05_KeyboardControlsListedByTheDebugHud()
	{
		TGAircraft aircraft = StartGame();
		Slider slider = GameObject.FindObjectOfType<HUDThrottle>().slider;
		HUDSimulationRate rate = GameObject.FindObjectOfType<HUDSimulationRate>();

		// PressKey holds a key for one frame only, and Run(0.1f) is 3 frames, so each key acts
		// once and is up again before the next press.
		Host.PressKey(KeyCode.Alpha9);
		Host.Run(0.1f);
		Assert.Equal(1, TGAircraftFacade.getThrottle(), 3);
		Assert.Equal(1, slider.value, 3);
		Host.PressKey(KeyCode.Alpha0);
		Host.Run(0.1f);
		Assert.Equal(0, TGAircraftFacade.getThrottle(), 3);
		// R jumps straight to the reverse limit, MAX_POWER_REVERSE.
		Host.PressKey(KeyCode.R);
		Host.Run(0.1f);
		Assert.Equal(TGAircraftFacade.MAX_POWER_REVERSE, TGAircraftFacade.getThrottle(), 3);
		// The bracket keys step flapToBe up and down one detent.
		Host.PressKey(KeyCode.RightBracket);
		Host.Run(0.1f);
		Assert.Equal(1, aircraft.flapManager.flapToBe);
		Host.PressKey(KeyCode.LeftBracket);
		Host.Run(0.1f);
		Assert.Equal(0, aircraft.flapManager.flapToBe);
		Host.PressKey(KeyCode.Slash);
		Host.Run(0.1f);
		Assert.True(aircraft.spoilersOn);
		// KeypadPlus doubles the simulation rate and Time.timeScale. Host.Run counts unscaled
		// seconds, so Run(0.1f) stays 3 frames at any time scale.
		Host.PressKey(KeyCode.KeypadPlus);
		Host.Run(0.1f);
		Assert.Equal(2, rate.time);
		Assert.Equal(2, Time.timeScale);
		// Minus brings the rate back to 1 before the six-second gear run.
		Host.PressKey(KeyCode.Minus);
		Host.Run(0.1f);
		Assert.Equal(1, rate.time);
		Host.PressKey(KeyCode.G);
		Host.Run(6);
		Assert.False(aircraft.gearDown);
		// K also starts the scene's crash test (TGCrashTest), so it comes last. The flags are
		// statics that another scene may have left set.
		TGWindowFlick.forceWindowNow = false;
		TGHidePilot.hidePilot(false);
		// Both keys are pressed before the same run, so K and H go down in the same frame.
		Host.PressKey(KeyCode.K);
		Host.PressKey(KeyCode.H);
		Host.Run(0.1f);
		Assert.True(TGWindowFlick.forceWindowNow);
		Assert.True(TGHidePilot.isHidden);
		Assert.Equal(Vector3.zero, aircraft.aircraftCreator.pilot.localScale);
		// Both flags are put back, so later tests don't start with the window forced or the pilot
		// hidden.
		TGWindowFlick.forceWindowNow = false;
		TGHidePilot.hidePilot(false);
		NoExceptions();
	}

	/// <summary>
	/// Each row gives the aircraft type and an airframe script or null, then the expected
	/// multipliers of engine power, pitch, roll and banked-turn effect over a fresh TGAircraft's
	/// defaults. For example, Fighter expects twice the power and four times the pitch effect.
	/// </summary>
	[Theory]
	[InlineData(AircraftPadrao.Fighter, null, 2f, 4f, 1.75f, 3f)]
	[InlineData(AircraftPadrao.WW2, null, 1.5f, 2.1f, 1.5f, 1f)]
	[InlineData(AircraftPadrao.ClassicAirplane, null, 1f, 1.75f, 1.25f, 1f)]
	[InlineData(AircraftPadrao.Airplane, typeof(TGAirRaceChangeFlight), 1f, 2.2f, 1.5f, 1f)]
	[InlineData(AircraftPadrao.Airplane, typeof(TGDroneGuardian), 1.5f, 1f, 1f, 1f)]
	[InlineData(AircraftPadrao.Jato, typeof(TGb2), 1f, 0.5f, 1.75f, 1f)]
	public void Job06_PerAircraftHandlingScalesTheFlightModelOnce(AircraftPadrao type, Type airframeScript, float power, float pitch, float roll, float bankedTurn)
	{
		// A bare TGAircraft gives the default field values, copied into locals before StartWith
		// resets the engine.
		GameObject reference = new GameObject("Reference");
		TGAircraft defaults = reference.AddComponent<TGAircraft>();
		float basePower = defaults.m_MaxEnginePower, basePitch = defaults.m_PitchEffect, baseRoll = defaults.m_RollEffect, baseTurn = defaults.m_BankedTurnEffect;

		TGAircraft aircraft = StartWith(type, airframeScript);
		// One more second (30 frames) after setup: products that still match exactly show the
		// multipliers were applied once, not compounded per frame.
		Host.Run(1);

		Assert.Equal(basePower * power, aircraft.m_MaxEnginePower, 4);
		Assert.Equal(basePitch * pitch, aircraft.m_PitchEffect, 4);
		Assert.Equal(baseRoll * roll, aircraft.m_RollEffect, 4);
		Assert.Equal(baseTurn * bankedTurn, aircraft.m_BankedTurnEffect, 4);
		NoExceptions();
	}

	[Fact]
	public void Job06_AirframeScriptPlacesItsCameraSlots()
	{
		TGAircraft aircraft = StartWith(AircraftPadrao.Helicopter, typeof(TGch47));
		// TGch47 is expected to have moved camera slot 6 to this local position.
		Assert.Equal(new Vector3(4.19f, 8.59f, -1.51f), aircraft.cameraManager.order[6].transform.localPosition);
		NoExceptions();
	}

	[Fact]
	public void Job06_ConcordeSizeSkiFlagAndCentreOfMassShift()
	{
		// The first flight checks TGHelicopterSki; the second, after a fresh reset, checks
		// TGConcorde.
		TGAircraft aircraft = StartWith(AircraftPadrao.Helicopter, typeof(TGHelicopterSki));
		Assert.True(aircraft.IsSkiHelicopter);
		// Skis raise no road smoke on touchdown.
		aircraft.transform.position += new Vector3(0, 5, 0);
		aircraft.myBody.velocity = new Vector3(0, 0, 20);
		Host.Run(0.5f);
		// The drop starts 5 m up at 20 m/s forward. RunUntil waits up to 150 frames for ground
		// contact, then 15 more frames give any smoke time to start.
		Assert.True(Host.RunUntil(() => aircraft.wheelsManager.isGrounded(), 5));
		Host.Run(0.5f);
		RoadSmokeManager[] smoke = aircraft.GetComponentsInChildren<RoadSmokeManager>();
		Assert.NotEmpty(smoke);
		// Every RoadSmokeManager must be neither emitting nor playing sound.
		Assert.All(smoke, s => Assert.False(s.MyParticle.isPlaying || s.audioSource.isPlaying));

		aircraft = StartWith(AircraftPadrao.Jato, typeof(TGConcorde));
		// 38 scaled by 1.4 is 53.2.
		Assert.Equal(38 * 1.4f, aircraft.aircraftInfo.aircraftSize, 3);
		TGCenterOfMass com = aircraft.GetComponentInChildren<TGCenterOfMass>();
		Airborne(aircraft, 300, 120);
		Host.Run(2);
		// After 60 more frames at 120 m/s, the centre-of-mass dummy must sit more than 0.1 behind
		// its slow-speed position along z.
		Assert.True(com.centerDummie.localPosition.z < com.slowSpeedCenter.z - 0.1f, "the centre of mass slides back with speed");
		NoExceptions();
	}

	[Fact]
	public void Job07_FlapsStepThroughTheClipWithSoundAndLever()
	{
		TGAircraft aircraft = StartGame();
		Host.Run(1);
		Transform lever = aircraft.GetComponentInChildren<LEVERFlap>().transform;
		float leverUp = lever.localEulerAngles.x;

		// Two taps step flapToBe from 0 to 2, which is 15 degrees in the detent table, and 9
		// frames later the flap motor sound must be playing.
		Click("FlapDown");
		Click("FlapDown");
		Host.Run(0.3f);
		Assert.True(aircraft.flapManager.flapSoundLoop.isPlaying);
		// 120 more frames let the flaps reach 15, which getFlapAngle0To1 gives as 15/40 = 0.375;
		// the lever must then be 20 degrees past up.
		Host.Run(4);

		Assert.Equal(15, aircraft.flapManager.getFlapAngle());
		Assert.Equal(15f / 40, aircraft.flapManager.getFlapAngle0To1(), 3);
		Assert.False(aircraft.flapManager.flapSoundLoop.isPlaying);
		Assert.Equal(leverUp + 20, lever.localEulerAngles.x, 1);

		// A facade input past the last flap is taken as the last flap.
		TGAircraftFacade.setFlap(7);
		// Index 7 is clamped to 4, the last of five detents, without a frame being stepped.
		Assert.Equal(4, aircraft.flapManager.flapToBe);
		Host.Run(6);
		Assert.False(aircraft.flapManager.flapSoundLoop.isPlaying);
		Assert.Equal(leverUp + 40, lever.localEulerAngles.x, 1);
		NoExceptions();
	}

	[Fact]
	public void Job08_GearRetractsWithTheLeverLightsAndWheelColliders()
	{
		TGAircraft aircraft = StartGame();
		Host.Run(1);
		TGMainWheels mainWheels = aircraft.mainWheels;
		// Every main wheel must be initialised and its wheel collider grounded before the gear is
		// touched.
		Assert.All(mainWheels.wheels, w => Assert.True(w.Initied && w.TrueWheelCollider.isGrounded));
		Transform lever = aircraft.GetComponentInChildren<LEVERGear>().transform;
		float leverDown = lever.localEulerAngles.x;
		// Lifted a little, the struts reach down to keep the wheels on the ground.
		Transform strut = mainWheels.gearSusp[1].transform;
		float strutRest = strut.position.y;
		// A kinematic body moves with its transform alone, so the 0.3 m lift holds for 3 frames.
		// Meanwhile the strut's world height must stay at its rest height to two decimals.
		aircraft.myBody.isKinematic = true;
		aircraft.transform.position += new Vector3(0, 0.3f, 0);
		Host.Run(0.1f);
		Assert.Equal(strutRest, strut.position.y, 2);
		aircraft.myBody.isKinematic = false;
		Transform wheelMesh = aircraft.GetComponentInChildren<RotatingWheels>().transform;
		Quaternion wheelRest = wheelMesh.localRotation;
		// Dynamic again, climbing at 8 m/s and moving 90 m/s forward: the wheel mesh must turn and
		// TGRotateWheelInc must reach -35 degrees about x.
		aircraft.myBody.velocity = new Vector3(0, 8, 90);
		Host.Run(0.5f);
		Assert.NotEqual(wheelRest, wheelMesh.localRotation);
		Assert.Equal(-35, Mathf.DeltaAngle(0, aircraft.GetComponentInChildren<TGRotateWheelInc>().transform.localEulerAngles.x), 1);
		Airborne(aircraft, 300, 90);

		// 6 frames in, the gear is blocked and its sound plays; 210 more frames let the retraction
		// finish.
		Click("Gear");
		Host.Run(0.2f);
		Assert.True(TGAircraftFacade.isGearBlocked());
		Assert.True(aircraft.gearManager.gearSound.isPlaying);
		Host.Run(7);

		Assert.False(TGAircraftFacade.isGearBlocked());
		Assert.False(aircraft.gearDown);
		Assert.Equal(GearManager.GEAR_UP, aircraft.gearManager.GEAR_STATE);
		Assert.Equal(Vector3.zero, aircraft.gearManager.farolFront.transform.localScale);
		// The lever sat at -90 degrees with the gear down and must end at 0.
		Assert.Equal(-90, Mathf.DeltaAngle(0, leverDown), 1);
		Assert.Equal(0, Mathf.DeltaAngle(0, lever.localEulerAngles.x), 1);

		// ForceGearDown acts without a frame being stepped; closeInstantly then hides the
		// main-wheels object.
		aircraft.gearManager.ForceGearDown();
		Assert.True(aircraft.gearDown);
		Assert.Equal(GearManager.GEAR_DOWN, aircraft.gearManager.GEAR_STATE);
		aircraft.gearManager.closeInstantly();
		Assert.False(mainWheels.gameObject.activeSelf);
		// Retracted at once, the gear stays up; the next press lowers it.
		Host.Run(0.5f);
		// After 15 frames the gear clip must rest at its end, normalizedTime 1.
		Assert.Equal(1, aircraft.GetComponent<Animation>()["gear"].normalizedTime, 2);
		Click("Gear");
		Host.Run(0.2f);
		Assert.Equal(GearManager.GEAR_UP_TO_DOWN, aircraft.gearManager.GEAR_STATE);
		NoExceptions();
	}

	[Fact]
	public void Job09_TouchdownSmokeAndBrakes()
	{
		TGAircraft aircraft = StartGame();
		Host.Run(1);
		Assert.True(aircraft.wheelsManager.isGrounded());
		// The roll sound is heard from the passenger's seat.
		TGAircraftFacade.changeCamera(TGAircraftFacade.Cameras.wing, true);
		AudioSource roll = aircraft.aircraftCreator.soundRoll.GetComponent<AudioSource>();
		// Lifted 5 m and moving at 60 m/s, the aircraft must be in the air after 15 frames, with
		// the roll sound silent.
		aircraft.transform.position += new Vector3(0, 5, 0);
		aircraft.myBody.velocity = new Vector3(0, 0, 60);
		Host.Run(0.5f);
		Assert.True(aircraft.wheelsManager.onSky());
		Assert.Equal(0, roll.volume);
		// Up to 150 frames for touchdown, then 9 frames for smoke and roll sound.
		Assert.True(Host.RunUntil(() => aircraft.wheelsManager.isGrounded(), 5));
		Host.Run(0.3f);
		Assert.NotNull(aircraft.GetComponentInChildren<RoadSmokeManager>());
		Assert.True(roll.volume > 0);
		// Rolling on the runway, the wheels spin at the ground rate.
		Transform wheel = aircraft.GetComponentInChildren<RotatingWheels>().transform;
		// A wheel direction is sampled before one step of 1/30 s; at rolling speed the wheel must
		// turn over 10 degrees in that frame.
		Vector3 turned = wheel.localRotation * Vector3.forward;
		Host.Step();
		Assert.True(Vector3.Angle(turned, wheel.localRotation * Vector3.forward) > 10, "the wheels roll");

		// The speed lost over one free-rolling second is the baseline; with brakes on, the loss
		// over the next second must exceed four times it.
		float free = aircraft.speed;
		Host.Run(1);
		float rolling = free - aircraft.speed;
		Click("Brakes");
		Assert.True(TGAircraftFacade.tiresBrake);
		free = aircraft.speed;
		Host.Run(1);
		Assert.True(free - aircraft.speed > 4 * rolling, "brakes stop the roll faster");
		NoExceptions();
	}

	[Fact]
	public void Job10_SpoilersSlowTheAircraftAndMoveTheLever()
	{
		TGAircraft aircraft = StartGame();
		Airborne(aircraft, 500, 120);
		// With the throttle cut after setup, the speed lost over 60 frames without spoilers is the
		// baseline, and the loss with spoilers must exceed twice it.
		TGAircraftFacade.changeThrottle(0);
		Transform lever = aircraft.GetComponentInChildren<LEVERSpeedBreak>().transform;
		float stowed = lever.localEulerAngles.x;
		float before = aircraft.speed;
		Host.Run(2);
		float clean = before - aircraft.speed;

		Click("Spoiler");
		Assert.True(aircraft.spoilersOn);
		before = aircraft.speed;
		Host.Run(2);
		Assert.True(before - aircraft.speed > 2 * clean, "spoilers add drag");
		// The lever must be 25 degrees past stowed and the spoiler clip fully played.
		Assert.Equal(stowed + 25, lever.localEulerAngles.x, 1);
		Assert.Equal(1, aircraft.GetComponent<Animation>()["spoiler"].normalizedTime, 3);

		TGAircraftFacade.setSpoiler(false);
		Assert.False(aircraft.spoilersOn);
		NoExceptions();
	}

	[Fact]
	public void Job11_HudAutopilotEngagesAboveTheThresholdAndHoldsTheClimb()
	{
		TGAircraft aircraft = StartGame();
		Host.Run(1);
		// The panel is opened, then on/off is tapped near the ground: the autopilot stays off and
		// the tip says it will engage later.
		Click("AutoPilotPanelButton");
		Click("AutoPilotOnOff");
		Host.Run(0.5f);
		Assert.False(aircraft.autoPilot.autoPilotOn);
		Assert.StartsWith("Auto Pilot will turn On after", GameObject.FindObjectOfType<HUDTip>().text.text);

		Airborne(aircraft, 400, 100);
		// From the south end of the map, so that the minute's flight north stays inside it.
		aircraft.transform.position += new Vector3(0, 0, -4000);
		// With the gear hidden at 400 m, and no further tap, the earlier request must engage
		// within 15 frames. It must take about the current altitude and a target speed of 340 to
		// 370.
		aircraft.gearManager.closeInstantly();
		Host.Run(0.5f);
		Assert.True(aircraft.autoPilot.autoPilotOn);
		Assert.InRange(aircraft.autoPilot.autoSpeed, 340, 370);
		Assert.InRange(aircraft.autoPilot.autoAltitude, 395, 405);
		// A tap on the altitude's "+" is one step; holding it repeats the step every sixth frame.
		HUDAutoPilotConfiguration config = GameObject.FindObjectOfType<HUDAutoPilotConfiguration>();
		float altitude = config.altitude.autoPilotValue;
		Click("AutoPilotPanel/Altitude/Plus");
		Assert.Equal(altitude + config.altitude.step, config.altitude.autoPilotValue);
		GameObject plus = GameObject.Find("AutoPilotPanel/Altitude/Plus");
		// The tap added one step; holding for 6 frames must add two more, 3 in all.
		Host.PressUi(plus);
		Host.Run(0.2f);
		Host.ReleaseUi(plus);
		Host.Run(0.5f);
		Assert.Equal(altitude + 3 * config.altitude.step, config.altitude.autoPilotValue);
		// 1800 frames of autopilot flight; altitude, speed and a heading within 3 degrees of north
		// are then checked.
		Host.Run(60);

		Assert.InRange(TGAircraftFacade.altimeterAltitude, 650, 760);
		Assert.InRange(aircraft.IAS, 300, 420);
		Assert.InRange(Mathf.DeltaAngle(0, aircraft.transform.eulerAngles.y), -3, 3);

		// A little faster than the target, the autopilot draws a low throttle further back.
		aircraft.autoPilot.updateAutoSpeed(aircraft.IAS - 2);
		TGAircraftFacade.changeThrottle(0.25f);
		Host.Run(0.5f);
		Assert.InRange(TGAircraftFacade.getThrottle(), 0, 0.15f);
		NoExceptions();
	}

	[Fact]
	public void Job12_LightsByGroupAndBlinking()
	{
		TGAircraft aircraft = StartGame();
		Host.Run(1);
		TGLight[] lights = aircraft.GetComponentsInChildren<TGLight>();
		TGLight landing = Array.Find(lights, l => l.name == "light_landing");
		TGLight navigation = Array.Find(lights, l => l.name == "light_nav_left");
		TGLight strobe = Array.Find(lights, l => l.name == "light_strobe");

		// Switching off the landing group must zero the body material's _Lights float and scale
		// the landing light to zero, while the navigation light keeps full scale.
		TGAircraftFacade.changeLight(TGAircraftFacade.Lights.Landing, false);
		Assert.Equal(0, aircraft.aircraftCreator.airplane.GetComponent<SkinnedMeshRenderer>().material.GetFloat("_Lights"));
		Assert.Equal(Vector3.zero, landing.transform.localScale);
		Assert.Equal(Vector3.one, navigation.transform.localScale);
		TGAircraftFacade.changeLight(TGAircraftFacade.Lights.Landing, true);
		Assert.Equal(Vector3.one, landing.transform.localScale);

		GameObject flare = aircraft.GetComponentInChildren<LightManager>().transform.GetChild(0).gameObject;
		bool shown = false, hidden = false, flareOn = false, flareOff = false;
		// 120 frames, 4 s: each blinking light must be seen at full scale and at zero, and the
		// flare both active and inactive.
		for (int i = 0; i < 120; i++)
		{
			Host.Step();
			shown |= strobe.transform.localScale == Vector3.one;
			hidden |= strobe.transform.localScale == Vector3.zero;
			flareOn |= flare.activeSelf;
			flareOff |= !flare.activeSelf;
		}
		Assert.True(shown && hidden, "the strobe blinks");
		Assert.True(flareOn && flareOff, "the flare blinks");
		Assert.Equal(10, aircraft.aircraftCreator.nightLight.GetComponent<Light>().range);
		Assert.Equal(ShadowManager.altitudeShadow.y, landing.projectionTransform.position.y, 3);

		// On the next flight the landing light drives the new aircraft's material.
		Host.StartScene("GameScene");
		// 45 frames for the new aircraft to set up. StartGame put AircraftType back to Airplane,
		// so this load builds the default aircraft.
		Host.Run(1.5f);
		TGAircraftFacade.changeLight(TGAircraftFacade.Lights.Landing, false);
		Assert.Equal(0, TGAircraft.aircraft.aircraftCreator.airplane.GetComponent<SkinnedMeshRenderer>().material.GetFloat("_Lights"));
		NoExceptions();
	}

	[Fact]
	public void Job12_HelicopterBeaconsBlink()
	{
		TGAircraft aircraft = StartWith(AircraftPadrao.Helicopter);
		Transform beacon = Array.Find(aircraft.GetComponentsInChildren<LightBlinkingHelicopter>(), b => b.name == "BEACON_TOP").transform;
		bool shown = false, hidden = false;
		// 60 frames, 2 s, for the top beacon to be seen both lit and dark.
		for (int i = 0; i < 60; i++)
		{
			Host.Step();
			shown |= beacon.localScale == Vector3.one;
			hidden |= beacon.localScale == Vector3.zero;
		}
		Assert.True(shown && hidden, "the beacon blinks");
		NoExceptions();
	}

	[Fact]
	public void Job13_HudCameraButtonsSwitchTheGameCamera()
	{
		TGAircraft aircraft = StartGame();
		Host.Run(1);
		Camera gameCamera = aircraft.cameraManager.gameCamera;
		TGGameCamera tgGameCamera = gameCamera.GetComponent<TGGameCamera>();
		// The game camera starts parented to the orbit mount.
		Assert.Same(aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.orbit].transform, gameCamera.transform.parent);

		Click("Camera_cockpit");
		Host.Run(0.1f);
		Assert.Same(aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.cockpit].transform, gameCamera.transform.parent);
		Assert.True(TGGameCamera.isCameraCockpit && TGAircraftFacade.isCockpitCamera);
		Assert.True(tgGameCamera.cameraCabine.enabled);
		// In the cockpit view the model must sit at world height 900.
		Assert.Equal(900, aircraft.aircraftCreator.model.position.y, 1);

		Click("Camera_wing");
		Host.Run(0.1f);
		Assert.False(TGGameCamera.isCameraCockpit || tgGameCamera.cameraCabine.enabled);
		Assert.True(TGGameCamera.isCameraPassanger);
		Assert.Same(aircraft.transform, aircraft.aircraftCreator.model.parent);
		// Choosing the wing view records it as previousCamera.
		Assert.Equal((int)TGAircraftFacade.Cameras.wing, aircraft.cameraManager.previousCamera);

		Click("Camera_orbit");
		Host.Run(1);
		Assert.Equal(10000, gameCamera.farClipPlane);
		float distance = aircraft.GetComponentInChildren<TGMouseOrbit>().distance;
		// After 30 frames the camera must be within 10 percent of the orbit distance from the
		// aircraft.
		Assert.InRange(Vector3.Distance(gameCamera.transform.position, aircraft.transform.position), distance * 0.9f, distance * 1.1f);

		// A drag outside the HUD turns the orbit; spreading two fingers brings it closer.
		HUDClickManager clickArea = GameObject.FindObjectOfType<HUDClickManager>();
		Vector3 seen = gameCamera.transform.position - aircraft.transform.position;
		// The press goes on the click area, not a HUD button. The mouse goes down at (640, 432) on
		// the 1280 x 720 screen, and one frame is stepped so that point is where the drag starts.
		Host.PressUi(clickArea.gameObject);
		Host.MousePosition = new Vector3(Screen.width * 0.5f, Screen.height * 0.6f, 0);
		Host.SetMouseButton(0, true);
		Host.Step();
		// Moved to (896, 432), 256 pixels right, and held 15 frames; after the release the view
		// direction must differ by over 10 degrees.
		Host.MousePosition = new Vector3(Screen.width * 0.7f, Screen.height * 0.6f, 0);
		Host.Run(0.5f);
		Host.SetMouseButton(0, false);
		Host.ReleaseUi(clickArea.gameObject);
		Host.Step();
		Assert.True(Vector3.Angle(seen, gameCamera.transform.position - aircraft.transform.position) > 10, "the drag turns the orbit");
		// The centre-view button shows after the drag and eases the orbit back behind the aircraft.
		Assert.True(TGAircraftFacade.hudControls.CenterViewBtn.activeSelf);
		// 120 frames must bring the view within 2 degrees of where it was before the drag, and
		// hide the button again.
		Click("CenterViewButton");
		Host.Run(4);
		Assert.True(Vector3.Angle(seen, gameCamera.transform.position - aircraft.transform.position) < 2, "the view re-centres");
		Assert.False(TGAircraftFacade.hudControls.CenterViewBtn.activeSelf);
		// Two touches 400 px apart each move 20 px outward for 6 frames, then SetTouches with no
		// arguments clears them.
		Host.SetTouches(new Touch { position = new Vector2(300, 300), deltaPosition = new Vector2(-20, 0), phase = TouchPhase.Moved },
			new Touch { position = new Vector2(700, 300), deltaPosition = new Vector2(20, 0), phase = TouchPhase.Moved });
		Host.Run(0.2f);
		Host.SetTouches();
		Host.Run(0.2f);
		Assert.True(aircraft.GetComponentInChildren<TGMouseOrbit>().distance < distance - 1, "the pinch zooms in");

		// The cinematic mount circles the aircraft looking at it; the pilot's head sways when idle in the air.
		Transform cinematics = aircraft.cameraManager.order[(int)TGAircraftFacade.Cameras.cinematics].transform;
		Vector3 start = cinematics.position - aircraft.transform.position;
		Click("Camera_cinematics");
		Host.Run(2);
		Assert.True(Vector3.Angle(start, cinematics.position - aircraft.transform.position) > 5, "circles");
		Assert.True(Vector3.Angle(cinematics.forward, aircraft.transform.position - cinematics.position) < 10, "looks at the aircraft");
		// Airborne and in the cockpit view, six idle seconds must change
		// MouseLook.eulerLocalRotation.
		Airborne(aircraft, 500, 100);
		Click("Camera_cockpit");
		Host.Run(1);
		Vector3 look = MouseLook.eulerLocalRotation;
		Host.Run(6);
		Assert.NotEqual(look, MouseLook.eulerLocalRotation);
		NoExceptions();
	}

	[Theory]
	[InlineData(AircraftPadrao.Airplane)]
	[InlineData(AircraftPadrao.Fighter)]
	public void Job14_ExtraClickedPlaysItsClipAndSwitchesOnAndOff(AircraftPadrao type)
	{
		// Runs for Airplane and Fighter; only the Fighter is expected to raise spoilers with its
		// extra.
		TGAircraft aircraft = StartGame(type);
		Host.Run(1.5f);
		TGExtra extra = aircraft.GetComponent<TGExtra>();
		AnimationState clip = aircraft.GetComponent<Animation>()["extra"];

		// The click locks TGExtra and enables the extra clip at once, with the gear sound playing;
		// 30 frames later the lock is off and the clip is at its end.
		Click("Extra");
		Assert.True(extra.isLocked && clip.enabled);
		Assert.True(aircraft.gearManager.gearSound.isPlaying);
		Assert.Equal(type == AircraftPadrao.Fighter, aircraft.spoilersOn);
		Host.Run(1);
		Assert.False(extra.isLocked);
		Assert.Equal(1, clip.normalizedTime, 3);

		// A second click plays the clip back to 0 and lowers any spoilers.
		Click("Extra");
		Host.Run(1);
		Assert.Equal(0, clip.normalizedTime, 3);
		Assert.False(aircraft.spoilersOn);
		NoExceptions();
	}

	// ---------------------------------------------------------------- rules

	[Fact]
	public void GearIgnoresTogglesWhileLockedAndTogglesBackAfter()
	{
		TGAircraft aircraft = StartGame();
		Airborne(aircraft, 300, 90);
		// The first toggle starts retraction. The second, 45 frames in, falls while the gear is
		// locked and must be ignored, so 135 frames later the gear is up.
		TGAircraftFacade.setGearDown();
		Host.Run(1.5f);
		TGAircraftFacade.setGearDown();
		Host.Run(4.5f);
		Assert.False(aircraft.gearDown);
		Assert.Equal(GearManager.GEAR_UP, aircraft.gearManager.GEAR_STATE);

		// Unlocked now, a toggle starts lowering within 6 frames and completes in 165 more.
		TGAircraftFacade.setGearDown();
		Host.Run(0.2f);
		Assert.Equal(GearManager.GEAR_UP_TO_DOWN, aircraft.gearManager.GEAR_STATE);
		Host.Run(5.5f);
		Assert.True(aircraft.gearDown);
		Assert.Equal(GearManager.GEAR_DOWN, aircraft.gearManager.GEAR_STATE);
	}

	[Fact]
	public void FlapsStepOneAtATimeAndClampAtTheEnds()
	{
		TGAircraft aircraft = StartGame();
		FlapManager flaps = aircraft.flapManager;
		// Seven nextFlap calls from 0 stop at index 4.
		for (int i = 0; i < 7; i++)
		{
			TGAircraftFacade.nextFlap();
		}
		Assert.Equal(4, flaps.flapToBe);
		string steps = "";
		float last = -1;
		// last starts at -1, so the first check records the current 0. Each new angle seen is
		// appended, so a detent skipped on the way would be missing from the string; the wait is
		// up to 300 frames for 40.
		Assert.True(Host.RunUntil(() =>
		{
			if (flaps.getFlapAngle() != last)
			{
				last = flaps.getFlapAngle();
				steps += last + " ";
			}
			return last == 40;
		}, 10));
		Assert.Equal("0 10 15 20 40 ", steps);
		// Seven previousFlap calls clamp at 0; setFlap(2) must then settle at 15 within 240
		// frames.
		for (int i = 0; i < 7; i++)
		{
			TGAircraftFacade.previousFlap();
		}
		Assert.Equal(0, flaps.flapToBe);
		TGAircraftFacade.setFlap(2);
		Host.Run(8);
		Assert.Equal(15, flaps.getFlapAngle());
	}

	[Theory]
	[InlineData(-0.5f, 0f)]
	[InlineData(1.5f, 1f)]
	public void HelicopterThrottleIsClampedAndNeverReverses(float set, float expected)
	{
		TGAircraft aircraft = StartWith(AircraftPadrao.Helicopter);
		TGAircraftFacade.changeThrottle(set);
		Host.Run(1);
		Assert.Equal(expected, TGAircraftFacade.getThrottle(), 3);
		Assert.Equal(0, aircraft.GetComponent<Animation>()["reverse"].normalizedTime);
	}

	[Fact]
	public void ReverseThrustStopsAtMaxPowerReverse()
	{
		TGAircraft aircraft = StartGame();
		// Reverse speed is taken after 150 frames at -0.2. A second flight at -1 must reach the
		// same speed to one decimal, and reverse < -1 confirms the aircraft moved backwards at
		// all.
		TGAircraftFacade.changeThrottle(-0.2f);
		Host.Run(5);
		float reverse = aircraft.speed;
		aircraft = StartGame();
		TGAircraftFacade.changeThrottle(-1);
		Host.Run(5);
		Assert.True(reverse < -1);
		Assert.Equal(reverse, aircraft.speed, 1);
	}

	[Theory]
	[InlineData(100f, false)]
	[InlineData(140f, true)]
	public void AutopilotEngagesOnlyAbove120(float height, bool engaged)
	{
		TGAircraft aircraft = StartGame();
		Click("AutoPilotPanelButton");
		// Heights are added to WHEEL_DROP, so 100 and 140 fall either side of 120; the panel was
		// opened first so its on/off control can be tapped.
		Airborne(aircraft, height + AircraftBuilder.WHEEL_DROP, 90);
		Click("AutoPilotOnOff");
		Host.Run(0.1f);
		Assert.Equal(engaged, aircraft.autoPilot.autoPilotOn);
	}

	[Fact]
	public void AutopilotSteppersWrapAroundTheirRange()
	{
		StartGame();
		Click("AutoPilotPanelButton");
		HUDAutoPilotConfiguration config = GameObject.FindObjectOfType<HUDAutoPilotConfiguration>();
		// 359 plus a step wraps to 0 and minus wraps back. Speed minus from its start wraps to the
		// top, 800, and marks speed as set.
		config.heading.autoPilotValue = 359;
		Click("AutoPilotPanel/Heading/Plus");
		Assert.Equal(0, config.heading.autoPilotValue);
		Click("AutoPilotPanel/Heading/Minus");
		Assert.Equal(359, config.heading.autoPilotValue);
		Click("AutoPilotPanel/Speed/Minus");
		Assert.Equal(800, config.speed.autoPilotValue);
		Assert.True(config.speed.isSet);
	}

	[Fact]
	public void CameraRemembersThePlayersChoiceAcrossTheGamesOwnSwitches()
	{
		TGAircraft aircraft = StartGame();
		// The player picks tower (true), then the game switches to cinematics (false).
		// previousCamera keeps tower, so switching to previousCamera returns the camera to
		// order[8], while order[5] is where cinematics parents it.
		TGAircraftFacade.changeCamera(TGAircraftFacade.Cameras.tower, true);
		aircraft.cameraManager.setMainCameraToCameraIndex((int)TGAircraftFacade.Cameras.cinematics, false);
		Assert.Same(aircraft.cameraManager.order[5].transform, aircraft.cameraManager.gameCamera.transform.parent);
		Assert.Equal((int)TGAircraftFacade.Cameras.tower, aircraft.cameraManager.previousCamera);
		aircraft.cameraManager.setMainCameraToCameraIndex(aircraft.cameraManager.previousCamera, false);
		Assert.Same(aircraft.cameraManager.order[8].transform, aircraft.cameraManager.gameCamera.transform.parent);
	}

	[Theory]
	[InlineData(0.5f, 0.3f, 0.8f)]
	[InlineData(0.5f, 0.8f, 1f)]
	[InlineData(-0.5f, -0.8f, -1f)]
	public void TrimIsAddedToTheElevatorAndClamped(float trim, float input, float expected)
	{
		// Expected is trim plus input clamped to -1..1, read back without a frame: 0.5 + 0.3 =
		// 0.8, 0.5 + 0.8 = 1.3 becomes 1, and -0.5 - 0.8 = -1.3 becomes -1.
		StartGame();
		TGAircraftFacade.setTrim(trim);
		TGAircraftFacade.setElevatorInput(input);
		Assert.Equal(expected, TGAircraftFacade.getElevatorInput(), 4);
	}
}
