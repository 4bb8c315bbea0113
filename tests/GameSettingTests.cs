/*
 * Calls the static helpers directly, with no scene loaded. It covers the combined coin-and-ticket
 * check against saved balances, the pop-up and its scale tween run by the player loop, and the ad
 * and race-state flags. Balances are stored as strings, so the assertions compare text.
 */
using UnityEngine;
using Xunit;

public class GameSettingTests : SceneTest
{
	[Fact]
	public void CheckCoinsAndTicketsDeductsBothOnlyWhenBothCoverTheCost()
	{
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "1000");
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, "5");

		// Each call falls short in one currency only, and the balances are unchanged after both,
		// so nothing is deducted unless both amounts are covered.
		Assert.False(GameSetting.CheckCoinsAndTickets(2000, 1));
		Assert.False(GameSetting.CheckCoinsAndTickets(100, 6));
		Assert.Equal("1000", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.Equal("5", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));

		// Spending exactly the balance is allowed: 1000 - 1000 and 5 - 5 each leave "0".
		Assert.True(GameSetting.CheckCoinsAndTickets(1000, 5));
		Assert.Equal("0", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.Equal("0", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
	}

	[Fact]
	public void PopupShowsTheBoxAndItsTweenGrowsIt()
	{
		PlayerLoop.Reset();
		GameObject box = new GameObject("box");
		box.SetActive(false);
		GameSetting.popUpMesaage(box);
		GameSetting.addScaleTween(box);
		Assert.True(box.activeSelf);
		// 0.6 seconds of loop time is enough for the tween to end at an x scale of 360.
		PlayerLoop.Run(0.6f);
		Assert.Equal(360f, box.transform.localScale.x);
	}

	[Fact]
	public void StoreFlags()
	{
		GameConstants.isAdsEnabled = true;
		GameConstants.DisableAds();
		Assert.Equal(1, PlayerPrefs.GetInt("removeads"));
		Assert.False(GameConstants.isAdsEnabled);
		Assert.False(GameConstants.isRestoreButtonDisabled());
		PlayerPrefs.SetInt("unlocked", 1);
		Assert.True(GameConstants.isRestoreButtonDisabled());

		GameConstants.isGameOver = GameConstants.isCrashed = GameConstants.isShowingObjective = true;
		GameConstants.totalCoins = 50;
		// Reset clears the crash and game-over flags and the coin total but leaves
		// isShowingObjective as it was.
		GameConstants.Reset();
		Assert.False(GameConstants.isGameOver || GameConstants.isCrashed);
		Assert.Equal(0, GameConstants.totalCoins);
		Assert.True(GameConstants.isShowingObjective);
	}
}
