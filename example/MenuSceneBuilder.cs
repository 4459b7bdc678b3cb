/*
 * Builds the menu scene and the loading scene in code. BuildMenu makes a tree of blank UI objects
 * under one canvas, adds the game's components, fills their reference fields and binds button
 * clicks to those components' methods. BuildLoading does the same for the loading canvas. The
 * private helpers Ui, NewButton, Label, NewSlider and NewAudio create every object, and the static
 * tables Families, MissionsPerFamily, CustomFamily, MapFixes and MapCity drive the loops. The
 * order of steps matters wherever a lambda or field needs an object made earlier: settings comes
 * before the Settings button, missionManager before the mission buttons, and the GPS screen before
 * its manager is assigned.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the "MenuScene" and the "LoadingScene" as the game's scenes hold them: objects, names,
/// components, the links between them and the buttons' click bindings. No art: blank UI objects.
/// </summary>
public static class MenuSceneBuilder
{
	/// <summary>Mission families of the menu (bundle names); the custom routes have their own.</summary>
	public static readonly string[] Families = { "newyork", "chicago", "washington" };

	/// <summary>Missions shown in the mission list of a family.</summary>
	public const int MissionsPerFamily = 5;

	/// <summary>The custom routes' family.</summary>
	public const string CustomFamily = "customplayermission";

	/// <summary>
	/// Points of the GPS map, all in the city of the game scene: ICAO code or fix name, the name
	/// shown, the kind and, for waypoints, the position (airports take theirs from Airports.txt).
	/// </summary>
	public static readonly GPSFixInfo[] MapFixes =
	{
		new GPSFixInfo { name = "KJFK", descriptiveName = "Kennedy", type = FixTypes.AirportHard },
		new GPSFixInfo { name = "KLGA", descriptiveName = "LaGuardia", type = FixTypes.AirportHard },
		new GPSFixInfo { name = "KEWR", descriptiveName = "Newark", type = FixTypes.AirportHard },
		new GPSFixInfo { name = "CAMRN", descriptiveName = "Camrn", type = FixTypes.Waypoint, latitude = 40.0183f, longitude = -73.8609f },
		new GPSFixInfo { name = "DPK", descriptiveName = "Deer Park", type = FixTypes.Waypoint, latitude = 40.7919f, longitude = -73.3031f },
	};

	/// <summary>
	/// Stored as the city on the RoutePartInfo of every fix button that BuildGpsScreen creates.
	/// </summary>
	public const string MapCity = "GameScene";

	public static void BuildMenu()
	{
		// A null parent leaves the canvas as a root object, and Ui puts a RectTransform ahead of
		// Canvas and CanvasScaler.
		GameObject canvas = Ui("MenuCanvas", null, typeof(Canvas), typeof(CanvasScaler));
		canvas.AddComponent<TGCanvasResizer>();
		canvas.AddComponent<DevicePlatform>();

		// Settings page (closed until its button opens it): volumes and units.
		GameObject settings = Ui("Settings", canvas);
		// Settings is deactivated before AudioSettings is added and filled, so by Unity's rules
		// its Awake and OnEnable wait until the Settings button activates the page, when the
		// slider and label fields are already set.
		settings.SetActive(false);
		AudioSettings audioSettings = settings.AddComponent<AudioSettings>();
		// Volume sliders run from 0 to 1 in fractions. The two unit sliders use the same 0 to 1
		// range with whole numbers, so they have exactly two positions, 0 and 1.
		audioSettings.masterVolumeSlider = NewSlider("MasterVolume", settings, 1f, false);
		audioSettings.musicVolumeSlider = NewSlider("MusicVolume", settings, 1f, false);
		audioSettings.sfxVolumeSlider = NewSlider("SfxVolume", settings, 1f, false);
		audioSettings.masterVolumePercentage = Label("MasterVolumePercentage", settings);
		audioSettings.musicVolumePercentage = Label("MusicVolumePercentage", settings);
		audioSettings.sfxVolumePercentage = Label("SfxVolumePercentage", settings);
		audioSettings.speedValueSlider = NewSlider("SpeedUnits", settings, 1f, true);
		audioSettings.distanceValueSlider = NewSlider("DistanceUnits", settings, 1f, true);
		// The slider's new value v is dropped, and the handlers are called with no arguments.
		audioSettings.speedValueSlider.onValueChanged.AddListener(v => audioSettings.SpeedValueChanged());
		audioSettings.distanceValueSlider.onValueChanged.AddListener(v => audioSettings.DistanceValueChanged());
		NewButton("SaveButton", settings).onClick.AddListener(audioSettings.SaveValues);
		Button closeSettings = NewButton("CloseButton", settings);
		closeSettings.gameObject.AddComponent<TGButtonCloseInvoke>();
		// The close button carries TGButtonCloseInvoke and also hides the settings page directly
		// through this listener.
		closeSettings.onClick.AddListener(() => settings.SetActive(false));

		GameObject configs = new GameObject("StartMenuConfigs");
		// StartMenuConfigs is a root object outside the canvas and holds a reference to the same
		// AudioSettings the settings page uses.
		configs.AddComponent<StartMenuConfigs>().audioSettings = audioSettings;

		GameObject music = new GameObject("MenuMusic");
		TGMenuBackgroundMusic backgroundMusic = music.AddComponent<TGMenuBackgroundMusic>();
		// The menu music loops and starts when its object awakes. The chime does neither, so
		// something must play it on request.
		backgroundMusic.mainMenuSound = NewAudio("MainMenuSound", music, true, true);
		backgroundMusic.chime = NewAudio("Chime", music, false, false);

		// Main page.
		GameObject mainMenu = Ui("MainMenu", canvas);
		// FSFlyBtn sits on the button's own object, so GetComponent finds that button and binds
		// Fly to it.
		FSFlyBtn fly = NewButton("FlyButton", mainMenu).gameObject.AddComponent<FSFlyBtn>();
		fly.GetComponent<Button>().onClick.AddListener(fly.Fly);
		NewButton("SettingsButton", mainMenu).onClick.AddListener(() => settings.SetActive(true));
		NewButton("MoreGamesButton", mainMenu).onClick.AddListener(TGMoreGames.ShowMoreGames);
		NewButton("RemoveAdsButton", mainMenu).gameObject.AddComponent<DisableIfPremium>();
		NewButton("BuyHoursButton", mainMenu).gameObject.AddComponent<HideIfPremium>();

		// Aircraft types bar and mission lists.
		AirplanesTypesScrollManager airplanesTypes = Ui("AirplanesTypes", canvas).AddComponent<AirplanesTypesScrollManager>();
		airplanesTypes.airplanesTypeBar = Ui("AirplanesTypeBar", airplanesTypes.gameObject);

		FlightMissionManager missionManager = new GameObject("FlightMissionManager").AddComponent<FlightMissionManager>();

		FlightMissionScrollManager missionScroll = Ui("MissionsScroll", canvas).AddComponent<FlightMissionScrollManager>();
		missionScroll.scrollContent = Ui("Content", missionScroll.gameObject).GetComponent<RectTransform>();
		// Buttons are named Mission1 to Mission5, while SelectMission receives a zero-based index.
		for (int i = 1; i <= MissionsPerFamily; i++)
		{
			// The per-iteration copy is needed because the for variable i is shared by every
			// closure. Without it, each button would pass 5 (6 minus 1) once the loop ends; with
			// it, Mission3 passes 2.
			int position = i - 1;
			NewButton("Mission" + i, missionScroll.scrollContent.gameObject).onClick.AddListener(() => missionManager.SelectMission(position));
		}
		NewButton("FlyMissionButton", missionScroll.gameObject).onClick.AddListener(missionManager.FlySelectedMission);

		ButtonBackScript back = NewButton("BackButton", canvas).gameObject.AddComponent<ButtonBackScript>();
		back.flightMissionManager = missionManager;
		back.flightMissionScrollManager = missionScroll;

		MenuClearTouch clearTouch = Ui("ClearTouch", canvas).AddComponent<MenuClearTouch>();
		clearTouch.airplanesScrollManager = airplanesTypes;
		clearTouch.missionsScrollManager = missionScroll;

		// Store: unlock all missions and hour packs.
		GameObject families = Ui("Families", canvas);
		// A foreach variable is fresh on each pass, so every lambda keeps its own family: the
		// "newyork" button calls ShowFamily("newyork").
		foreach (string family in Families)
		{
			NewButton(family, families).onClick.AddListener(() => missionScroll.ShowFamily(family));
		}
		// The custom family button is parented to the canvas, not to Families, so the Transform
		// given to UnlockAllMissions holds only the three city family buttons.
		NewButton(CustomFamily, canvas).onClick.AddListener(() => missionScroll.ShowFamily(CustomFamily));
		UnlockAllMissions unlockAll = NewButton("UnlockAllMissionsButton", canvas).gameObject.AddComponent<UnlockAllMissions>();
		unlockAll.missionScrollManager = missionScroll;
		unlockAll.familyScrollContent = families.transform;

		GameObject pilotBoxObject = Ui("PilotMessageBox", canvas);
		PilotMessageBox pilotBox = pilotBoxObject.AddComponent<PilotMessageBox>();
		pilotBox.messageText = Label("Message", pilotBoxObject);
		NewButton("OkButton", pilotBoxObject).onClick.AddListener(() => pilotBoxObject.SetActive(false));
		// Hidden only after its label and button are attached, so the fields are filled while the
		// box stays closed.
		pilotBoxObject.SetActive(false);

		GameObject hoursScreen = Ui("HoursScreen", canvas);
		HoursCallBackScreen hours = hoursScreen.AddComponent<HoursCallBackScreen>();
		hours.txt = Label("Hours", hoursScreen);
		// The hours screen shows its messages through the same pilot message box.
		hours.MessageScreen = pilotBox;

		// The GPS screen's manager is built last and handed to the mission manager, which has no
		// other link to it.
		missionManager.gpsMissionsManager = BuildGpsScreen(canvas);

		// Platform: weekly notification and gameplay recording.
		new GameObject("LocalNotification").AddComponent<TGLocalNotification>();

		GameObject recorder = new GameObject("RecGamePlay");
		TGRecGamePlay recGamePlay = recorder.AddComponent<TGRecGamePlay>();
		// The recording canvas hangs under a plain root object that has no RectTransform of its
		// own.
		recGamePlay.recGamePlayCanvas = Ui("RecGamePlayCanvas", recorder, typeof(Canvas));
		recGamePlay.imageBlinkFaceCam = Ui("ImageBlinkFaceCam", recGamePlay.recGamePlayCanvas, typeof(Image));
		recGamePlay.imageBlinkScreenOnly = Ui("ImageBlinkScreenOnly", recGamePlay.recGamePlayCanvas, typeof(Image));
		recGamePlay.stopButtonFaceCam = NewButton("StopButtonFaceCam", recGamePlay.recGamePlayCanvas).gameObject;
		recGamePlay.stopButtonScreenOnly = NewButton("StopButtonScreenOnly", recGamePlay.recGamePlayCanvas).gameObject;
		// Both stop buttons, face-cam and screen-only, end the same recording call.
		recGamePlay.stopButtonFaceCam.GetComponent<Button>().onClick.AddListener(recGamePlay.StopRecording);
		recGamePlay.stopButtonScreenOnly.GetComponent<Button>().onClick.AddListener(recGamePlay.StopRecording);

		// Added last under MainMenu, so it is the last sibling and Unity UI draws it above the
		// other main-page buttons.
		NewButton("RecGamePlayButton", mainMenu).gameObject.AddComponent<TGRecGamePlayButton>();
	}

	/// <summary>
	/// The GPS missions screen: the route being edited, the map's fixes, the message box, the
	/// save/edit and delete buttons and the sort buttons.
	/// </summary>
	private static GPSMissionsManager BuildGpsScreen(GameObject canvas)
	{
		GameObject gps = Ui("GPSMissions", canvas);
		GPSMissionsManager gpsManager = gps.AddComponent<GPSMissionsManager>();
		// routesContent is the Route object's RectTransform, which Ui always adds first.
		gpsManager.routesContent = Ui("Route", gps).GetComponent<RectTransform>();

		// The Map object is made inline and gets Fixes as its only child, which holds one button
		// per MapFixes entry.
		GameObject fixes = Ui("Fixes", Ui("Map", gps));
		foreach (GPSFixInfo fix in MapFixes)
		{
			Button fixButton = NewButton(fix.name, fixes);
			RoutePartInfo fixInfo = fixButton.gameObject.AddComponent<RoutePartInfo>();
			// A fresh GPSFixInfo is built from five fields of the table entry rather than reusing
			// the entry itself. Only these five fields are carried over.
			fixInfo.fixInfo = new GPSFixInfo { name = fix.name, descriptiveName = fix.descriptiveName, type = fix.type, latitude = fix.latitude, longitude = fix.longitude };
			fixInfo.city = MapCity;
			// fixInfo is declared inside the loop body, so each button adds its own fix to the
			// route.
			fixButton.onClick.AddListener(() => gpsManager.AddFixToRoute(fixInfo));
		}

		GameObject messageBoxObject = Ui("MessageBox", gps);
		MessageBox messageBox = messageBoxObject.AddComponent<MessageBox>();
		messageBox.messageText = Label("Message", messageBoxObject);
		messageBox.okButton = NewButton("OkButton", messageBoxObject);
		messageBox.saveNewButton = NewButton("SaveNewButton", messageBoxObject);
		messageBox.overwriteButton = NewButton("OverwriteButton", messageBoxObject);
		messageBox.deleteButton = NewButton("DeleteButton", messageBoxObject);
		// The message box is created and wired while active, then hidden until the manager shows
		// it.
		messageBoxObject.SetActive(false);
		gpsManager.messageBox = messageBox;

		Button saveButton = NewButton("SaveRouteButton", gps);
		SaveCustomRoute saveRoute = saveButton.gameObject.AddComponent<SaveCustomRoute>();
		saveRoute.buttonText = Label("Text", saveButton.gameObject);
		// The label is a child of the save button and starts with the text EDIT.
		saveRoute.buttonText.text = "EDIT";
		saveButton.onClick.AddListener(saveRoute.SaveCustomRouteClick);
		// Delete goes through the same SaveCustomRoute component as save and edit.
		NewButton("DeleteRouteButton", gps).onClick.AddListener(saveRoute.AskDeleteMission);

		foreach (SortButton.SortType type in new[] { SortButton.SortType.TimeAscending, SortButton.SortType.TimeDescending, SortButton.SortType.CashAscending, SortButton.SortType.CashDescending })
		{
			// The enum name is appended, giving objects such as SortTimeAscending. These have an
			// Image but no Button, and SortButton is handed that Image.
			GameObject sortObject = Ui("Sort" + type, gps, typeof(Image));
			SortButton sort = sortObject.AddComponent<SortButton>();
			sort.type = type;
			sort.manager = gpsManager;
			sort.myImage = sortObject.GetComponent<Image>();
		}
		return gpsManager;
	}

	public static void BuildLoading()
	{
		GameObject canvas = Ui("LoadingCanvas", null, typeof(Canvas), typeof(CanvasScaler));
		TGLoadingScene loading = canvas.AddComponent<TGLoadingScene>();
		// The loading screen uses legacy UI Text, not TextMeshPro, for its percentage and version
		// labels.
		loading.percentage = Ui("Percentage", canvas, typeof(Text)).GetComponent<Text>();
		loading.imageBar = Ui("Bar", canvas, typeof(Image)).GetComponent<Image>();
		loading.featuredGame = Ui("FeaturedGame", canvas, typeof(Image)).GetComponent<Image>();
		loading.versionText = Ui("Version", canvas, typeof(Text)).GetComponent<Text>();
	}

	private static GameObject Ui(string name, GameObject parent, params System.Type[] components)
	{
		// The component list is prefixed with RectTransform. For example, Image plus Button
		// becomes [RectTransform, Image, Button].
		System.Type[] types = new System.Type[components.Length + 1];
		types[0] = typeof(RectTransform);
		components.CopyTo(types, 1);
		GameObject go = new GameObject(name, types);
		if (parent != null)
		{
			// Passing false keeps the new object's local position, rotation and scale rather than
			// its world pose. A null parent leaves the object at the scene root.
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	private static Button NewButton(string name, GameObject parent)
	{
		// The button gets an Image to show and click on, but no text child.
		return Ui(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
	}

	private static TextMeshProUGUI Label(string name, GameObject parent)
	{
		return Ui(name, parent, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
	}

	private static Slider NewSlider(string name, GameObject parent, float maxValue, bool wholeNumbers)
	{
		// The slider has no fill, handle or background children, only its range and step settings.
		Slider slider = Ui(name, parent, typeof(Slider)).GetComponent<Slider>();
		slider.minValue = 0f;
		slider.maxValue = maxValue;
		slider.wholeNumbers = wholeNumbers;
		return slider;
	}

	private static AudioSource NewAudio(string name, GameObject parent, bool loop, bool playOnAwake)
	{
		GameObject go = new GameObject(name);
		// Unlike Ui, a null parent is not handled here, and the object gets a plain Transform.
		go.transform.SetParent(parent.transform, false);
		AudioSource source = go.AddComponent<AudioSource>();
		source.loop = loop;
		source.playOnAwake = playOnAwake;
		// The clip has 44100 × 2 = 88200 samples, one channel and 44100 Hz with no streaming,
		// which is two seconds of mono audio. No sample data is written.
		source.clip = AudioClip.Create(name, 44100 * 2, 1, 44100, false);
		return source;
	}
}
