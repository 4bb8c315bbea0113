/*
 * Loads the profile, leaderboard, environment and level-select scenes on seeded PlayerPrefs. It
 * checks their labels, the saved choices and which level loads next. Balances, play time and the
 * owned count are seeded as strings and shown as stored. The environment is saved under the key
 * "enivirement", which the level select reads to pick its lock icons.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void ProfileShowsTheSavedBalancesTimeAndBikes()
	{
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "5000");
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, "7");
		PlayerPrefs.SetString(GameSetting.KEY_PLAY_TIME, "00:10:00");
		PlayerPrefs.SetString(GameSetting.OWN_CARS_KEY, "3");
		GameObject profile = Play("profile");
		// The single saved play time fills both the PlayTime and TotalTime labels.
		Assert.Equal(new[] { "5000", "7", "00:10:00", "3", "00:10:00" }, new[] { Text("Coins"), Text("Tickets"), Text("PlayTime"), Text("OwnedBikes"), Text("TotalTime") });
		Scenes.Send(profile, "BackToOuterGarage");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LeaderBoardShowsCoinsAndBestTime()
	{
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "4200");
		Play("leaderboard", "ClickBack");
		Assert.Equal("4200", Text("Level1Coins"));
		// No best time is saved, so the label shows all zeros.
		Assert.Equal("00:00:00", Text("BestTime"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EnvironmentChoiceIsSavedAndPicksItsScene()
	{
		// City and hill are saved as lower-case names and load different levels, 4 and 3.
		Play("environment", "OnClickSelectCity", "OnClickSelect");
		Assert.Equal("city", PlayerPrefs.GetString("enivirement"));
		Assert.Equal(4, Application.loadedLevel);
		Play("environment", "OnClickSelectHill", "OnClickSelect");
		Assert.Equal("hill", PlayerPrefs.GetString("enivirement"));
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void LevelsShowAnInterstitialAndLoadTheChosenLevel()
	{
		Play("levels", "clickLevel3", "ClickGamePlay");
		Assert.Contains("MoPub: showing interstitial", log.ToString());
		Assert.True(Shown("LoadingSprite"));
		Assert.Equal(7, Application.loadedLevel);
	}

	[Fact]
	public void LockIconsHideForTheChosenEnvironmentsUnlockedLevels()
	{
		PlayerPrefs.SetString("LEVEL3_LOCKED", GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString("LEVEL8_LOCKED", GameSetting.UNLOCKED_KEY);
		PlayerPrefs.SetString("enivirement", "hill");
		LevelSceneListener levels = Play("levels").GetComponent<LevelSceneListener>();
		// Hill with LEVEL3 and LEVEL8 unlocked hides only the second icon. City with LEVEL3 locked
		// again gives the same pattern.
		Assert.Equal(new[] { true, false, true, true }, System.Array.ConvertAll(levels.LockIcons, i => i.activeSelf));

		PlayerPrefs.SetString("LEVEL3_LOCKED", "Locked");
		PlayerPrefs.SetString("enivirement", "city");
		levels = Play("levels").GetComponent<LevelSceneListener>();
		Assert.Equal(new[] { true, false, true, true }, System.Array.ConvertAll(levels.LockIcons, i => i.activeSelf));
	}
}
