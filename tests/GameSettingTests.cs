using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameSettingTests
{
	public GameSettingTests() { PlayerPrefs.DeleteAll(); }

	[Fact]
	public void CheckCoinsAndTicketsDeductsBothOnlyWhenBothCoverTheCost()
	{
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "1000");
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, "5");

		Assert.False(GameSetting.CheckCoinsAndTickets(2000, 1));
		Assert.False(GameSetting.CheckCoinsAndTickets(100, 6));
		Assert.Equal("1000", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));

		Assert.True(GameSetting.CheckCoinsAndTickets(1000, 5));
		Assert.Equal("0", PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.Equal("0", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
	}
}
