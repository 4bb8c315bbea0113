/*
 * Loads the home scene and sends it timed waits, key presses and button handlers. It checks which
 * objects are active and searches the console log, where the ad, quit, URL and analytics calls
 * print lines. The time scale is checked directly because the menu animation changes it.
 */
using UnityEngine;
using Xunit;

public class HomeTests : SceneTest
{
	[Fact]
	public void IntroGivesWayToHomeUIAfterTenSecondsOfGameTime()
	{
		// The intro is still up at 9.9 seconds and gone at 10.1, so the home UI takes over between
		// those two points.
		GameObject home = Play("home", "wait=9.9");
		Assert.False(Shown("HomeUI"));
		Scenes.Send(home, "wait=0.2");
		Assert.True(Shown("HomeUI"));
		Assert.False(Shown("Intro"));
	}

	[Fact]
	public void MenuAnimationSetsThePace()
	{
		GameObject home = Play("home");
		Assert.Equal(0.3f, Time.timeScale);
		Scenes.Send(home, "slowRotation");
		Assert.Equal(0.1f, Time.timeScale);
		Scenes.Send(home, "enableGameObjects");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EscapeOpensTheQuitBoxWithAnInterstitialAndNoClosesIt()
	{
		// Escape hides both menu panels behind the quit box and asks for an interstitial. No
		// restores the panels, and Yes prints the quit call.
		GameObject home = Play("home", "key=Escape");
		Assert.True(Shown("QuitMsgBox"));
		Assert.False(Shown("MenuPanel") || Shown("ButtonsPanel"));
		Assert.Contains("MoPub: showing interstitial", log.ToString());
		Scenes.Send(home, "ClickNo");
		Assert.False(Shown("QuitMsgBox"));
		Assert.True(Shown("MenuPanel") && Shown("ButtonsPanel"));
		Scenes.Send(home, "ClickYes");
		Assert.Contains("Application.Quit()", log.ToString());
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		GameObject home = Play("home", "ClickNext");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Shown("LoadingSprite"));
		string[] buttons = { "ClickProfile", "ClickAcheivements", "ClickOptions", "ClickLeaderBoard", "OnClickSeeYou", "OnClickItem3" };
		// Each button is sent from wherever the one before left the scene, and levels[i] is the
		// index expected after buttons[i].
		int[] levels = { 1, 2, 3, 9, 0, 1 };
		for (int i = 0; i < buttons.Length; i++)
		{
			Scenes.Send(home, buttons[i]);
			Assert.Equal(levels[i], Application.loadedLevel);
		}
	}

	[Fact]
	public void AdsRunUntilRemoved()
	{
		Play("home");
		Assert.Contains("MoPub: banner", log.ToString());
		Assert.True(Shown("removeAds"));

		GameConstants.DisableAds();
		// Clearing the log removes the first run's MoPub lines, so DoesNotContain only checks the
		// second run, which has ads disabled.
		log.GetStringBuilder().Clear();
		Play("home", "key=Escape");
		Assert.DoesNotContain("MoPub", log.ToString());
		Assert.False(Shown("removeAds"));
	}

	[Fact]
	public void FeedbackOpensAMailLink()
	{
		Play("home", "ClickFeedBack");
		Assert.Contains("Application.OpenURL(mailto:", log.ToString());
	}

	[Fact]
	public void AnalyticsStartsASessionAndLogsEachLoadedSceneAndEvent()
	{
		Play("home", "ClickOptions", "GoogleAnalytics.SendEvent=LevelStarted");
		Assert.Contains("GAv3: session started", log.ToString());
		Assert.Contains("GAv3: screen Level_Selection", log.ToString());
		Assert.Contains("GAv3: event Event_TEST_CAT/Event_TEST_ACTION/LevelStarted 1", log.ToString());
	}
}
