/*
 * Drives the built menu scene end to end through a test host that owns one world at a time: each
 * test resets it, points persistent data at a fresh temporary folder, sets up the scenes and then
 * clicks buttons found by hierarchy path. Assertions read components, PlayerPrefs, static game
 * state and the calls the host records (ads, billing, Android, opened URLs). The helpers all share
 * that single world, so ReopenMenu, Click and the finders only make sense after StartMenu, and
 * Missions and MessageBox need the menu scene loaded with its ButtonBackScript and
 * GPSMissionsManager.
 */
using System;
using System.IO;
using System.Linq;
using EngineStandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue 5, menus and platform: jobs 23 to 28 through the menu scene as it is built, then the
/// rules they rest on (route editor, purchases, ads, premium, automatic quality).
/// </summary>
public class MenusTests
{
	// ---------------------------------------------------------------- scenes and helpers

	/// <summary>
	/// A fresh world with its own persistent data folder (PlayerPrefs, custom missions file);
	/// prepare runs before the menu starts (saved choices, flags).
	/// </summary>
	static void StartMenu(Action prepare = null)
	{
		// Reset comes first so the persistent path and scene setup below apply to the new world
		// instead of being wiped by it.
		Host.Reset();
		// A new GUID folder per call keeps one test's PlayerPrefs and custom missions file out of
		// every other test; format "N" gives 32 hex digits with no hyphens.
		string persistent = Path.Combine(Path.GetTempPath(), "menus-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(persistent);
		Host.PersistentDataPath = persistent;
		Scenes.Setup();
		// Forced to false so the interstitial rule sees no played game unless prepare sets one.
		TGGameManager.RecentPlayedGame = false;
		// prepare runs after setup but before the scene starts, so anything it writes, such as
		// MENU_SHOW_TIMES, is already in place when the menu's start-up code reads it.
		if (prepare != null)
		{
			prepare();
		}
		Host.StartScene("MenuScene");
		// One step lets the menu's start-up run before any assertion.
		Host.Step();
	}

	/// <summary>Opens the menu again in the same world (a later visit).</summary>
	static void ReopenMenu()
	{
		// Same world and same persistent folder, so saved PlayerPrefs and the custom routes file
		// carry over into the new visit.
		Host.StartScene("MenuScene");
		Host.Step();
	}

	static void Click(string path)
	{
		// GameObject.Find returns null for a missing or inactive object, so clicking a hidden
		// button throws NullReferenceException instead of failing an assertion; the click is sent
		// with null event data.
		GameObject.Find(path).GetComponent<Button>().OnPointerClick(null);
	}

	static string ActiveScene()
	{
		return SceneManager.GetActiveScene().name;
	}

	static T Find<T>() where T : UnityEngine.Object
	{
		// Returns the first loaded active object of the type, or null when there is none.
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	static FlightMissionManager Missions()
	{
		return Find<ButtonBackScript>().flightMissionManager;
	}

	static MessageBox MessageBox()
	{
		return Find<GPSMissionsManager>().messageBox;
	}

	/// <summary>Presses these fixes of the GPS map, in order.</summary>
	static void PressFixes(params string[] fixes)
	{
		foreach (string fix in fixes)
		{
			// The route is built in press order, which validation depends on: "DPK,KLGA" fails as
			// not starting at an airport while "KJFK,DPK" fails at the end.
			Click("GPSMissions/Map/Fixes/" + fix);
		}
	}

	/// <summary>The custom routes' family, then its first button: the newest route.</summary>
	static void PickNewestCustomRoute()
	{
		Click("customplayermission");
		// Mission1 is the newest route because the custom list puts recent saves first, as the
		// "7", "6" order in SavingASelectedRouteAsNewKeepsBothInTheFile shows.
		Click("MissionsScroll/Content/Mission1");
	}

	static FlightMission[] CustomRoutes()
	{
		// Filters on MISSION_TYPE rather than BUNDLE, so airplane and helicopter custom bundles
		// are both counted.
		return Missions().missions.Where(m => m.MISSION_TYPE == FlightMission.MissionTypes.Custom).ToArray();
	}

	// ---------------------------------------------------------------- job 23: settings

	[Fact]
	public void Job23_SettingsFollowSlidersDriveMenuSoundsAndComeBackSaved()
	{
		StartMenu();
		Click("SettingsButton");
		AudioSettings settings = Find<AudioSettings>();
		// With fresh prefs the master slider starts at full volume.
		Assert.Equal(1f, settings.masterVolumeSlider.value);

		settings.masterVolumeSlider.value = 0.5f;
		settings.musicVolumeSlider.value = 0.4f;
		settings.speedValueSlider.value = 1f;
		settings.distanceValueSlider.value = 1f;
		// The labels and abbreviations are read after a step, once the slider changes have reached
		// them.
		Host.Step();

		Assert.Equal("50 %", settings.masterVolumePercentage.text);
		Assert.Equal("40 %", settings.musicVolumePercentage.text);
		Assert.Equal("km/h", TGGameManager.VelocityAbbreviation);
		Assert.Equal("m", TGGameManager.DistanceAbbreviation);
		TGMenuBackgroundMusic music = Find<TGMenuBackgroundMusic>();
		// The menu music plays at master × music, 0.5 × 0.4 = 0.2, while the chime follows the
		// master value alone, 0.5.
		Assert.Equal(0.2f, music.mainMenuSound.volume, 4);
		Assert.Equal(0.5f, music.chime.volume, 4);

		Click("SaveButton");
		Assert.False(settings.gameObject.activeSelf);

		// Changed after saving and never saved, so the reopened menu showing 1 proves only what
		// SaveButton stored comes back.
		settings.speedValueSlider.value = 0f;
		ReopenMenu();
		Assert.Equal(0.5f, AudioSettings.masterVolumeValue);
		Assert.Equal(0.4f, AudioSettings.musicVolumeValue);
		Assert.Equal(1f, Find<StartMenuConfigs>().audioSettings.speedValueSlider.value);
		Assert.Equal("km/h", TGGameManager.VelocityAbbreviation);
		music = Find<TGMenuBackgroundMusic>();
		Assert.Equal(0.2f, music.mainMenuSound.volume, 4);

		// The first chime rings after 5 seconds.
		Assert.False(music.chime.isPlaying);
		// 5.2 s runs just past the 5-second delay, leaving a margin for step size.
		Host.Run(5.2f);
		Assert.True(music.chime.isPlaying);
	}

	// ---------------------------------------------------------------- job 24: custom route editor

	[Fact]
	public void Job24_RouteEditorSavesSelectsOverwritesAndDeletesARoute()
	{
		StartMenu();
		// Fifteen built-in missions exist before any custom route is added.
		Assert.Equal(15, Missions().missions.Count);
		PressFixes("KJFK", "DPK", "KLGA");
		SaveCustomRoute saveRoute = Find<SaveCustomRoute>();

		// The first press only switches to editing and relabels the button SAVE; the second press
		// does the save.
		Click("SaveRouteButton");
		Assert.Equal(SaveCustomRoute.States.Editing, saveRoute.state);
		Assert.Equal("SAVE", saveRoute.buttonText.text);
		Click("SaveRouteButton");
		// In a fresh world the first custom route gets flight number 6.
		Assert.Equal("ROUTE 6 SAVED", MessageBox().messageText.text);
		Assert.True(MessageBox().gameObject.activeSelf);

		// The custom family's list holds the route; picking it and saving again asks overwrite or new.
		PickNewestCustomRoute();
		PressFixes("KEWR");
		Click("SaveRouteButton");
		Assert.Equal("Save as a new route or overwrite the selected route?", MessageBox().messageText.text);
		// Overwrite keeps flight number 6 and stores it as the selected mission.
		Click("GPSMissions/MessageBox/OverwriteButton");
		Assert.Equal("ROUTE 6 SAVED", MessageBox().messageText.text);
		Assert.Equal("6", PlayerPrefs.GetString("SELECTED_MISSION_FLIGHT_NUMBER"));

		ReopenMenu();
		// Exactly one custom route after reopening shows the overwrite replaced the saved route
		// rather than adding a second.
		FlightMission read = Assert.Single(CustomRoutes());
		Assert.Equal(17, read.MISSION_INDEX);
		Assert.Equal("6", read.FLIGHT_NUMBER);
		Assert.Equal("customplayermission", read.BUNDLE);
		Assert.Equal("GameScene", read.CITY);
		Assert.Equal("KJFK", read.FROM_ICAO);
		Assert.Equal("Kennedy", read.FROM_NAME);
		Assert.Equal("13L", read.FROM_RUNWAY_NUMBER);
		Assert.Equal("Runway_KJFK_13L_Threshold", read.FROM_RUNWAY_OBJECT);
		Assert.Equal("KEWR", read.TO_ICAO);
		Assert.Equal("Newark", read.TO_NAME);
		// The landing runway is not fixed by the test, so only the object name's agreement with it
		// is checked.
		Assert.Equal("Runway_KEWR_" + read.TO_RUNWAY_NUMBER + "_Threshold", read.TO_RUNWAY_OBJECT);
		// One "city|number#" entry per point, four here for KJFK, DPK, KLGA and KEWR; the first
		// carries -1 and the last -2, as the city test below also shows.
		Assert.Equal("GameScene|-1#GameScene|4#GameScene|1#GameScene|-2#", read.routestring);
		Assert.Equal("10:00", read.FLIGHT_HOUR);

		// Deleting asks first, then rewrites the file without the route.
		PickNewestCustomRoute();
		Click("DeleteRouteButton");
		Assert.Equal("Delete the selected route?", MessageBox().messageText.text);
		Click("GPSMissions/MessageBox/DeleteButton");
		Assert.Equal("Route deleted.", MessageBox().messageText.text);
		// Checked in memory and again after reopening, so the rewritten file has lost the route
		// too.
		Assert.Empty(CustomRoutes());
		ReopenMenu();
		Assert.Empty(CustomRoutes());
	}

	[Theory]
	[InlineData("KJFK", "A route needs at least two points.")]
	[InlineData("DPK,KLGA", "The route must start at an airport or heliport.")]
	[InlineData("KJFK,DPK", "The route must end at an airport or heliport.")]
	[InlineData("KJFK,DPK,KJFK", "The route must end at a different airport.")]
	public void RouteValidationTellsWhatIsWrongAndSavesNothing(string route, string message)
	{
		StartMenu();
		PressFixes(route.Split(','));

		// Two presses, as for a real save; the checks run on the second.
		Click("SaveRouteButton");
		Click("SaveRouteButton");

		Assert.Equal(message, MessageBox().messageText.text);
		Assert.Empty(CustomRoutes());
		// A failed check writes no file at all, not merely an empty one.
		Assert.False(File.Exists(Missions().customMissionFileName));
	}

	[Theory]
	[InlineData(false, "customplayermission", "13L")]
	[InlineData(true, "customplayermissionhelicopter", "Helipad")]
	public void ARouteOverAGameMissionIsSavedAsNewWithTheNextIndexAndFlightNumber(bool helicopter, string bundle, string fromRunway)
	{
		StartMenu();
		// Set straight on the manager; it selects the helicopter bundle and the "Helipad" take-off
		// runway in the second row.
		Find<GPSMissionsManager>().helicopterSelected = helicopter;
		// A built-in New York mission is selected, so no overwrite question comes up and the save
		// adds a new route, raising the count from 15 to 16.
		Click("newyork");
		Click("MissionsScroll/Content/Mission1");
		PressFixes("KJFK", "DPK", "KLGA");

		Click("SaveRouteButton");
		Click("SaveRouteButton");

		// The new route is inserted at the front of the mission list.
		FlightMission route = Missions().missions[0];
		Assert.Equal(16, Missions().missions.Count);
		Assert.Equal(16, route.MISSION_INDEX);
		Assert.Equal("6", route.FLIGHT_NUMBER);
		Assert.Equal(bundle, route.BUNDLE);
		Assert.Equal(fromRunway, route.FROM_RUNWAY_NUMBER);
		Assert.Equal("6", PlayerPrefs.GetString("SELECTED_MISSION_FLIGHT_NUMBER"));
		// Saving also turns on the last-selected-mission toggle and clears the unsaved-changes
		// flag.
		Assert.True(Find<FlightMissionScrollManager>().useLastSelectedMissionToggle);
		Assert.False(SaveCustomRoute.IsDirty);
	}

	[Fact]
	public void SavingASelectedRouteAsNewKeepsBothInTheFile()
	{
		StartMenu();
		PressFixes("KJFK", "KLGA");
		Click("SaveRouteButton");
		Click("SaveRouteButton");
		PickNewestCustomRoute();
		PressFixes("KEWR");

		Click("SaveRouteButton");
		// Saving as new gives number 7 and leaves route 6 in the file as it was.
		Click("GPSMissions/MessageBox/SaveNewButton");

		Assert.Equal("ROUTE 7 SAVED", MessageBox().messageText.text);
		ReopenMenu();
		Assert.Equal(new[] { "7", "6" }, CustomRoutes().Select(m => m.FLIGHT_NUMBER));
		Assert.Equal("KEWR", CustomRoutes()[0].TO_ICAO);
	}

	/// <summary>
	/// Heading north from KJFK gives 04R, heading east gives 13L, heading south-west from KLGA
	/// gives 31, and an ICAO with no known runways gives "Any".
	/// </summary>
	[Theory]
	[InlineData("KJFK", 40.6413f, -73.7781f, 41.0f, -73.7781f, "04R")]
	[InlineData("KJFK", 40.6413f, -73.7781f, 40.6413f, -73.0f, "13L")]
	[InlineData("KLGA", 40.7769f, -73.8740f, 40.70f, -73.95f, "31")]
	[InlineData("KXYZ", 40.0f, -73.0f, 41.0f, -73.0f, "Any")]
	public void TakeOffRunwayIsTheNextClockwiseFromTheBearingAndTheNearerOfTwins(string icao, float lat, float lon, float nextLat, float nextLon, string runway)
	{
		StartMenu();
		Assert.Equal(runway, Find<SaveCustomRoute>().GetThresholdToTakeOff(lat, lon, nextLat, nextLon, icao));
	}

	[Fact]
	public void RouteBetweenCitiesCountsInGameOnlyTheLegsInsideEachCity()
	{
		StartMenu();
		// Two test cities are added to the shared city bounds so each airport falls inside one of
		// them; city A spans longitude -74 to -73 and city B latitude 38 to 39.
		TGGameManager.cityPositions["testcitya"] = new TGCityPosition { topDegrees = 41f, bottomDegrees = 40f, leftDegrees = -74f, rightDegrees = -73f };
		TGGameManager.cityPositions["testcityb"] = new TGCityPosition { topDegrees = 39f, bottomDegrees = 38f, leftDegrees = -77.5f, rightDegrees = -76.5f };
		// The map holds fixes of one city only: the two airports of other cities are put in the route as the map would.
		GPSFixInfo from = new GPSFixInfo { name = "KJFK", descriptiveName = "Kennedy", type = FixTypes.AirportHard, latitude = 40.6413f, longitude = -73.7781f };
		GPSFixInfo to = new GPSFixInfo { name = "KDCA", descriptiveName = "Reagan", type = FixTypes.AirportHard, latitude = 38.8512f, longitude = -77.0402f };
		// Route parts are parented under routesContent in order, so "from" is the first point and
		// "to" the last when the route is read.
		foreach (RoutePartInfo part in new[] { new GameObject("from").AddComponent<RoutePartInfo>(), new GameObject("to").AddComponent<RoutePartInfo>() })
		{
			part.transform.SetParent(Find<GPSMissionsManager>().routesContent, false);
			part.fixInfo = part.name == "from" ? from : to;
			part.city = part.name == "from" ? "testcitya" : "testcityb";
		}

		// Called directly; no save button or message box takes part.
		FlightMission route = Find<SaveCustomRoute>().AddCustomMissionAsNewMission();

		// The leg leaves city A through its west edge (longitude -74) and enters city B through
		// its north edge (latitude 39).
		float exitLat = from.latitude + (to.latitude - from.latitude) * (-74f - from.longitude) / (to.longitude - from.longitude);
		// Likewise from KDCA towards KJFK the north edge lies (39 - 38.8512) / (40.6413 - 38.8512)
		// ≈ 0.083 of the leg away, which gives the entry longitude.
		float entryLon = to.longitude + (from.longitude - to.longitude) * (39f - to.latitude) / (from.latitude - to.latitude);
		// Only the part inside A (KJFK to exit) and the part inside B (entry to KDCA) count in
		// game; the stretch between the cities is left out.
		float inGame = TGGameManager.DistanceTo(from.latitude, from.longitude, exitLat, -74f, 'K') + TGGameManager.DistanceTo(to.latitude, to.longitude, 39f, entryLon, 'K');
		// The real distance is the whole leg; both values are stored as strings and compared to
		// two decimals.
		Assert.Equal(TGGameManager.DistanceTo(to.latitude, to.longitude, from.latitude, from.longitude, 'K'), float.Parse(route.REAL_DISTANCE), 2);
		Assert.Equal(inGame, float.Parse(route.GAME_DISTANCE), 2);
		// With no fixes between them, the route string holds just the start (-1) and end (-2)
		// entries.
		Assert.Equal("testcitya|-1#testcityb|-2#", route.routestring);
	}

	// ---------------------------------------------------------------- job 25: flight school and scene loading

	[Fact]
	public void Job25_FlyGoesThroughTheLoadingSceneToTheGameAndBackToTheMenu()
	{
		StartMenu();
		// Preloaded state that the fly path has to clear.
		TGGameManager.selectedMission = new FlightMission();
		FSGoToFlightSchool.LastSelectedLiveryBtn = new GameObject("Livery");
		TGTools.Ads.ShowBanner();

		Click("FlyButton");
		Host.Step();
		// Two steps let the click and then the scene load take effect before the active scene is
		// read.
		Host.Step();

		Assert.Equal("LoadingScene", ActiveScene());
		Assert.Null(TGGameManager.selectedMission);
		Assert.Null(FSGoToFlightSchool.LastSelectedLiveryBtn);
		Assert.Equal(1, PlayerPrefs.GetInt("IsFSMission"));
		// The version line ends in "Q" plus the quality level in force.
		Assert.Equal("V1.0.0 (1) Q" + QualitySettings.GetQualityLevel(), Find<TGLoadingScene>().versionText.text);
		Assert.False(TGTools.Ads.BannerShown);

		// The loading scene moves on to GameScene within 3 s and clears nextSceneName afterwards.
		Assert.True(Host.RunUntil(() => ActiveScene() == "GameScene", 3f));
		Assert.Equal(string.Empty, TGLoadingScene.nextSceneName);

		// Back through the pause panel's menu button: game time runs again.
		Click("HUD/PauseButton");
		// Pausing stops game time; the menu visit must restore it to 1.
		Assert.Equal(0f, Time.timeScale);
		Click("HUD/PausePanel/MenuButton");
		Assert.True(Host.RunUntil(() => ActiveScene() == "MenuScene", 3f));
		Host.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find<FSFlyBtn>());
	}

	[Theory]
	[InlineData(6, 1024, 4, 4096, 1280, 720, 4)]
	[InlineData(6, 512, 2, 1112, 800, 480, 0)]
	[InlineData(6, 2048, 8, 8192, 1920, 1080, 5)]
	[InlineData(2, 2048, 8, 8192, 1920, 1080, 2)]
	public void LoadingSceneChoosesQualityFromTheDeviceOnlyWhenSetToAutomatic(int level, int graphicsMemory, int processors, int systemMemory, int width, int height, int expected)
	{
		// No StartMenu here: the loading scene is started on its own with a given quality setting,
		// device figures and screen size.
		Host.Reset();
		Scenes.Setup();
		Host.QualityLevel = level;
		Host.SetSystemInfo(graphicsMemory, processors, systemMemory);
		Host.SetScreenSize(width, height);

		Host.StartScene("LoadingScene");
		Host.Step();

		// Level 6 is replaced by a level derived from the device (4, 0 and 5 in the first three
		// rows), while level 2 is kept as it is.
		Assert.Equal(expected, QualitySettings.GetQualityLevel());
		Assert.EndsWith(" Q" + expected, Find<TGLoadingScene>().versionText.text);
	}

	// ---------------------------------------------------------------- job 26: purchases

	[Fact]
	public void Job26_PurchasesUnlockAllMissionsAndThankForHourPacks()
	{
		StartMenu();
		FlightMissionScrollManager list = Find<FlightMissionScrollManager>();
		Click("chicago");
		// In Chicago's list only the first mission can be picked before the unlock.
		Assert.Equal(new[] { true, false, false, false, false }, list.scrollContent.Cast<Transform>().Select(t => t.GetComponent<Button>().interactable));

		// The store reports nothing by itself.
		Host.Run(1f);
		// A second with no purchase changes nothing, so every change below comes from the
		// simulated purchase.
		Assert.Equal(0, PlayerPrefs.GetInt("ALL_MISSIONS_CLEARED"));
		Assert.Null(GameObject.Find("PilotMessageBox"));

		TGTools.Billing.SimulatePurchaseForTest("unlockmissions");

		Assert.Equal(1, PlayerPrefs.GetInt("ALL_MISSIONS_CLEARED"));
		// The unlock writes a key for missions in several cities, not only those in the open list.
		Assert.Equal(1, PlayerPrefs.GetInt("MISSION_UNLOCKED_newyork_99"));
		Assert.Equal(1, PlayerPrefs.GetInt("MISSION_UNLOCKED_washington_2"));
		Assert.All(list.scrollContent.Cast<Transform>(), t => Assert.True(t.GetComponent<Button>().interactable));

		TGTools.Billing.SimulatePurchaseForTest("packhour20");

		PilotMessageBox box = Find<PilotMessageBox>();
		Assert.NotNull(box);
		// An hour pack brings up the thanks box with the hours it added.
		Assert.Equal("Thanks for your purchase\n+20h.", box.messageText.text);
		Click("PilotMessageBox/OkButton");
		Assert.False(box.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("packhour20", 0, true)]
	[InlineData("packhour7", 0, false)]
	[InlineData("unlockmissions", 1, false)]
	public void PurchaseHandlersIgnoreOtherBundlesAndRepeats(string bundle, int clearedBefore, bool thanked)
	{
		// The cleared flag is written before the menu starts, so the purchase handler sees it.
		StartMenu(() => PlayerPrefs.SetInt("ALL_MISSIONS_CLEARED", clearedBefore));

		TGTools.Billing.SimulatePurchaseForTest(bundle);

		// Only "unlockmissions" unlocks, and only once; only listed hour packs are thanked for.
		Assert.Equal(0, PlayerPrefs.GetInt("MISSION_UNLOCKED_newyork_2"));
		Assert.Equal(thanked, Find<PilotMessageBox>() != null);
	}

	// ---------------------------------------------------------------- job 27: premium and ads

	[Fact]
	public void Job27_FreeBuildShowsAdsAfterAPlayedGameAndTheCanvasFollowsTheBanner()
	{
		StartMenu();
		// The free build keeps the buttons that sell premium; nothing makes it premium.
		Assert.NotEqual(TGBuildType.DEMO_MC_PREMIUM, TGBuildConfig.BUILD_TYPE);
		GameObject removeAds = GameObject.Find("RemoveAdsButton");
		Assert.True(removeAds.GetComponent<Button>().enabled);
		Assert.False(removeAds.GetComponent<DisableIfPremium>().enabled);
		Assert.NotNull(GameObject.Find("BuyHoursButton"));

		// Counting the visit from StartMenu, these make four visits with no played game, so no
		// interstitial shows.
		ReopenMenu();
		ReopenMenu();
		ReopenMenu();
		Assert.Equal(0, TGTools.Ads.InterstitialsShown);
		Assert.Null(GameObject.Find("AirplanesTypes/AirplanesTypeBar"));

		Click("FlyButton");
		Assert.True(Host.RunUntil(() => ActiveScene() == "GameScene", 3f));
		TGAircraftFacade.returnT0MainMenu();
		Assert.True(Host.RunUntil(() => ActiveScene() == "MenuScene", 3f));
		Host.Step();
		// The return from the game is the fifth visit and the first after a played game, giving
		// one interstitial and MENU_SHOW_TIMES 5.
		Assert.Equal(1, TGTools.Ads.InterstitialsShown);
		Assert.Equal(5, PlayerPrefs.GetInt("MENU_SHOW_TIMES"));

		// A shown banner makes the menu canvas check its room for it.
		int checks = TGTools.Ads.BannerChecks;
		TGTools.Ads.ShowBanner();
		Assert.Equal(checks + 1, TGTools.Ads.BannerChecks);
		Assert.Same(GameObject.Find("MenuCanvas").GetComponent<Canvas>(), TGTools.Ads.LastCheckedCanvas);

		// Escape presses the settings page's close button.
		Click("SettingsButton");
		GameObject settings = Find<AudioSettings>().gameObject;
		// The key is held for one step, which is enough to close the settings page.
		Host.SetKey(KeyCode.Escape, true);
		Host.Step();
		Assert.False(settings.activeSelf);
	}

	[Theory]
	[InlineData(2, true, 0)]
	[InlineData(3, true, 1)]
	public void InterstitialOnlyFromTheFourthMenuVisitAfterAPlayedGame(int visitsBefore, bool playedGame, int interstitials)
	{
		// With 2 earlier visits this is the third and shows nothing; with 3 it is the fourth and
		// shows one.
		StartMenu(() =>
		{
			PlayerPrefs.SetInt("MENU_SHOW_TIMES", visitsBefore);
			TGGameManager.RecentPlayedGame = playedGame;
		});

		Assert.Equal(interstitials, TGTools.Ads.InterstitialsShown);
		// The counter goes up once per visit whether or not an interstitial shows.
		Assert.Equal(visitsBefore + 1, PlayerPrefs.GetInt("MENU_SHOW_TIMES"));
	}

	// ---------------------------------------------------------------- job 28: notification, more games, recording

	[Fact]
	public void Job28_WeeklyNotificationMoreGamesAndRecording()
	{
		StartMenu();
		// The first visit makes no Android call and sets the counter to 1.
		Assert.Empty(Host.AndroidCalls);
		Assert.Equal(1, PlayerPrefs.GetInt("WEEKLY_NOTIFICATION"));

		PlayerPrefs.SetInt("WEEKLY_NOTIFICATION", 3);
		// With the counter at 3, this visit cancels and then sets the notification, in that order.
		ReopenMenu();
		Assert.Equal(new[] { "CancelNotification", "SetNotification" }, Host.AndroidCalls.Select(c => c.Method));
		// Arguments are checked by position on the second recorded call.
		AndroidCall set = Host.AndroidCalls[1];
		Assert.Equal("net.agasper.unitynotification.UnityNotificationManager", set.ClassName);
		Assert.Equal(4657, set.Args[0]);
		Assert.Equal(604800000L, set.Args[2]);
		Assert.Equal("Are you ready to FUN? Come back and play NOW!", set.Args[4]);
		Assert.Equal(16729156, set.Args[11]);

		Click("MoreGamesButton");
		Assert.Equal(new[] { "http://playstore.example/store/apps/dev?id=1000000000000000002" }, Host.OpenedUrls);

		// No device records gameplay: the button hides itself and the panel stays closed.
		Assert.Null(GameObject.Find("RecGamePlayButton"));
		TGRecGamePlay recorder = Find<TGRecGamePlay>();
		Assert.False(recorder.recGamePlayCanvas.activeSelf);
		TGTools.Ads.HideBanner();
		// Stopping a recording brings back the banner hidden just before.
		recorder.StopRecording();
		Assert.True(TGTools.Ads.BannerShown);
	}
}
