// Does the engine's part: builds the scene in code as the project's scene would, runs the frames
// and takes typed input, one command a line.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the app's scene in a console. Build resets Engine and creates every GameObject, component
/// and inspector value in code. Main then reads commands from standard input, and Execute applies
/// each one: it advances Engine.Frame, feeds Input, clicks an object by name or prints state with
/// Show. All objects and behaviours sit in Engine's shared lists, so the order in which Build adds
/// components is the order in which Engine calls their Start and Update. Build must run before
/// anything else touches the engine, and the command loop ends once Application.Quit clears
/// Engine.running.
/// </summary>
public static class Program
{
	/// <summary>
	/// The folder of the running executable. Resources files and the ad data are looked up here,
	/// whatever the working directory is.
	/// </summary>
	static string dataFolder = AppContext.BaseDirectory;

	public static void Main(string[] args)
	{
		// The first argument that is not --release is read as the screen size. For example,
		// "720x1280 --release" splits into "720" and "1280", and with no arguments the size is
		// 1080 by 1920.
		string[] size = (args.FirstOrDefault(arg => arg != "--release") ?? "1080x1920").Split('x');
		// The prefs path is relative, so it resolves against the working directory. Build has to
		// come before the release flag is set, because Engine.Reset inside it sets
		// Debug.isDebugBuild back to true.
		Build(int.Parse(size[0]), int.Parse(size[1]), "playerprefs.txt");
		// A release build of the player, as the store ships it.
		Debug.isDebugBuild = !args.Contains("--release");
		// Engine.running turns false only through Application.Quit, from the quit command or from
		// a script during a frame.
		while (Engine.running)
		{
			// End of input counts as quit, so the prefs are still written and the loop ends
			// instead of spinning on null lines.
			Execute(Console.ReadLine() ?? "quit");
		}
	}

	// A line whose command or arguments can't be read prints the commands.
	public static void Execute(string line)
	{
		// Runs of spaces give no empty words, so "frames   3" reads the same as "frames 3".
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The argument is null when the line has one word, and every guard below then fails so the
		// help line prints.
		string argument = words.Length > 1 ? words[1] : null;
		// An empty or blank line switches on the empty string and falls through to the help line.
		switch (words.Length > 0 ? words[0] : string.Empty)
		{
			// A count that does not parse as an int falls to the help line. For example, "frames
			// 3" runs three frames and advances Time.time by three deltaTime steps.
			case "frames" when int.TryParse(argument, out int frames):
				// The loop stops early if a script quits during one of the frames.
				for (int i = frames; i > 0 && Engine.running; i--)
				{
					Engine.Frame();
				}
				break;
			// The name is case-sensitive and must match GameObject.name exactly, as Click compares
			// with ==.
			case "click" when argument != null:
				Click(argument);
				break;
			// Enum.TryParse fails on a null or unknown name, which also leads to the help line.
			case "key" when Enum.TryParse(argument, out KeyCode key):
				// The key stays down only until the end of the next Engine.Frame, which clears
				// keysDown, so scripts see GetKeyDown true in exactly one frame.
				Input.keysDown.Add(key);
				break;
			// Takes three numbers after the command. The value stays as set for every later frame
			// until another tilt command.
			case "tilt" when Vector(words, out Vector3 tilt):
				Input.acceleration = tilt;
				break;
			case "compass" when Vector(words, out Vector3 compass):
				Input.compass.rawVector = compass;
				break;
			case "show":
				Show();
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("Commands: frames N, click NAME, key Escape, tilt X Y Z, compass X Y Z, show, quit");
				break;
		}
	}

	/// <summary>
	/// Parses words 1 to 3 with the current culture's number format; extra words are ignored. For
	/// example, "tilt 0 -1 0.5" gives (0, -1, 0.5). With fewer than four words it returns false and
	/// the out vector is zeros.
	/// </summary>
	static bool Vector(string[] words, out Vector3 vector)
	{
		float[] values = new float[3];
		// All stops at the first value that fails, so the vector may hold partly parsed numbers,
		// but the false result keeps the caller from using it.
		bool read = words.Length > 3 && Enumerable.Range(0, 3).All(i => float.TryParse(words[i + 1], out values[i]));
		vector = new Vector3(values[0], values[1], values[2]);
		return read;
	}

