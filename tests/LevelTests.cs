using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests : Host
{
	Text info => Object.FindObjectsOfType<RewardedVideo_Admob> () [0].infoText;

	[Fact]
	public void a_rewarded_video_gives_the_continue_and_none_ends_the_chances ()
	{
		start ();
		press ("levelselection 1");
		Assert.Equal ("Loading...", info.text);
		press ("wait 0.1");
		Assert.Equal ("Loaded", info.text);
		press ("Reward_Video_Show");
		Assert.True (gameOver.instance.videoadd);
		Assert.True (!gamemanager.instance.SaveMePanel.activeSelf && gamemanager.instance.GamePanel.activeSelf);
		Assert.Equal ("Closed", info.text);
		press ("Reward_Video_Show", "wait 3.8");
		Assert.True (gameOver.instance.chanceOne);
		press ("wait 0.2");
		Assert.False (gameOver.instance.chanceOne || gameOver.instance.chanceTwo || gameOver.instance.chanceThree);
		Assert.Single (Regex.Matches (output.ToString (), "rewarded video plays"));
	}

	[Fact]
	public void a_failed_load_shows_why_and_nothing_plays ()
	{
		start ();
		Engine.Load (2);
		Object.FindObjectsOfType<RewardedVideo_Admob> () [0].rewardedVideoID = "";
		press ("wait 0.1", "Reward_Video_Show");
		Assert.Equal ("Failed no ad unit id was given", info.text);
		Assert.True (gamemanager.instance.SaveMePanel.activeSelf);
		Assert.DoesNotContain ("plays", output.ToString ());
	}

	[Theory]
	[InlineData (0, "ad: banner at top\nad: fail ad\n")]
	[InlineData (1, "")]
	public void the_fail_panel_shows_with_its_ads_unless_removed (int removeads, string ads)
	{
		start (("removeads", removeads));
		Engine.Load (2);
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
