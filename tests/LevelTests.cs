/*
 * Checks the level scene's save-me screen. Each test starts the host afresh and opens the level,
 * either through the menu or straight with Engine.Load(2). It then presses lines as a player would
 * and checks the panels, the video's info text, the continue chances and the printed ad lines.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : Host
{
	RewardedVideo_Admob video => Object.FindObjectsOfType<RewardedVideo_Admob> () [0];
	Text info => video.infoText;

	[Fact]
	public void only_a_whole_rewarded_video_gives_the_continue_and_the_next_one_loads ()
	{
		start ();
		press ("levelselection 1");
		Assert.Equal ("Loading...", info.text);
		// closed before its end, a video gives no continue
		video.HandleOnAdClosed (null, System.EventArgs.Empty);
		Assert.False (gameOver.instance.videoadd);
		Assert.True (gamemanager.instance.SaveMePanel.activeSelf);
		// A load finishes on the frame after it is asked for, so 0.1 s is ample.
		press ("wait 0.1");
		Assert.Equal ("Loaded", info.text);
		press ("Reward_Video_Show");
		Assert.True (gameOver.instance.videoadd);
		Assert.True (!gamemanager.instance.SaveMePanel.activeSelf && gamemanager.instance.GamePanel.activeSelf);
		press ("wait 0.1", "Reward_Video_Show", "wait 4");
		Assert.True (gameOver.instance.chanceOne);
		Assert.Equal (2, Regex.Matches (output.ToString (), "rewarded video plays").Count);
	}

	[Fact]
	public void a_failed_load_shows_why_and_the_show_ends_the_chances ()
	{
		start ();
		Engine.Load (2);
		// Set before the scene's first frame, so the load asked for uses an empty id and fails.
		video.rewardedVideoID = "";
		press ("wait 0.1", "Reward_Video_Show", "wait 3.8");
		Assert.Equal ("Failed no ad unit id was given", info.text);
		Assert.True (gamemanager.instance.SaveMePanel.activeSelf && gameOver.instance.chanceOne);
		Assert.DoesNotContain ("plays", output.ToString ());
		press ("wait 0.2");
		Assert.False (gameOver.instance.chanceOne || gameOver.instance.chanceTwo || gameOver.instance.chanceThree);
	}

	[Theory]
	[InlineData (0, "ad: banner at top\nad: fail ad\n")]
	[InlineData (1, "")]
	public void the_fail_panel_shows_with_its_ads_unless_removed (int removeads, string ads)
	{
		start (("removeads", removeads));
		Engine.Load (2);
		// Cleared so only the ad lines that the fail-panel button prints are compared.
		output.GetStringBuilder ().Clear ();
		press ("fialpanelftn");
		Assert.True (!gamemanager.instance.SaveMePanel.activeSelf && gamemanager.instance.GamePanel.activeSelf && gamemanager.instance.failPanel.activeSelf);
		Assert.Equal (ads, output.ToString ());
	}

	[Fact]
	public void reset_opens_the_main_menu ()
	{
		start ();
		Engine.Load (2);
		press ("ResetScene");
		Assert.Equal (0, Engine.scene);
		Assert.True (gamecomplete.instance.mainPanel.activeSelf);
	}
}