	// Sends OnClick to the named object, as NGUI's touch does.
	public static void Click(string name)
	{
		// Takes the first active match in creation order. An object under an inactive parent such
		// as Overlay is skipped, even when it is itself active.
		GameObject target = Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		if (target == null)
		{
			Console.WriteLine("No active object named " + name);
		}
		else
		{
			// SendMessage calls OnClick on every component of the object. A UIButton runs its
			// onClick list, and any other component with its own OnClick method runs as well.
			target.SendMessage("OnClick");
		}
	}

	static void Show()
	{
		// Any sleep timeout other than NeverSleep (-1) prints as its number, such as -2 after
		// Engine.Reset.
		Console.WriteLine("Screen {0}x{1} sleep timeout {2}", Screen.width, Screen.height, Screen.sleepTimeout == SleepTimeout.NeverSleep ? "never" : "" + Screen.sleepTimeout);
		// Lists only objects active in the hierarchy, in the order they were created, with one
		// line for each.
		foreach (GameObject go in Engine.objects.Where(go => go.activeInHierarchy))
		{
			StringBuilder line = new StringBuilder(go.name);
			UILabel label = go.GetComponent<UILabel>();
			if (label != null)
			{
				// Prepending "" turns a null text into an empty string. Newlines become " | " so a
				// multi-line label stays on its object's line.
				line.AppendFormat(" label \"{0}\" alpha {1:F2}", ("" + label.text).Replace("\n", " | "), label.alpha);
			}
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null)
			{
				line.AppendFormat(" sprite {0} scale {1} position {2}", sprite.color, go.transform.localScale, go.transform.localPosition);
			}
			UIButton button = go.GetComponent<UIButton>();
			// A button without a normalSprite adds nothing here, even though it has a UIButton.
			if (button != null && button.normalSprite != null)
			{
				line.AppendFormat(" button sprite {0}", button.normalSprite);
			}
			Camera camera = go.GetComponent<Camera>();
			if (camera != null)
			{
				line.AppendFormat(" camera size {0:F2}", camera.orthographicSize);
			}
			LensCAAndDistortion lens = go.GetComponent<LensCAAndDistortion>();
			if (lens != null)
			{
				line.AppendFormat(" lens enabled {0} barrel {1:F2} red-cyan {2:F2} green-magenta {3:F2} blue-yellow {4:F2}", lens.enabled, lens.BarrelDistortion, lens.RedCyan, lens.GreenMagenta, lens.BlueYellow);
			}
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio != null)
			{
				// A source with no clip prints "none" instead of reading a name from null.
				line.AppendFormat(" audio {0} playing {1} volume {2:F2} pitch {3:F3} mute {4}", audio.clip == null ? "none" : audio.clip.name, audio.isPlaying, audio.volume, audio.pitch, audio.mute);
			}
			Console.WriteLine(line);
		}
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// A null parent makes a root object, which is active whenever its own activeSelf is true.
		go.transform.parent = parent == null ? null : parent.transform;
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<UISprite>();
	}

	/// <summary>
	/// Takes zero or more handlers. Callers that need the component first, such as Hint, add their
	/// handler after this returns.
	/// </summary>
	static UIButton Button(string name, GameObject parent, params Action[] onClick)
	{
		UIButton button = Make(name, parent).AddComponent<UIButton>();
		button.onClick.AddRange(onClick);
		return button;
	}

	static GameObject[] Columns(string name, int count, GameObject parent)
	{
		// Names get the index appended, so Columns("DetectorColumn", 5, main) makes
		// DetectorColumn0 to DetectorColumn4, each carrying a UISprite.
		return Enumerable.Range(0, count).Select(i => Sprite(name + i, parent).gameObject).ToArray();
	}

	static TextAsset Text(string file)
	{
		// Reads the whole file into the asset's text at build time, from the Resources folder
		// beside the executable.
		return new TextAsset(File.ReadAllText(Path.Combine(dataFolder, "Resources", file)));
	}

	// Reads a 16-bit PCM WAV file; only its first channel is kept.
	static AudioClip Wav(string file)
	{
		byte[] bytes = File.ReadAllBytes(Path.Combine(dataFolder, "Resources", file));
		// The channel count is read at byte 22, which is its place when the fmt chunk directly
		// follows the 12-byte RIFF header.
		int channels = BitConverter.ToInt16(bytes, 22);
		// Skips the RIFF id, the RIFF size and the WAVE id, so position starts at the first chunk
		// header.
		int position = 12;
		while (Encoding.ASCII.GetString(bytes, position, 4) != "data")
		{
			// Each chunk is an 8-byte header, holding a 4-byte id and a 4-byte body size, followed
			// by its body; adding both moves to the next chunk.
			position += 8 + BitConverter.ToInt32(bytes, position + 4);
		}
		// Frames are the data size divided by 2 bytes a sample and by the channel count. For
		// example, 88200 data bytes in stereo give 22050 samples.
		float[] samples = new float[BitConverter.ToInt32(bytes, position + 4) / 2 / channels];
		for (int i = 0; i < samples.Length; i++)
		{
			// A stride of 2 * channels bytes lands on the first channel of each frame. Dividing by
			// 32768 maps -32768 to -1 and 32767 to just under 1.
			samples[i] = BitConverter.ToInt16(bytes, position + 8 + i * 2 * channels) / 32768f;
		}
		// Byte 24 is the sample rate in the fmt chunk, used as the clip's frequency so that length
		// comes out in seconds.
		return new AudioClip(Path.GetFileNameWithoutExtension(file), samples, BitConverter.ToInt32(bytes, 24));
	}

	static Color Rgb(float r, float g, float b)
	{
		return new Color(r, g, b, 1f);
	}

	// The scene: every script on its object with its inspector values, the components added in the
	// project's script execution order.
	public static void Build(int width, int height, string prefsFile)
	{
		// Must come first: every GameObject constructor below adds itself to Engine.objects, which
		// Reset would otherwise clear.
		Engine.Reset(prefsFile);
		// Set before the first frame, so scripts read this size when their Start runs.
		Screen.width = width;
		Screen.height = height;
		SystemInfo.supportsAccelerometer = true;
		// One clip is shared by the Geiger counter and by the click sound of both settings
		// buttons.
		AudioClip click = Wav("GeigerClick.wav");

		GameObject root = Make("UIRoot", null);
		UIRoot uiRoot = root.AddComponent<UIRoot>();
		GameObject main = Make("PanelMainScreen", root);
		GameObject overlay = Make("Overlay", root);
		// While Overlay is inactive, no behaviour under it gets Start or Update, and Click and
		// Show skip its children.
		overlay.SetActive(false);
		GameObject panelStore = Make("PanelStore", root);
		GameObject promoPopup = Make("PromoPopup", root);
		promoPopup.SetActive(false);
		GameObject ratingPopup = Make("RatingPopup", root);
		ratingPopup.SetActive(false);
		GameObject messagePanel = Make("MessagePanel", root);
		Label("LabelMessage", messagePanel, "Hold the phone still and watch the detector.");

		// From here on, the order of AddComponent calls is the order of Engine.behaviours, so it
		// decides which Start and Update run first in each frame.
		DeviceSettings deviceSettings = Make("DeviceSettings", null).AddComponent<DeviceSettings>();
		deviceSettings.PanelMainScreen = main;
		Make("NeverSleep", null).AddComponent<NeverSleep>();
		FPSController fpsController = Make("FPSController", null).AddComponent<FPSController>();
		fpsController.batterySymbol = Sprite("BatterySymbol", main).gameObject;
		FPSCounter fpsCounter = Make("FPSCounter", null).AddComponent<FPSCounter>();
		fpsCounter.fpsLabel = Label("LabelFPS", main);

		GameObject camera = Make("Camera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<LensCAAndDistortion>();
		CameraFlicker cameraFlicker = camera.AddComponent<CameraFlicker>();
		cameraFlicker.distortionStrength = 0.5f;
		cameraFlicker.colorShiftStrength = 0.5f;
		GameObject uiCamera = Make("UICamera", null);
		CameraSizeSelector cameraSizeSelector = uiCamera.AddComponent<CameraSizeSelector>();
		cameraSizeSelector.uiCamera = uiCamera.AddComponent<Camera>();

		AudioSource music = Make("Music", null).AddComponent<AudioSource>();
		music.clip = Wav("Music.wav");
		music.loop = true;
		music.volume = 0f;
		// Play stamps the start at Time.time 0, so the music counts as playing from the first
		// frame, but at volume 0.
		music.Play();

		GameObject geigerObject = Make("GeigerCounter", null);
		geigerObject.AddComponent<AudioSource>();
		GeigerCounter geigerCounter = geigerObject.AddComponent<GeigerCounter>();
		geigerCounter.geigerClick = click;
		geigerCounter.geigerPerSecondMax = 4f;
		geigerCounter.geigerPerSecondStrong = 8f;
		geigerCounter.geigerTreshold = 0.2f;
		geigerCounter.geigerStrongTreshold = 0.7f;

		UILabel labelGhostWord = Label("LabelGhostWord", main);
		// The ghost word starts invisible. The tween and typewriter on the same object are the
		// parts that change its alpha and text later.
		labelGhostWord.alpha = 0f;
		labelGhostWord.gameObject.AddComponent<TweenAlpha>().duration = 2f;
		labelGhostWord.gameObject.AddComponent<TypewriterEffect>().charsPerSecond = 10;
		GameObject ghost = Make("GhostController", null);
		GhostController ghostController = ghost.AddComponent<GhostController>();
		WordPicker wordPicker = ghost.AddComponent<WordPicker>();
		WordHistory wordHistory = ghost.AddComponent<WordHistory>();
		ghostController.ghostAudio = ghost.AddComponent<AudioSource>();
		ghostController.backgroundAudio = music;
		ghostController.wordPicker = wordPicker;
		ghostController.cameraFlicker = cameraFlicker;
		ghostController.geigerCounter = geigerCounter;
		ghostController.labelGhostWord = labelGhostWord;
		ghostController.ghostClips = new AudioClip[] { Wav("Ghost1.wav"), Wav("Ghost2.wav"), Wav("Ghost3.wav") };
		ghostController.ghostUpdateMoveStrength = 0.1f;
		ghostController.ghostStrength = 0.6f;
		ghostController.ghostEventCost = 0.1f;
		ghostController.eventTreshold = 0.3f;
		ghostController.flickerTreshold = 0.5f;
		ghostController.chanceEventPercentage = 2f;
		ghostController.minimumTimeBetweenEvents = 2f;
		ghostController.maximumTimeBetweenEvents = 6f;
		ghostController.labelSettingsEVP = Label("LabelEVP", overlay);
		ghostController.labelSettingsBG = Label("LabelBG", overlay);
		ghostController.labelSettingsSignal = Label("LabelSignal", overlay);
		wordPicker.textFileWordList = Text("Words.txt");
		wordPicker.textFileWordListAdfree = Text("WordsAdfree.txt");
		wordPicker.settingsWordsText = Label("LabelWordCount", overlay);
		wordHistory.labelWords = Label("LabelHistoryWords", overlay);
		wordHistory.labelTimes = Label("LabelHistoryTimes", overlay);
		UpdateGhostWord updateGhostWord = labelGhostWord.gameObject.AddComponent<UpdateGhostWord>();
		updateGhostWord.wordLabel = labelGhostWord;
		updateGhostWord.wordHistory = wordHistory;

		Detector detector = Make("Detector", null).AddComponent<Detector>();
		// Five columns and five labels are built with matching indices, so LabelStrength2 belongs
		// to DetectorColumn2.
		detector.detectorColumns = Columns("DetectorColumn", 5, main);
		detector.detectorStrengths = Enumerable.Range(0, 5).Select(i => Label("LabelStrength" + i, main)).ToArray();
		detector.fpsController = fpsController;
		detector.updateIntervalNormal = 0.1f;
		detector.updateIntervalEnergySaving = 0.2f;
		detector.columnMaxScaleY = 1f;
		detector.strengthVariation = 0.1f;
		detector.colorMin = Rgb(0f, 1f, 0f);
		detector.colorMax = Rgb(1f, 0f, 0f);
		detector.lineAverage = Sprite("LineAverage", main);
		detector.averageLineTopY = 300f;
		detector.averageLineBottomY = -300f;
		detector.labelAverage = Label("LabelAverage", main);
		detector.historyBox = Make("History", main);
		HistoryDetector historyDetector = detector.historyBox.AddComponent<HistoryDetector>();
		historyDetector.historyColumns = Columns("HistoryBar", 10, detector.historyBox);
		historyDetector.updateInterval = 0.5f;
		historyDetector.columnMaxScaleY = 1f;
		// Color is a struct, so the history gets copies of the detector's colors, and later
		// changes to one do not reach the other.
		historyDetector.colorMin = detector.colorMin;
		historyDetector.colorMax = detector.colorMax;

		Audio visualizer = Make("Visualizer", null).AddComponent<Audio>();
		visualizer.fpsController = fpsController;
		visualizer.audioBackground = music;
		visualizer.audioGhost = ghostController.ghostAudio;
		visualizer.updateIntervalNormal = 0.05f;
		visualizer.updateIntervalEnergySaving = 0.1f;
		visualizer.audioBackgroundColumns = Columns("MusicColumn", 8, main);
		visualizer.audioGhostColumns = Columns("GhostColumn", 8, main);
		visualizer.columnMaxScaleY = 1f;
		visualizer.colorBackgroundMin = Rgb(0f, 0f, 1f);
		visualizer.colorBackgroundMax = Rgb(0f, 1f, 1f);
		visualizer.colorGhostMin = Rgb(0.5f, 0f, 0.5f);
		visualizer.colorGhostMax = Rgb(1f, 0f, 1f);
		visualizer.volumeBGMin = 0.2f;
		visualizer.volumeBGMax = 1f;
		visualizer.spectrumMultiplierBG = 1f;
		visualizer.spectrumMultiplierGhost = 1f;

		// Makes six sensors, an accelerometer and a compass for each of X, Y and Z, each tracking
		// one axis. The compass multiplier of 0.02 scales its raw vector far below the
		// accelerometer's 1.
		foreach (string axis in new string[] { "X", "Y", "Z" })
		{
			foreach (bool isCompass in new bool[] { false, true })
			{
				Accelerometer sensor = Sprite((isCompass ? "Compass" : "Accelerometer") + axis, main).gameObject.AddComponent<Accelerometer>();
				sensor.isCompass = isCompass;
				sensor.trackX = axis == "X";
				sensor.trackY = axis == "Y";
				sensor.trackZ = axis == "Z";
				sensor.maxScaleY = 1.6f;
				sensor.multiplier = isCompass ? 0.02f : 1f;
			}
		}

		AdManager adManager = Make("AdManager", null).AddComponent<AdManager>();
		adManager.ghostController = ghost;
		adManager.interstitialData = new Uri(Path.Combine(dataFolder, "ghost_interstitial_new")).AbsoluteUri;
		adManager.debugResetAdfree = false;

		Store store = Make("Store", null).AddComponent<Store>();
		store.buttonPurchase = Button("ButtonPurchase", panelStore).gameObject;
		PurchaseButton purchaseButton = store.buttonPurchase.AddComponent<PurchaseButton>();
		purchaseButton.productId = "adfree";
		// This stub's purchase always fails, so a tap on ButtonPurchase always ends in
		// store.PurchaseFailure.
		purchaseButton.onPurchaseFailed = store.PurchaseFailure;
		store.adManager = adManager.gameObject;
		store.ghostController = ghost;
		store.panelStore = panelStore;
		store.panelMainScreen = main;
		Button("ButtonCloseStore", panelStore, store.OnButtonCloseStore);

		SocialManager socialManager = Make("SocialManager", null).AddComponent<SocialManager>();
		socialManager.wordHistory = wordHistory;

		PromoManager promoManager = Make("PromoManager", null).AddComponent<PromoManager>();
		promoManager.promoPopup = promoPopup;
		promoManager.promoURLAndroid = "http://promo.example/android-app";
		Button("ButtonPromote", promoPopup, promoManager.Promote);
		Button("ButtonPromoCancel", promoPopup, promoManager.Cancel);

		RatingSystem ratingSystem = Make("RatingSystem", null).AddComponent<RatingSystem>();
		ratingSystem.ratingPopup = ratingPopup;
		Button("ButtonRate", ratingPopup, ratingSystem.Rate);
		Button("ButtonRateCancel", ratingPopup, ratingSystem.Cancel);

		TakeScreenshot takeScreenshot = Make("TakeScreenshot", null).AddComponent<TakeScreenshot>();
		UILabel labelSaved = Label("LabelSaved", main, "Screenshot saved");
		labelSaved.alpha = 0f;
		takeScreenshot.tweenSaved = labelSaved.gameObject.AddComponent<TweenAlpha>();

		ButtonGeiger buttonGeiger = Button("ButtonGeiger", main).gameObject.AddComponent<ButtonGeiger>();
		buttonGeiger.geigerCounter = geigerCounter;
		buttonGeiger.spriteOn = "geiger_on";
		buttonGeiger.spriteOff = "geiger_off";
		// Points at the UIButton that Button() added to this same object.
		buttonGeiger.button = buttonGeiger.GetComponent<UIButton>();
		ButtonSounds buttonSounds = Button("ButtonSounds", main).gameObject.AddComponent<ButtonSounds>();
		buttonSounds.audioSourceGhosts = ghostController.ghostAudio;
		buttonSounds.audioSourceBackground = music;
		buttonSounds.audioEnabled = true;
		buttonSounds.spriteOn = "sound_on";
		buttonSounds.spriteOff = "sound_off";
		buttonSounds.button = buttonSounds.GetComponent<UIButton>();
		// A tap runs SwitchEnergySaving through the UIButton. The EnergyButton, sprite and label
		// on the same object are extra components with their own fields.
		EnergyButton energyButton = Button("ButtonEnergy", main, fpsController.SwitchEnergySaving).gameObject.AddComponent<EnergyButton>();
		energyButton.buttonSprite = energyButton.gameObject.AddComponent<UISprite>();
		energyButton.buttonLabel = Label("LabelEnergy", energyButton.gameObject);
		energyButton.buttonColorOff = Rgb(0.5f, 0.5f, 0.5f);
		energyButton.buttonColorOn = Rgb(0f, 0.8f, 0f);
		energyButton.buttonTextColorOff = Rgb(1f, 1f, 1f);
		energyButton.buttonTextColorOn = Rgb(0f, 0f, 0f);
		energyButton.fpsController = fpsController;
		// Both buttons get the same click sound and the same overlay and main-panel references, so
		// opening and closing share one setup.
		foreach (GameObject button in new GameObject[] { Button("ButtonSettings", main).gameObject, Button("ButtonCloseOverlay", overlay).gameObject })
		{
			button.AddComponent<UIPlaySound>().audioClip = click;
			ButtonOverlay buttonOverlay = button.AddComponent<ButtonOverlay>();
			buttonOverlay.overlay = overlay;
			buttonOverlay.mainPanel = main;
		}
		Button("ButtonStore", main, store.OnButtonOpenStore);
		Button("ButtonScreenshot", main, takeScreenshot.Screenshot);
		Button("ButtonShare", main, socialManager.MultiShareWords);
		Button("ButtonEVPUp", overlay, ghostController.IncreasePitchEVP);
		Button("ButtonEVPDown", overlay, ghostController.DecreasePitchEVP);
		Button("ButtonBGUp", overlay, ghostController.IncreasePitchBG);
		Button("ButtonBGDown", overlay, ghostController.DecreasePitchBG);
		Button("ButtonSignalUp", overlay, ghostController.IncreasePitchSignal);
		Button("ButtonSignalDown", overlay, ghostController.DecreasePitchSignal);

		UIButton hint = Button("Hint", main);
		hint.gameObject.AddComponent<UILabel>().text = "Tap to hide this hint";
		// DestroySelf has to exist before its DestroyNow can go into the list, so the handler is
		// added after Button returns.
		hint.onClick.Add(hint.gameObject.AddComponent<DestroySelf>().DestroyNow);
		ClosePanel closePanel = Button("ButtonCloseMessage", messagePanel).gameObject.AddComponent<ClosePanel>();
		closePanel.messagePanel = messagePanel;
		closePanel.GetComponent<UIButton>().onClick.Add(closePanel.Close);
		GameObject debugObject = Make("Debug", root);
		debugObject.AddComponent<DebugDisable>();
		Button("ButtonDebugStrength", debugObject, ghostController.DebugAddStrength);
		PositionAtBottom positionAtBottom = Sprite("BottomBar", main).gameObject.AddComponent<PositionAtBottom>();
		// The bar is positioned by moving its own object, with UIRoot supplying the height.
		positionAtBottom.bottom = positionAtBottom.gameObject;
		positionAtBottom.uiRoot = uiRoot;

		SaveSystem saveSystem = Make("SaveSystem", null).AddComponent<SaveSystem>();
		saveSystem.buttonSounds = buttonSounds.gameObject;
		saveSystem.buttonGeiger = buttonGeiger.gameObject;
		saveSystem.wordHistory = wordHistory;
		// SaveSystem and WordHistory reference each other, so this link is set after both exist.
		wordHistory.save = saveSystem;
	}
}
