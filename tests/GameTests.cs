/*
 * Tests the game end to end by building it with Program.Build against a prefs file unique to each
 * test instance, then driving it through text commands passed to Program.Execute, such as frames,
 * click, key, tilt, compass and quit. Each test checks results by finding engine objects by name
 * and by counting literal lines in the captured console output. The constructor redirects Console
 * to a StringWriter, and Dispose restores it and deletes the prefs file and its ".ads" companion.
 * Start clears the captured text, so Count only sees output from the latest build. Restart reuses
 * the same prefs file, which is how the tests check values kept across sessions.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the game as the example builds and runs it, from cleared player values kept in a
// file of its own.
public class GameTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new class instance for every test, so each test gets its own empty prefs path
	/// and never sees saved values from another test. Within one test, every Start and Restart
	/// reuses this same file.
	/// </summary>
	string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	/// <summary>
	/// Receives everything the game writes to Console. Count searches this text, for example for
	/// the "Device vibrates" lines.
	/// </summary>
	StringWriter output = new StringWriter();
	/// <summary>
	/// The writer that was active before the redirect, kept so Dispose can put it back.
	/// </summary>
	TextWriter console = Console.Out;

	public GameTests()
	{
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		// File.Delete does not throw for a missing file, so this is fine in tests that never saved
		// anything or never wrote an ads settings file.
		File.Delete(prefsFile);
		File.Delete(prefsFile + ".ads");
	}

	void Start(int width = 1080, int height = 1920)
	{
		// Clears the capture so counts are per session. After Restart, for example, Count("Ads
		// show a banner") only sees lines from the new build.
		output.GetStringBuilder().Clear();
		Program.Build(width, height, prefsFile);
	}

	// Quits as the player does, then starts again from the saved values and runs the first frame.
	void Restart()
	{
		// Quitting ends the running session before the next build reads the same prefs file.
		Run("quit");
		Start();
		// One frame lets the start-up code run before the test checks the restored labels, sprites
		// and popups.
		Run("frames 1");
	}

	static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Execute(command);
		}
	}

	static GameObject Find(string name)
	{
		// Returns null when no object has the name, which
		// SensorColumnsAreRemovedWithoutAnAccelerometer relies on. If several objects share a
		// name, the first is used.
		return Engine.objects.FirstOrDefault(go => go.name == name);
	}

	static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	int Count(string text)
	{
		// Regex.Escape makes the text match literally, so characters like '.' and '?' in the
		// counted lines carry no pattern meaning. Matches are counted without overlap.
		return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
	}

	// The ghost strength held where it is, with no events unless a test asks for them.
	static GhostController Ghost(float strength, float eventTreshold = 2f)
	{
		GhostController ghost = Get<GhostController>("GhostController");
		ghost.ghostStrength = strength;
		// With no move strength the strength stays fixed. The default threshold of 2 lies above
		// the 0 to 1 range the strength keeps, so it never crosses the threshold.
		ghost.ghostUpdateMoveStrength = 0f;
		ghost.eventTreshold = eventTreshold;
		return ghost;
	}

	// An event, then frames until its clip has ended and its word is out.
	static string GhostWord()
	{
		GhostController ghost = Ghost(0.6f);
		ghost.debugStartEvent = true;
		Run("frames 100");
		// words[0] is the newest entry, as the nine-word history test shows with its newest-first
		// order.
		return Get<WordHistory>("GhostController").words[0];
	}

	static AudioClip Tone(int bin)
	{
		// One second of audio: 8000 samples at 8000 Hz, amplitude 0.5, repeating bin full cycles
		// every 128 samples. That makes the frequency bin × 62.5 Hz, so Tone(4) is 250 Hz and
		// Tone(20) is 1250 Hz.
		float[] samples = Enumerable.Range(0, 8000).Select(i => 0.5f * (float)Math.Sin(2 * Math.PI * bin * i / 128)).ToArray();
		return new AudioClip("tone", samples, 8000);
	}

	// 1. Ghost events

	[Fact]
	public void GhostEventPlaysAClipFlickersVibratesAndThenShowsAWord()
	{
		Start();
		// Strength 0.9 is above the 0.3 threshold, so events can start by themselves. With the
		// chance set to zero, the one event seen in 365 frames is the forced one.
		GhostController ghost = Ghost(0.9f, 0.3f);
		ghost.chanceEventPercentage = 0f;
		Run("frames 365");
		Assert.True(ghost.ghostAudio.isPlaying);
		Assert.Contains(ghost.ghostAudio.clip, ghost.ghostClips);
		Assert.InRange(ghost.ghostAudio.pitch, 0.8f, 1.2f);
		// The single event has taken 0.1 off the strength (0.9 to 0.8). The next test zeroes
		// ghostEventCost so the strength stays at 0.9.
		Assert.Equal(0.8f, ghost.ghostStrength, 3);
		Assert.True(Get<LensCAAndDistortion>("Camera").enabled);
		Assert.Equal(1, Count("Device vibrates"));
		// After 200 more frames the flicker is off again, and the word picked from the list is
		// shown at full alpha.
		Run("frames 200");
		Assert.False(Get<LensCAAndDistortion>("Camera").enabled);
		UILabel label = Get<UILabel>("LabelGhostWord");
		Assert.Contains(label.text, ghost.wordPicker.wordList);
		Assert.Equal(1f, label.alpha);
	}

	[Fact]
	public void GhostEventsKeepTheGapFromTheLastEventAndAreForcedOnlyAfterTheMaximum()
	{
		Start();
		GhostController ghost = Ghost(0.9f, 0.3f);
		// At no cost and a 100 percent chance, events come as often as the gap allows: four within
		// 590 frames.
		ghost.ghostEventCost = 0f;
		ghost.chanceEventPercentage = 100f;
		Run("frames 590");
		Assert.Equal(4, Count("Device vibrates"));

		Start();
		ghost = Ghost(0.9f, 0.3f);
		ghost.chanceEventPercentage = 0f;
		// With chance zero, the debug event restarts the gap. No second event comes within 300
		// frames of it, but one does within the next 70, when the maximum gap forces it.
		Run("frames 300");
		ghost.debugStartEvent = true;
		Run("frames 300");
		Assert.Equal(1, Count("Device vibrates"));
		Run("frames 70");
		Assert.Equal(2, Count("Device vibrates"));

		Start();
		// Strength 0.25 stays below the 0.3 threshold, so in 600 frames no clip plays and the
		// label keeps its "..." placeholder.
		ghost = Ghost(0.25f, 0.3f);
		Run("frames 600");
		Assert.False(ghost.ghostAudio.isPlaying);
		Assert.Equal("...", Get<UILabel>("LabelGhostWord").text);
	}

	[Fact]
	public void GhostEventBelowTheFlickerTresholdNeitherFlickersNorVibrates()
	{
		Start();
		// At 0.4 the clip still plays, but the flicker threshold lies above 0.4 and at or below
		// the 0.8 to 0.9 used in the first test.
		GhostController ghost = Ghost(0.4f);
		ghost.debugStartEvent = true;
		Run("frames 2");
		Assert.True(ghost.ghostAudio.isPlaying);
		Assert.False(Get<LensCAAndDistortion>("Camera").enabled);
		Assert.Equal(0, Count("Device vibrates"));
	}

	[Fact]
	public void GhostStrengthWalksWithinZeroAndOne()
	{
		Start();
		GhostController ghost = Ghost(0.95f);
		// Full move strength makes the walk as large as it gets. Checking after each of 100
		// batches of 61 frames covers 6100 frames.
		ghost.ghostUpdateMoveStrength = 1f;
		for (int i = 0; i < 100; i++)
		{
			Run("frames 61");
			Assert.InRange(ghost.ghostStrength, 0f, 1f);
		}
	}

	// 2. Word history

	[Fact]
	public void WordHistoryShowsSavesAndRestoresTheWordsAndTappingTheLabelShowsTheNewest()
	{
		Start();
		Run("frames 1");
		string word = GhostWord();
		Assert.StartsWith(word + "\n", Get<UILabel>("LabelHistoryWords").text);
		// History entries are newest first and end with a newline. Times are in hh:mm:ss form.
		Assert.Matches(@"^\d\d:\d\d:\d\d\n", Get<UILabel>("LabelHistoryTimes").text);
		Restart();
		Assert.StartsWith(word + "\n", Get<UILabel>("LabelHistoryWords").text);
		// After a restart the history is restored but the ghost word label starts at "..." until
		// tapped.
		Assert.Equal("...", Get<UILabel>("LabelGhostWord").text);
		Run("click LabelGhostWord");
		Assert.Equal(word, Get<UILabel>("LabelGhostWord").text);
	}

	[Fact]
	public void WordHistoryKeepsTheNineNewestWordsAcrossARestart()
	{
		Start();
		Run("frames 1");
		WordHistory history = Get<WordHistory>("GhostController");
		// Ten words added and only nine kept, so "word0", the oldest, is dropped and the order
		// runs from word9 to word1.
		for (int i = 0; i < 10; i++)
		{
			history.AddWord("word" + i, "time" + i);
		}
		Restart();
		history = Get<WordHistory>("GhostController");
		Assert.Equal(Enumerable.Range(1, 9).Reverse().Select(i => "word" + i), history.words);
		Assert.Equal(Enumerable.Range(1, 9).Reverse().Select(i => "time" + i), history.times);
	}

	// 3. Detector display

	[Fact]
	public void DetectorColumnsFollowTheStrengthAndTheirMeanGoesToTheHistory()
	{
		Start();
		Ghost(0.8f);
		// 121 frames is about two seconds at 60 fps. Every column stays within 0.1 of the fixed
		// 0.8, and each label shows its column's scale to three decimals.
		Run("frames 121");
		for (int i = 0; i < 5; i++)
		{
			float scale = Find("DetectorColumn" + i).transform.localScale.y;
			Assert.InRange(scale, 0.7f, 0.9f);
			Assert.Equal(scale, float.Parse(Get<UILabel>("LabelStrength" + i).text), 3);
		}
		float average = float.Parse(Get<UILabel>("LabelAverage").text);
		Assert.InRange(average, 0.7f, 0.9f);
		Assert.InRange(Find("LineAverage").transform.localPosition.y, 50f, 170f);
		Assert.InRange(Find("HistoryBar0").transform.localScale.y, 0.7f, 0.9f);
		// HistoryBar0 holds the newest mean, and HistoryBar9 has not been filled yet, so its scale
		// is still zero.
		Assert.Equal(0f, Find("HistoryBar9").transform.localScale.y);
	}

	// 4. Audio visualizer

	[Fact]
	public void MusicFadesInToTheStrengthsVolumeAndColumnsFollowTheSpectra()
	{
		Start();
		GhostController ghost = Ghost(0.5f);
		// The music plays a bin-20 tone and the ghost loops a bin-4 tone, so each visualizer
		// should light just one column.
		Get<AudioSource>("Music").clip = Tone(20);
		ghost.ghostAudio.clip = Tone(4);
		ghost.ghostAudio.loop = true;
		ghost.ghostAudio.Play();
		Run("frames 200");
		// After 200 frames the music has not faded in yet. By frame 500 it reaches 0.6 at strength
		// 0.5, and at strength 1 it jumps to 1 within a single frame.
		Assert.Equal(0f, Get<AudioSource>("Music").volume);
		Assert.Equal(0f, Find("MusicColumn2").transform.localScale.y);
		Run("frames 300");
		Assert.Equal(0.6f, Get<AudioSource>("Music").volume, 3);
		Assert.Equal(0.5f, Find("MusicColumn2").transform.localScale.y, 2);
		Assert.Equal(0.5f, Find("GhostColumn7").transform.localScale.y, 2);
		for (int i = 0; i < 7; i++)
		{
			// i < 2 ? i : i + 1 maps 0 to 6 onto columns 0, 1, 3, 4, 5, 6, 7, skipping column 2,
			// the one the tone lights.
			Assert.Equal(0f, Find("MusicColumn" + (i < 2 ? i : i + 1)).transform.localScale.y, 2);
			Assert.Equal(0f, Find("GhostColumn" + i).transform.localScale.y, 2);
		}
		ghost.ghostStrength = 1f;
		Run("frames 1");
		Assert.Equal(1f, Get<AudioSource>("Music").volume);
	}

	// 5. Sensor columns

	[Fact]
	public void SensorColumnsShowEachAxisOfTheAccelerometerAndTheCompass()
	{
		Start();
		// Scales are not the raw readings. The negative Y shows as 0.25, Z = 3 shows as 1.6, and
		// the compass values 10 and -40 show as 0.2 and 0.8.
		Run("tilt 0.5 -0.25 3", "compass 10 -40 0", "frames 1");
		Assert.Equal(0.5f, Find("AccelerometerX").transform.localScale.y);
		Assert.Equal(0.25f, Find("AccelerometerY").transform.localScale.y);
		Assert.Equal(1.6f, Find("AccelerometerZ").transform.localScale.y);
		Assert.Equal(0.2f, Find("CompassX").transform.localScale.y, 3);
		Assert.Equal(0.8f, Find("CompassY").transform.localScale.y, 3);
	}

	[Fact]
	public void SensorColumnsAreRemovedWithoutAnAccelerometer()
	{
		Start();
		// Support is switched off after the build but before the first frame, and that frame
		// removes both the accelerometer and the compass columns.
		SystemInfo.supportsAccelerometer = false;
		Run("frames 1");
		Assert.Null(Find("AccelerometerX"));
		Assert.Null(Find("CompassZ"));
	}

	// 6. Geiger counter

	static int GeigerClicks(int frames)
	{
		AudioSource source = Get<AudioSource>("GeigerCounter");
		int clicks = 0;
		for (int i = 0; i < frames; i++)
		{
			bool wasPlaying = source.isPlaying;
			Run("frames 1");
			// A click counts once, on the frame its sound goes from silent to playing, however
			// many frames it lasts.
			clicks += !wasPlaying && source.isPlaying ? 1 : 0;
		}
		return clicks;
	}

	[Fact]
	public void GeigerCounterClicksAndItsSwitchIsKept()
	{
		Start();
		Ghost(0.8f);
		// About 30 clicks in 300 frames at strength 0.8. Switching off gives none, and the off
		// state and its sprite survive the restart.
		Assert.InRange(GeigerClicks(300), 28, 33);
		Run("click ButtonGeiger");
		Assert.Equal("geiger_off", Get<UIButton>("ButtonGeiger").normalSprite);
		Assert.Equal(0, GeigerClicks(300));
		Restart();
		Ghost(0.8f);
		Assert.Equal(0, GeigerClicks(300));
		Assert.Equal("geiger_off", Get<UIButton>("ButtonGeiger").normalSprite);
		Run("click ButtonGeiger");
		Assert.Equal("geiger_on", Get<UIButton>("ButtonGeiger").normalSprite);
		Assert.NotEqual(0, GeigerClicks(300));
	}

	[Fact]
	public void GeigerCounterClicksFasterPastEachTreshold()
	{
		Start();
		GhostController ghost = Ghost(0.1f);
		Assert.Equal(0, GeigerClicks(300));
		ghost.ghostStrength = 0.5f;
		// In 300 frames: no clicks at 0.1, 9 to 10 at 0.5, and 26 to 28 at 0.7.
		Assert.InRange(GeigerClicks(300), 9, 10);
		ghost.ghostStrength = 0.7f;
		Assert.InRange(GeigerClicks(300), 26, 28);
	}

	// 7. Sound switch

	[Fact]
	public void SoundSwitchMutesTheMusicAndTheGhostAndIsKept()
	{
		Start();
		Run("frames 1", "click ButtonSounds");
		Assert.True(Get<AudioSource>("Music").mute);
		// The ghost's AudioSource sits on the GhostController object.
		Assert.True(Get<AudioSource>("GhostController").mute);
		Assert.Equal("sound_off", Get<UIButton>("ButtonSounds").normalSprite);
		Restart();
		Assert.True(Get<AudioSource>("Music").mute);
		Assert.Equal("sound_off", Get<UIButton>("ButtonSounds").normalSprite);
		Run("click ButtonSounds");
		Assert.False(Get<AudioSource>("Music").mute);
		Assert.False(Get<AudioSource>("GhostController").mute);
		Assert.Equal("sound_on", Get<UIButton>("ButtonSounds").normalSprite);
	}

	// 8. Energy saving

	[Fact]
	public void EnergySavingRunsAtThirtyFramesShowsItAndIsKept()
	{
		Start();
		Run("frames 40");
		// Reads "60.00" after 40 frames. In energy saving mode it reads "30.00", and the battery
		// symbol and label show the mode.
		Assert.Equal("60.00", Get<UILabel>("LabelFPS").text);
		Assert.False(Find("BatterySymbol").activeSelf);
		Run("click ButtonEnergy", "frames 30");
		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal("30.00", Get<UILabel>("LabelFPS").text);
		Assert.True(Find("BatterySymbol").activeSelf);
		Assert.Equal("Energy Saving Mode: ON", Get<UILabel>("LabelEnergy").text);
		Assert.Equal(Get<EnergyButton>("ButtonEnergy").buttonColorOn, Get<UISprite>("ButtonEnergy").color);
		Restart();
		Assert.Equal(30, Application.targetFrameRate);
		Run("click ButtonEnergy", "frames 1");
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("Energy Saving Mode: OFF", Get<UILabel>("LabelEnergy").text);
	}

	// 9. Pitch settings

	[Fact]
	public void PitchButtonsSetTheLabelsAndSourcesAndAreKept()
	{
		Start();
		// Negative steps show with a trailing space ("-1 "). The asserted pitches fit steps of
		// 0.025: Music 1 − 0.025 = 0.975 at BG −1, and Geiger 0.8 + 0.025 = 0.825 at Signal +1.
		Run("frames 1", "click ButtonSettings", "click ButtonEVPUp", "click ButtonEVPUp", "click ButtonBGDown", "click ButtonSignalUp");
		Assert.Equal("2", Get<UILabel>("LabelEVP").text);
		Assert.Equal("-1 ", Get<UILabel>("LabelBG").text);
		Assert.Equal("1", Get<UILabel>("LabelSignal").text);
		Assert.Equal(0.975f, Get<AudioSource>("Music").pitch, 4);
		Assert.Equal(0.825f, Get<AudioSource>("GeigerCounter").pitch, 4);
		Restart();
		Assert.Equal("2", Get<UILabel>("LabelEVP").text);
		Assert.Equal(0.975f, Get<AudioSource>("Music").pitch, 4);
		Assert.Equal(0.825f, Get<AudioSource>("GeigerCounter").pitch, 4);
	}

	[Fact]
	public void PitchStepsStayWithinTheirBoundsAndMoveTheVoiceRange()
	{
		Start();
		Run("frames 1", "click ButtonSettings");
		foreach (string setting in new string[] { "EVP", "BG", "Signal" })
		{
			// Seven ups from 0 stop at 5, and twelve downs stop at −5. This leaves Music at 1 − 5
			// × 0.025 = 0.875 and Geiger at 0.8 − 0.125 = 0.675.
			for (int i = 0; i < 7; i++)
			{
				Run("click Button" + setting + "Up");
			}
			Assert.Equal("5", Get<UILabel>("Label" + setting).text);
			for (int i = 0; i < 12; i++)
			{
				Run("click Button" + setting + "Down");
			}
			Assert.Equal("-5 ", Get<UILabel>("Label" + setting).text);
		}
		Assert.Equal(0.875f, Get<AudioSource>("Music").pitch, 4);
		Assert.Equal(0.675f, Get<AudioSource>("GeigerCounter").pitch, 4);
		GhostController ghost = Ghost(0.4f);
		for (int i = 0; i < 20; i++)
		{
			// With EVP at −5, the 0.8 to 1.2 range from the first test moves down by 0.125 to
			// 0.675 to 1.075.
			ghost.GhostEvent();
			Assert.InRange(ghost.ghostAudio.pitch, 0.675f, 1.075f);
		}
	}

	// 10. Ads

	void SettingsFile(string text)
	{
		File.WriteAllText(prefsFile + ".ads", text);
		// Points the AdManager at the file beside the prefs through a file URI. Dispose deletes
		// that file.
		Get<AdManager>("AdManager").interstitialData = new Uri(prefsFile + ".ads").AbsoluteUri;
	}

	void CloseOverlayAfter(int frames)
	{
		Run("frames " + frames, "click ButtonSettings", "click ButtonCloseOverlay");
	}

	[Fact]
	public void AdsShowABannerAndAnInterstitialOnClosingTheOverlayAfterTheInterval()
	{
		Start();
		Run("frames 1");
		// With default settings, no interstitial by frame 1700 but one by frame 1900. The count
		// then starts over, so another 1900 frames are needed for the second.
		Assert.Equal(1, Count("Ads show a banner at the bottom"));
		CloseOverlayAfter(1700);
		Assert.Equal(0, Count("Ads show an interstitial"));
		CloseOverlayAfter(200);
		Assert.Equal(1, Count("Ads show an interstitial"));
		CloseOverlayAfter(1700);
		Assert.Equal(1, Count("Ads show an interstitial"));
		CloseOverlayAfter(200);
		Assert.Equal(2, Count("Ads show an interstitial"));
	}

	[Fact]
	public void AdsTakeTheirIntervalAndSwitchesFromTheSettingsFile()
	{
		Start();
		// With this file, one interstitial comes within the first 1320 frames, far sooner than
		// with the defaults. The next file gives none in 400.
		SettingsFile("1,1,0,5");
		CloseOverlayAfter(320);
		CloseOverlayAfter(1000);
		Assert.Equal(1, Count("Ads show an interstitial"));

		Start();
		SettingsFile("1,0,1,5");
		CloseOverlayAfter(400);
		Assert.Equal(0, Count("Ads show an interstitial"));

		Start();
		// A missing file logs one "WWW Error" and stops interstitials for 1900 frames. One still
		// appears within the following 12600.
		Get<AdManager>("AdManager").interstitialData = new Uri(prefsFile + ".none").AbsoluteUri;
		CloseOverlayAfter(1900);
		Assert.Equal(1, Count("WWW Error"));
		Assert.Equal(0, Count("Ads show an interstitial"));
		CloseOverlayAfter(12600);
		Assert.Equal(1, Count("Ads show an interstitial"));
	}

	// 11. Navigation and screen

	[Fact]
	public void PanelsCloseTheHintRemovesItselfTheScreenStaysAwakeAndTheBarSitsAtTheBottom()
	{
		Start(1080, 1920);
		Run("frames 1", "click ButtonCloseMessage", "click Hint", "frames 1");
		Assert.False(Find("MessagePanel").activeSelf);
		Assert.Null(Find("Hint"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// -960 is half the 1920 screen height, the bottom edge.
		Assert.Equal(-960f, Find("BottomBar").transform.localPosition.y);
	}

	[Fact]
	public void BackKeyClosesTheOverlayAndQuitsFromTheMainScreen()
	{
		Start();
		Run("frames 1", "click ButtonSettings", "frames 1");
		Assert.True(Find("Overlay").activeSelf);
		Run("key Escape", "frames 1");
		Assert.False(Find("Overlay").activeSelf);
		Assert.True(Find("PanelMainScreen").activeSelf);
		// The tap on ButtonSettings, then the back key.
		Assert.Equal(2, Count("Sound plays GeigerClick"));
		Assert.True(Engine.running);
		// The back key on the main screen stops the engine. The following Start finds
		// energy_saving in the prefs, so the setting was stored before quitting.
		Run("click ButtonEnergy", "key Escape", "frames 1");
		Assert.False(Engine.running);
		Start();
		Assert.True(PlayerPrefs.HasKey("energy_saving"));
	}

	[Fact]
	public void DebugObjectsAreHiddenOnlyInReleaseBuilds()
	{
		Start();
		Run("frames 1");
		Assert.True(Find("ButtonDebugStrength").activeInHierarchy);
		GhostController ghost = Ghost(0.5f);
		Run("click ButtonDebugStrength");
		// The debug button adds 0.1 to the fixed strength.
		Assert.Equal(0.6f, ghost.ghostStrength, 4);
		Start();
		Debug.isDebugBuild = false;
		Run("frames 1");
		Assert.False(Find("ButtonDebugStrength").activeInHierarchy);
		Assert.Equal(0, Count("Ads show the mediation test suite"));
	}

	// 12. Store

	[Fact]
	public void StoreOpensClosesAndAnUnpaidPurchaseFails()
	{
		Start();
		Run("frames 1", "click ButtonStore");
		Assert.True(Find("PanelStore").activeSelf);
		Assert.False(Find("PanelMainScreen").activeSelf);
		Run("click ButtonCloseStore");
		Assert.False(Find("PanelStore").activeSelf);
		Assert.True(Find("PanelMainScreen").activeSelf);
		// An unpaid purchase logs a failure, closes the store, keeps the button and stores no
		// adfree key.
		Run("click ButtonStore", "click ButtonPurchase");
		Assert.Equal(1, Count("Purchase failed"));
		Assert.False(Find("PanelStore").activeSelf);
		Assert.True(Find("PanelMainScreen").activeSelf);
		Assert.True(Find("ButtonPurchase").activeSelf);
		Assert.False(PlayerPrefs.HasKey("adfree"));
	}

	[Fact]
	public void PurchaseRemovesTheButtonAndTheAdsAndGivesTheLargerWordListAlsoAtTheNextStart()
	{
		Start();
		Run("frames 1");
		Assert.Equal("60", Get<UILabel>("LabelWordCount").text);
		// Called directly to act as a paid purchase: the banner hides, the button goes away and
		// the word count goes from 60 to 130.
		Get<Store>("Store").PurchaseSuccessful();
		Assert.Equal(1, Count("Ads hide the banner"));
		Assert.False(Find("ButtonPurchase").activeSelf);
		Assert.Equal("130", Get<UILabel>("LabelWordCount").text);
		// 2000 frames is past the 1900 that shows an interstitial without the purchase.
		CloseOverlayAfter(2000);
		Assert.Equal(0, Count("Ads show an interstitial"));
		Restart();
		// Start cleared the output, so this count covers only the new session, which shows no
		// banner.
		Assert.Equal(0, Count("Ads show a banner"));
		Assert.False(Find("ButtonPurchase").activeSelf);
		Assert.Equal("130", Get<UILabel>("LabelWordCount").text);
		CloseOverlayAfter(2000);
		Assert.Equal(0, Count("Ads show an interstitial"));
	}

	// 13. and 14. Promo and rating popups

	[Fact]
	public void PromoPopupComesOnTheSecondStartAndNotAfterThePromotionWasOpened()
	{
		Start();
		Run("frames 1");
		Assert.False(Find("PromoPopup").activeSelf);
		Restart();
		Assert.True(Find("PromoPopup").activeSelf);
		Run("click ButtonPromote");
		Assert.False(Find("PromoPopup").activeSelf);
		Assert.Equal(1, Count("Browser opens http://promo.example/android-app"));
		// Counts the third to sixth starts, none of which brings the popup back once the promotion
		// has been opened.
		for (int i = 3; i <= 6; i++)
		{
			Restart();
		}
		Assert.False(Find("PromoPopup").activeSelf);
	}

	[Fact]
	public void RatingPopupComesOnTheSecondStartAndNotAfterRating()
	{
		Start();
		Run("frames 1");
		Restart();
		Assert.True(Find("RatingPopup").activeSelf);
		Run("click ButtonRate");
		Assert.False(Find("RatingPopup").activeSelf);
		// The market link carries the app id set on the RatingSystem component.
		Assert.Equal(1, Count("Browser opens market://details?id=" + Get<RatingSystem>("RatingSystem").androidAppID));
		Restart();
		Restart();
		Assert.False(Find("RatingPopup").activeSelf);
	}

	[Fact]
	public void PopupsComeOnTheirListedStartCountsUntilCancelled()
	{
		string promo = string.Empty;
		string rating = string.Empty;
		Start();
		Run("frames 1");
		for (int start = 1; start <= 11; start++)
		{
			// Records which start numbers show each popup. Both can show on the same start (2, 6,
			// 10), and cancelling keeps the schedule running.
			promo += Find("PromoPopup").activeSelf ? start + " " : string.Empty;
			rating += Find("RatingPopup").activeSelf ? start + " " : string.Empty;
			Run("click ButtonPromoCancel", "click ButtonRateCancel");
			Assert.False(Find("PromoPopup").activeSelf || Find("RatingPopup").activeSelf);
			Restart();
		}
		Assert.Equal("2 6 10 ", promo);
		Assert.Equal("2 4 6 8 10 ", rating);
	}

	// 15. Screenshot

	[Fact]
	public void ScreenshotIsSavedAndTheNoticePlays()
	{
		Directory.CreateDirectory("Ghost Hunting Tools");
		// The folder is relative to the working directory. Deleting an earlier file first makes
		// Exists prove a new save.
		File.Delete(Path.Combine("Ghost Hunting Tools", "GhostHuntingTools.jpg"));
		Start();
		Run("frames 60");
		Assert.Equal(0f, Get<UILabel>("LabelSaved").alpha);
		Run("click ButtonScreenshot");
		Assert.True(File.Exists(Path.Combine("Ghost Hunting Tools", "GhostHuntingTools.jpg")));
		Run("frames 30");
		// The notice fades in: about half alpha after 30 frames and full after 60.
		Assert.InRange(Get<UILabel>("LabelSaved").alpha, 0.4f, 0.6f);
		Run("frames 30");
		Assert.Equal(1f, Get<UILabel>("LabelSaved").alpha, 3);
	}

	// 16. Share

	[Fact]
	public void ShareHandsTheWordListAndTheAppLinkToTheShareSheet()
	{
		Start();
		Run("frames 1");
		string word = GhostWord();
		Run("click ButtonShare");
		Assert.Equal(1, Count("Share sheet opens with: " + word + " http://share.example/android-app"));
	}

	// 17. Camera size

	[Fact]
	public void CameraSizeComesFromTheResolutionTable()
	{
		Start(800, 1232);
		Run("frames 1");
		// 800 by 1232 is an entry in the table, giving size 0.87.
		Assert.Equal(0.87f, Get<Camera>("UICamera").orthographicSize);
	}

	[Fact]
	public void CameraSizeIsTheDefaultForScreensNotInTheTable()
	{
		Start(1920, 1080);
		Run("frames 1");
		Assert.Equal(1f, Get<Camera>("UICamera").orthographicSize);
		// A landscape 1920 by 1080 screen is not in the table, so the size falls back to 1 and the
		// default flag is set.
		Assert.True(Get<CameraSizeSelector>("UICamera").cameraSizeDefaultSet);
		// A release build ignores DebugMode, so the default still applies.
		Start(1920, 1080);
		Get<CameraSizeSelector>("UICamera").DebugMode = true;
		Debug.isDebugBuild = false;
		Run("frames 1");
		Assert.Equal(1f, Get<Camera>("UICamera").orthographicSize);
	}
}
