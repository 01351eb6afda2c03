/*
 * Drives the menu scenes through Program.Do as a player's presses and checks gamecomplete's
 * panels, trucks, camera, saved prefs and printed ad and link lines. Each test calls start, which
 * clears the saved prefs and sets only those given, so money, owned trucks and finished levels
 * come from its arguments alone. Wait lines give the camera and the delayed loads time to finish.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Host
{
	gamecomplete menu => gamecomplete.instance;

	[Fact]
	public void menu_opens_on_saved_progress_and_scene_buttons_open_scenes ()
	{
		// With 500 money and level 3 saved, the first three level locks hide and the fourth shows.
		start (("TotalMoney", 500), ("level", 3));
		Assert.True (menu.mainPanel.activeSelf);
		Assert.Equal ("$500", menu.ScoreText.text);
		Assert.Equal (new[] { false, false, false, true }, menu.Locks.Take (4).Select (l => l.activeSelf));
		Assert.False (menu.steeringControlBtn1.activeSelf || menu.buttonsControlBtn1.activeSelf || menu.tiltcontrolbtn1.activeSelf);
		Assert.Equal ("ad: banner at top\n", output.ToString ());
		Assert.Equal (1, PlayerPrefs.GetInt ("Truck0"));
		press ("Levelselection");
		Assert.Equal (1, Engine.scene);
		Assert.True (menu.LevelSelectionPanel.activeSelf && !menu.mainPanel.activeSelf);
		press ("MainMenu");
		Assert.Equal (0, Engine.scene);
		Assert.True (menu.mainPanel.activeSelf);
	}

	[Fact]
	public void panel_buttons_move_between_panels_and_quit ()
	{
		start ();
		var panels = new[] { menu.mainPanel, menu.settingPanel, menu.shopPanel, menu.quitPanel, menu.TruckSelectionPanel, menu.LevelSelectionPanel };
		// Each line is paired with the one panel expected to be active, so back from level
		// selection returns to truck selection, not the main panel.
		foreach (var (line, shown) in new[] { ("Buttons back", "MainPanel"), ("Buttons setting", "SettingPanel"), ("Buttons back", "MainPanel"),
			("Buttons shop", "ShopPanel"), ("Buttons back", "MainPanel"), ("Buttons play", "TruckSelectionPanel"), ("Truckselection", "LevelSelectionPanel"),
			("Buttons back", "TruckSelectionPanel"), ("Buttons back", "MainPanel"), ("Buttons quit", "QuitPanel"), ("Buttons back", "MainPanel"),
			("Buttons quit", "QuitPanel"), ("Buttons quitNo", "MainPanel") }) {
			press (line);
			Assert.Equal (shown, string.Join (" ", panels.Where (p => p.activeSelf).Select (p => p.name)));
		}
		Assert.Contains ("ad: AppLovin", output.ToString ());
		press ("Buttons quitYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void arrows_wrap_over_four_trucks_and_the_camera_follows ()
	{
		start ();
		var camera = menu.mainCamera.transform;
		var home = camera.position;
		// Left from truck 0 wraps to truck 3, and the buy button replaces play for it.
		press ("Buttons play", "leftRight left");
		Assert.Equal (new[] { false, false, false, true }, menu.Trucks.transform.Cast<Transform> ().Select (t => t.gameObject.activeSelf));
		Assert.True (menu.BuyButton.activeSelf && !menu.playButtonTruck.activeSelf);
		press ("leftRight right");
		Assert.Equal (0, menu.Truckindex);
		Assert.True (menu.playButtonTruck.activeSelf && !menu.BuyButton.activeSelf);
		// The second right moves to truck 1, and the wait lets the camera reach it in 60 frames.
		press ("leftRight right", "wait 1");
		var truck = menu.Trucks.transform.GetChild (1);
		// A helper placed at truck 1 and turned to its model gives the rotation that the camera
		// must match.
		var view = new GameObject ("view").transform;
		view.position = truck.position;
		view.LookAt (truck.GetComponent<lookat> ().target.transform.position);
		Assert.Equal (truck.position, camera.position);
		Assert.Equal (view.rotation, camera.rotation);
		// From (10, 2, -6) back to (0, 3, -12) is about 11.7 units, inside the 30 that 15 units a
		// second covers in 2 s.
		press ("Buttons back", "wait 2");
		Assert.Equal (home, camera.position);
	}

	[Fact]
	public void buy_takes_the_price_or_shows_not_enough_coins ()
	{
		start (("TotalMoney", 500));
		// Truck 1 costs 300, so 500 leaves 200.
		press ("Buttons play", "leftRight right", "Buttons Buy");
		Assert.Equal (200, PlayerPrefs.GetFloat ("TotalMoney"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Truck1"));
		Assert.Equal ("$200", menu.ScoreText.text);
		Assert.True (menu.playButtonTruck.activeSelf && !menu.BuyButton.activeSelf);
		// Truck 2 costs 600, more than the 200 left, so nothing is taken.
		press ("leftRight right", "Buttons Buy");
		Assert.Equal (200, PlayerPrefs.GetFloat ("TotalMoney"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Truck2"));
		Assert.True (menu.notEnoughCoinsPanel.activeSelf && !menu.Car_models.activeSelf);
		press ("Buttons Ok");
		Assert.True (!menu.notEnoughCoinsPanel.activeSelf && menu.Car_models.activeSelf);
	}

	[Fact]
	public void choosing_a_truck_then_a_level_opens_the_level ()
	{
		start ();
		press ("Buttons play", "leftRight right", "Truckselection", "wait 2");
		Assert.Equal (1, gamecomplete.currentTruck);
		Assert.True (menu.LevelSelectionPanel.activeSelf);
		Assert.Equal (menu.levelpos.transform.position, menu.mainCamera.transform.position);
		var loading = menu.LoadingScreenPanel;
		press ("levelselection 4");
		// The reference was taken before the level opened, and the panel's active flag still reads
		// true after the scene is gone.
		Assert.True (loading.activeSelf);
		Assert.Equal (2, Engine.scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Truck2"));
	}

	[Fact]
	public void level_buttons_open_the_level_five_seconds_later ()
	{
		start (("removeads", 1));
		// After 4.9 s (294 frames) the menu is still open, and 0.2 s more passes the five seconds.
		press ("Buttons play", "Truckselection", "level1");
		Assert.True (menu.LoadingScreenPanel.activeSelf && !menu.LevelSelectionPanel.activeSelf);
		press ("wait 4.9");
		Assert.Equal (0, Engine.scene);
		press ("wait 0.2");
		Assert.Equal (2, Engine.scene);
		// The reset opens the main menu, where level6 is then pressed.
		press ("ResetScene", "level6");
		Assert.Equal (1, PlayerPrefs.GetInt ("Truck3"));
		Assert.Equal ("", output.ToString ());
	}

	[Fact]
	public void a_level_lock_hides_only_while_the_level_before_is_done ()
	{
		// With Level1 and Level3 saved, level02L and level04L hide while level03L and level05L
		// show.
		start (("Level1", 1), ("Level3", 1));
		var levels = Object.FindObjectsOfType<LevelSelection> () [0];
		Assert.Equal (new[] { false, true, false, true }, new[] { levels.level02L, levels.level03L, levels.level04L, levels.level05L }.Select (l => l.activeSelf));
	}

	[Fact]
	public void settings_switch_sound_and_controls_and_open_store_pages ()
	{
		start ();
		press ("Buttons setting", "slider 0.5");
		Assert.True (AudioListener.pause);
		press ("slider 0.6");
		Assert.False (AudioListener.pause);
		var markers = new[] { menu.steeringControlBtn1, menu.buttonsControlBtn1, menu.tiltcontrolbtn1 };
		// Each tuple holds the button, the ControllerType it saves, and the index of the only
		// marker left showing.
		foreach (var (button, type, marker) in new[] { ("SteerringControl", 2, 0), ("ButtonControl", 0, 1), ("tiltControl", 1, 2) }) {
			press (button);
			Assert.Equal (type, PlayerPrefs.GetInt ("ControllerType"));
			Assert.Equal (new[] { markers [marker] }, markers.Where (m => m.activeSelf));
		}
		press ("Buttons rateUs", "Buttons more");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Contains ("open https://play.google.com/store/apps/dev?id=", output.ToString ());
	}
}
