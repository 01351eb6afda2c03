// The example host: it plays Unity's part for the scripts of src/ on the stand-in of stubs/. It
// builds the three scenes as their scene files would hold them, runs 60 frames a second and
// presses the buttons that the lines typed on standard input name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Length of one frame in seconds; "wait 0.1" becomes Math.Round(0.1 / (1/60)) = 6 frames and
	/// "wait 4.9" becomes 294.
	/// </summary>
	const float frame = 1f / 60;
	// what the player can see: the panels and markers that the screen line reports when shown
	static List<GameObject> shown = new List<GameObject> ();
	/// <summary>
	/// The nine level locks of the menu scene, which Menu sets and Screen lists; Screen reads it
	/// only when scene 2 is not open.
	/// </summary>
	static GameObject[] levelLocks;

	/// <summary>
	/// Prints the opening screen, then Do's message or the new screen for each line; the loop stops
	/// at end of input or once Application.Quit has set Engine.quit.
	/// </summary>
	public static void Main ()
	{
		Start ();
		Console.WriteLine (Screen ());
		string line;
		// Engine.quit is tested before the next read, so a quit button ends the host without
		// waiting for more input.
		while (!Engine.quit && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Do (line) ?? Screen ());
	}

	// Lists the scenes as Unity's build settings do, opens scene 0 and runs its first frame
	public static void Start ()
	{
		// Cleared first because the tests call Start once per test; the order of Add fixes each
		// scene's build index, which LoadLevel(int) and Screen's test for scene 2 rely on.
		Engine.scenes.Clear ();
		Engine.scenes.Add (("MainMenu", () => Menu (false)));
		Engine.scenes.Add (("LevelSelection", () => Menu (true)));
		Engine.scenes.Add (("Level", Level));
		Engine.Load (0);
		Engine.Frame (frame);
	}

	// Carries out one typed line; returns what to print when the line names nothing in the open scene
	public static string Do (string line)
	{
		// Repeated spaces give no empty words, and a blank line returns null so the caller prints
		// the screen.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return null;
		if (words [0] == "wait") {
			frames ((int) Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / frame));
			return null;
		}
		if (words [0] == "slider") {
			var slider = Object.FindObjectsOfType<Slider> ().FirstOrDefault ();
			if (slider == null)
				return "no slider on screen";
			// The value is set as the frame's input, after Start and before Update, so its owner
			// sees it in that frame's Update.
			frames (1, () => slider.value = float.Parse (words [1], CultureInfo.InvariantCulture));
			return null;
		}
		if (words [0] == "trigger") {
			// The rest of the line is the object's name, so "trigger Crate" looks for the crate
			// that Level builds.
			var name = string.Join (" ", words.Skip (1));
			var target = GameObject.Find (name);
			var player = GameObject.FindGameObjectWithTag ("Player");
			if (target == null || player == null)
				return "no " + name + " for the Player to drive into in this scene";
			// Calls OnTriggerEnter on each behaviour of the target that declares it, passing the
			// Player's Collider.
			frames (1, () => target.SendMessage ("OnTriggerEnter", player.GetComponent<Collider> ()));
			return null;
		}
		// Any other first word names a button: a public method declared on the behaviour's own
		// class, not inherited, whose parameter count equals the number of further words; active
		// behaviours are searched in creation order and the first match wins.
		foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) {
			var m = b.GetType ().GetMethods ().FirstOrDefault (m => m.Name == words [0] && m.DeclaringType == b.GetType () && m.GetParameters ().Length == words.Length - 1);
			if (m == null)
				continue;
			// Each parameter is converted from the second word with invariant culture, so
			// "levelselection 4" passes 4 and "leftRight left" passes "left".
			var args = m.GetParameters ().Select (p => Convert.ChangeType (words [1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			// Deferred to the next frame's input slot, between Start and Update, as a button press
			// would be.
			frames (1, () => m.Invoke (b, args));
			return null;
		}
		return "no button calls " + line + " in this scene";
	}

	// Runs n frames, the first with the input; a scene that opens gets its first frame too
	static void frames (int n, Action input = null)
	{
		// A load asked for during these frames happens at the end of a frame, after that frame's
		// Start calls, and raises Engine.loads.
		int loads = Engine.loads;
		for (int i = 0; i < n; i++)
			Engine.Frame (frame, i == 0 ? input : null);
		// One more frame lets the new scene's behaviours run Start, so the next command or screen
		// finds their instances set.
		if (Engine.loads != loads)
			Engine.Frame (frame);
	}

	// What the player now sees
	public static string Screen ()
	{
		// Only shown objects active in the hierarchy are named, so a marker under a hidden panel
		// is left out.
		string text = Engine.scenes [Engine.scene].name + ": " + string.Join (" ", shown.Where (g => g.activeInHierarchy).Select (g => g.name));
		// The level line adds the video's info text, the three chances as on/off, and the objects
		// holding Destruction plus every copy whose name ends in "(Clone)".
		if (Engine.scene == 2) {
			var over = GameObject.FindGameObjectWithTag ("Player").GetComponent<gameOver> ();
			return text + " | info \"" + Object.FindObjectsOfType<RewardedVideo_Admob> () [0].infoText.text + "\" | chances " + string.Join (" ", new[] { over.chanceOne, over.chanceTwo, over.chanceThree }.Select (c => c ? "on" : "off"))
				+ " | objects " + string.Join (" ", Object.FindObjectsOfType<Destruction> ().Select (d => d.gameObject.name).Concat (Object.FindObjectsOfType<Transform> ().Where (t => t.gameObject.name.EndsWith ("(Clone)")).Select (t => t.gameObject.name)));
		}
		var menu = gamecomplete.instance;
		// The first truck whose own active flag is set is the one on show.
		var truck = menu.Trucks.transform.Cast<Transform> ().First (t => t.gameObject.activeSelf).gameObject;
		return text + (AudioListener.pause ? " | sound off" : "") + "\n  " + menu.ScoreText.text + " | " + truck.name + (menu.playButtonTruck.activeSelf ? " play" : "") + (menu.BuyButton.activeSelf ? " buy" : "")
			+ " | Locks " + string.Join (" ", menu.Locks.Where (l => l.activeSelf).Select (l => l.name.Substring (4)))
			+ " | locked levels " + string.Join (" ", levelLocks.Where (l => l.activeSelf).Select (l => l.name.Substring (5, 2).TrimStart ('0')))
			+ " | camera " + menu.mainCamera.transform.position;
	}

	/// <summary>
	/// show adds the object to the list Screen reports; active sets the object's own flag only.
	/// </summary>
	static GameObject make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true, bool show = false)
	{
		var g = new GameObject (name);
		g.transform.parent = parent;
		g.transform.position = new Vector3 (x, y, z);
		g.SetActive (active);
		if (show)
			shown.Add (g);
		return g;
	}

	static GameObject panel (string name, Transform canvas, bool active = false) { return make (name, canvas, active: active, show: true); }

	// Scenes 0 "MainMenu" and 1 "LevelSelection", which opens on level selection
	static void Menu (bool levelcheck)
	{
		shown.Clear ();
		make ("AdsManager").AddComponent<AdsManager> ();
		var canvas = make ("Canvas").transform;
		// maincam keeps this pose as home in its Start; the tests expect the camera back at (0, 3,
		// -12) after a back press.
		var camera = make ("Main Camera", x: 0, y: 3, z: -12);
		camera.AddComponent<maincam> ();
		var menu = make ("GameController").AddComponent<gamecomplete> ();
		menu.levelcheck = levelcheck;
		menu.mainPanel = panel ("MainPanel", canvas);
		menu.TruckSelectionPanel = panel ("TruckSelectionPanel", canvas);
		menu.LevelSelectionPanel = panel ("LevelSelectionPanel", canvas);
		menu.LevelSelectionPanel.transform.position = new Vector3 (0, 10, 10);
		menu.shopPanel = panel ("ShopPanel", canvas);
		menu.quitPanel = panel ("QuitPanel", canvas);
		menu.settingPanel = panel ("SettingPanel", canvas);
		menu.notEnoughCoinsPanel = panel ("NotEnoughCoinsPanel", canvas);
		menu.LoadingScreenPanel = panel ("LoadingScreenPanel", canvas);
		// Lock1 to Lock10 sit under the level selection panel, so they hide with it.
		menu.Locks = Enumerable.Range (1, 10).Select (i => make ("Lock" + i, menu.LevelSelectionPanel.transform)).ToArray ();
		var levels = make ("LevelSelection").AddComponent<LevelSelection> ();
		// Range(2, 9) yields 2 to 10, giving level02L to level10L, which the next statement hands
		// to LevelSelection in that order.
		var locks = levelLocks = Enumerable.Range (2, 9).Select (i => make ("level" + i.ToString ("00") + "L", menu.LevelSelectionPanel.transform)).ToArray ();
		(levels.level02L, levels.level03L, levels.level04L, levels.level05L, levels.level06L, levels.level07L, levels.level08L, levels.level09L, levels.level10L) = (locks [0], locks [1], locks [2], locks [3], locks [4], locks [5], locks [6], locks [7], locks [8]);
		menu.playButtonTruck = make ("PlayTruckButton", menu.TruckSelectionPanel.transform);
		menu.BuyButton = make ("BuyButton", menu.TruckSelectionPanel.transform, active: false);
		menu.lockButton1 = make ("LockButton1", menu.TruckSelectionPanel.transform);
		menu.lockButton2 = make ("LockButton2", menu.TruckSelectionPanel.transform);
		menu.lockButton3 = make ("LockButton3", menu.TruckSelectionPanel.transform);
		menu.ScoreText = make ("ScoreText", canvas).AddComponent<Text> ();
		// One price per truck by index, so truck 1 costs 300.
		menu.TruckPrices = new List<int> { 0, 300, 600, 900 };
		menu.Car_models = make ("Car_models", show: true);
		menu.Trucks = make ("Trucks");
		// Four models 10 units apart on x, turning alternately, each paired with a Truck child at
		// the same x that looks at it; only Truck0 starts active.
		for (int i = 0; i < 4; i++) {
			var model = make ("TruckModel" + i, menu.Car_models.transform, x: i * 10);
			model.AddComponent<CarRotation> ().clockWise = i % 2 == 0;
			make ("Truck" + i, menu.Trucks.transform, x: i * 10, y: 2, z: -6, active: i == 0).AddComponent<lookat> ().target = model;
		}
		menu.mainCamera = camera;
		menu.slideSound = make ("SoundSlider", menu.settingPanel.transform).AddComponent<Slider> ();
		menu.slideSound.value = 1;
		menu.levelpos = make ("LevelPos", x: 0, y: 8, z: 2);
		menu.steeringControlBtn = make ("SteeringButton", menu.settingPanel.transform);
		menu.buttonsControlBtn = make ("ButtonsButton", menu.settingPanel.transform);
		menu.tiltcontrolbtn = make ("TiltButton", menu.settingPanel.transform);
		menu.steeringControlBtn1 = make ("SteeringChosen", menu.settingPanel.transform, show: true);
		menu.buttonsControlBtn1 = make ("ButtonsChosen", menu.settingPanel.transform, show: true);
		menu.tiltcontrolbtn1 = make ("TiltChosen", menu.settingPanel.transform, show: true);
	}

	// Scene 2, the level, on the save-me screen that a crash leads to
	static void Level ()
	{
		shown.Clear ();
		var canvas = make ("Canvas").transform;
		var manager = make ("GameManager").AddComponent<gamemanager> ();
		// The level opens on the save-me panel, with the game and fail panels hidden.
		manager.SaveMePanel = panel ("SaveMePanel", canvas, true);
		manager.GamePanel = panel ("GamePanel", canvas);
		manager.failPanel = panel ("FailPanel", canvas);
		var player = make ("Truck", y: 1);
		// The "Player" tag is how Do's trigger command and Screen find this object, whose Collider
		// the trigger passes on.
		player.tag = "Player";
		player.AddComponent<gameOver> ();
		player.AddComponent<Collider> ();
		var video = make ("RewardedVideo").AddComponent<RewardedVideo_Admob> ();
		video.infoText = make ("InfoText", manager.SaveMePanel.transform).AddComponent<Text> ();
		// LoadAd fails on an empty id, which one test sets on purpose.
		video.rewardedVideoID = "rewarded-video-unit";
		make ("Crate", x: 20, y: 0.5f).AddComponent<Destruction> ().DestructibleObjet = make ("CrateBroken", active: false);
	}
}
