/*
 * Drives the outer garage, inner garage and owned-bikes scenes through their handlers and checks
 * the saved progress afterwards. The helpers seed the date, fuel and balance keys before a scene
 * loads, because the scenes read them when they start. Bike numbering is offset: item n, Bike n
 * and car n pair with CarId n - 1 and CAR_LOCKED_KEYS[n - 1], so CarId 2 shows Bike3. ShownBike
 * reads the first child of Cylinder, which holds the chosen bike.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
	/// <summary>
	/// Saves today's day and month with the given hour and fuel. A caller can overwrite the month
	/// afterwards to make the saved date a different day.
	/// </summary>
	static void SaveToday(int hour, int fuel)
	{
		PlayerPrefs.SetInt(GameSetting.DAY_KEY, DateTime.Now.Day);
		PlayerPrefs.SetInt(GameSetting.MONTH_KEY, DateTime.Now.Month);
		PlayerPrefs.SetInt(GameSetting.HOUR_KEY, hour);
		PlayerPrefs.SetInt(GameSetting.TOTAL_FUEL_KEY, fuel);
	}

	static void Balance(string coins, string tickets)
	{
		// A full tank of 10 saved at the current hour gives the refills nothing to change, so only
		// the balances under test matter.
		SaveToday(DateTime.Now.Hour, 10);
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, coins);
		PlayerPrefs.SetString(GameSetting.PLAYER_TICKETS_KEY, tickets);
	}

	static GameObject ShownBike() { return Obj("Cylinder").transform.GetChild(0).gameObject; }

	[Fact]
	public void FirstRunGivesStartingCoinsAndFullFuel()
	{
		Play("outergarage");
		Assert.Equal("3000", Text("lblPlayerCoins"));
		Assert.Equal("0", Text("lblPlayerTickets"));
		Assert.Equal(1f, Get<UISlider>("fuelSlider").sliderValue);
	}

	[Fact]
	public void NewDayGivesTheBonusAndFillsTheTank()
	{
		SaveToday(0, 3);
		// Month % 12 + 1 always gives a different month: 5 becomes 6 and 12 wraps to 1, so the
		// saved date never matches today.
		PlayerPrefs.SetInt(GameSetting.MONTH_KEY, DateTime.Now.Month % 12 + 1);
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "100");
		Play("outergarage");
		// 100 saved coins become 1600, so the daily bonus is 1500, and the tank is full again
		// although 3 was saved.
		Assert.Equal("1600", Text("lblPlayerCoins"));
		Assert.Equal(1f, Get<UISlider>("fuelSlider").sliderValue);
	}

	[Theory]
	[InlineData(5, 7)]
	[InlineData(9, 10)]
	public void SameDayAnHourOnAddsTwoFuelUpToTheCap(int fuel, int refilled)
	{
		// The previous hour on the same day gives one refill of two: 5 becomes 7, while 9 would
		// reach 11 and is capped at 10. The slider shows fuel over 10, and the coins stay at 100
		// because no daily bonus applies.
		SaveToday(DateTime.Now.Hour - 1, fuel);
		PlayerPrefs.SetString(GameSetting.PLAYER_COINS_KEY, "100");
		Play("outergarage");
		Assert.Equal(refilled, PlayerPrefs.GetInt(GameSetting.TOTAL_FUEL_KEY));
		Assert.Equal(refilled / 10f, Get<UISlider>("fuelSlider").sliderValue);
		Assert.Equal("100", Text("lblPlayerCoins"));
	}

	[Fact]
	public void OuterGarageShowsTheSavedBikeInItsColourAndOpensEitherGarage()
	{
		PlayerPrefs.SetInt("CarId", 2);
		PlayerPrefs.SetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[2], 3);
		Play("outergarage", "ClickInnerGarage");
		Assert.Equal(5f, Obj("car3(Clone)").transform.position.z);
		Assert.Equal(Paint(3), BodyColour(Obj("car3(Clone)")));
		Assert.Equal(5, Application.loadedLevel);
		Play("innergarage");
		Assert.True(Shown("CarSelectionScrollView"));
		Assert.False(Shown("ColorsBar"));

		Play("outergarage", "ClickModify");
		Play("innergarage");
		Assert.True(Shown("ColorsBar"));
		Assert.False(Shown("CarSelectionScrollView"));
		Assert.Equal("Bike3(Clone)", ShownBike().name);
	}

	[Fact]
	public void PickingALockedBikeShowsItWithItsPrice()
	{
		// Item 5 is locked on empty PlayerPrefs, so the lock button shows with its price. The
		// single child under Cylinder shows that the earlier bike was replaced, not kept.
		GameObject garage = Play("innergarage", "OnClickItem5");
		Assert.Equal("Bike5(Clone)", ShownBike().name);
		Assert.Equal(1, Obj("Cylinder").transform.childCount);
		Assert.Equal("car properties5", Get<UISprite>("CarProperties").spriteName);
		Assert.True(Shown("LockButton"));
		Assert.Equal("135000", Text("lblCarPrice"));
		Assert.Equal("90", Text("lblcarTickets"));
		Scenes.Send(garage, "OnClickItem2");
		Assert.False(Shown("LockButton"));
	}

	[Fact]
	public void ArrowsTestTheShownBikesOwnLock()
	{
		GameObject garage = Play("innergarage");
		// The lock is written after the scene loads, so the arrows must read it when clicked. The
		// first click lands on Bike2, which stays unlocked, and the second on Bike3, whose key was
		// just set.
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[2], "Locked");
		Scenes.Send(garage, "ClickNextCar");
		Assert.False(Shown("LockButton"));
		Scenes.Send(garage, "ClickNextCar");
		Assert.Equal("Bike3(Clone)", ShownBike().name);
		Assert.True(Shown("LockButton"));
	}

	[Theory]
	[InlineData("200000", "100", true)]
	[InlineData("100000", "100", false)]
	[InlineData("200000", "50", false)]
	public void UnlockingNeedsBothCoinsAndTickets(string coins, string tickets, bool unlocked)
	{
		// Bike 5 costs 135000 coins and 90 tickets. With 200000 and 100, the balances drop to
		// 65000 and 10. With 100000 coins or 50 tickets, one side fails and both balances and the
		// lock stay as they were. The message box opens either way, with the success or the
		// no-coin background.
		Balance(coins, tickets);
		Play("innergarage", "OnClickItem5", "OnClickUnLock");
		Assert.True(Shown("MessageBox"));
		Assert.Equal(unlocked, PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[4]) == GameSetting.UNLOCKED_KEY);
		Assert.Equal(unlocked ? GameSetting.SUCCES_POPUP_BGNAME : GameSetting.NOCOIN_POPUP_BGNAME, Get<UISprite>("MessageBox").spriteName);
		Assert.Equal(unlocked ? "65000" : coins, PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY));
		Assert.Equal(unlocked ? "10" : tickets, PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
		Assert.Equal(PlayerPrefs.GetString(GameSetting.PLAYER_COINS_KEY), Text("lblPlayerCoins"));
		Assert.Equal(!unlocked, Shown("LockButton"));
	}

	[Fact]
	public void DoneClosesTheUnlockPopupAndASecondUnlockPaysFromWhatIsLeft()
	{
		Balance("400000", "150");
		// 400000 - 135000 leaves 265000 coins and 150 - 90 leaves 60 tickets. After the second
		// attempt the tickets are still 60 and bike 6 is still locked, so what is left does not
		// cover its cost.
		GameObject garage = Play("innergarage", "OnClickItem5", "OnClickUnLock", "ClickDone");
		Assert.False(Shown("MessageBox"));
		Assert.Equal("60", Text("lblPlayerTickets"));
		Scenes.Send(garage, "OnClickItem6");
		Scenes.Send(garage, "OnClickUnLock");
		Assert.Equal("60", PlayerPrefs.GetString(GameSetting.PLAYER_TICKETS_KEY));
		Assert.NotEqual(GameSetting.UNLOCKED_KEY, PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[5]));
	}

	[Fact]
	public void AnOwnedBikeGoesToRace()
	{
		Play("innergarage", "OnClickItem2", "OnClickGoRace");
		Assert.Equal(1, PlayerPrefs.GetInt("CarId"));
		Assert.Equal(6, Application.loadedLevel);
		Assert.True(Shown("Splash"));
	}

	[Fact]
	public void ALockedBikeIsRefusedUntilDone()
	{
		GameObject garage = Play("innergarage", "OnClickItem5", "OnClickGoRace");
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(GameSetting.NOCOIN_POPUP_BGNAME, Get<UISprite>("MessageBox").spriteName);
		Assert.True(Shown("MessageBox"));
		Assert.False(ShownBike().activeSelf);
		Scenes.Send(garage, "ClickDone");
		Assert.True(ShownBike().activeSelf);
		Assert.False(Shown("MessageBox"));
	}

	[Fact]
	public void PaintIsAppliedAndKeptForThatBike()
	{
		// Saving the paint selection first lets the inner garage handle ClickColor4. Colour button
		// 4 saves index 3 under CarId 2's colour key.
		PlayerPrefs.SetString(GameSetting.INNER_GARAGE_SELECTION_KEY, GameSetting.PAINT_GARAGE_SELECTION_VALUE);
		PlayerPrefs.SetInt("CarId", 2);
		Play("innergarage", "ClickColor4");
		Assert.Equal(Paint(3), BodyColour(ShownBike()));
		Assert.Equal(3, PlayerPrefs.GetInt(GameSetting.CURRENT_PLAYER_CAR_COLORS[2]));
		Play("innergarage");
		Assert.Equal(Paint(3), BodyColour(ShownBike()));
		Play("outergarage");
		Assert.Equal(Paint(3), BodyColour(Obj("car3(Clone)")));
	}

	[Fact]
	public void UnlockAllBeginsBehindThePurchase()
	{
		// OnClickUnLockAll alone leaves bike 5 locked and its button shown; only unLockAllCars
		// unlocks the first five keys.
		GameObject garage = Play("innergarage", "OnClickUnLockAll");
		Assert.NotEqual(GameSetting.UNLOCKED_KEY, PlayerPrefs.GetString(GameSetting.CAR_LOCKED_KEYS[4]));
		Assert.True(Shown("UnLockAllButton"));

		Scenes.Send(garage, "unLockAllCars");
		Assert.All(GameSetting.CAR_LOCKED_KEYS.Take(5), key => Assert.Equal(GameSetting.UNLOCKED_KEY, PlayerPrefs.GetString(key)));
		Assert.False(Shown("LockButton") || Shown("UnLockAllButton"));
		Assert.True(Shown("MessageBox"));
	}

	[Fact]
	public void ThePopupsButtonClosesItAndDropsItsTween()
	{
		Play("innergarage", "unLockAllCars", "OkButton.OnClick");
		Assert.False(Shown("MessageBox"));
		Assert.Null(Get<TweenScale>("MessageBox"));
	}

	[Fact]
	public void ThePressedButtonTurnsGreyAndItsSiblingsWhite()
	{
		Play("innergarage", "press=Item3", "press=Item1");
		Assert.Equal(Color.grey, Obj("Item1").transform.GetChild(0).GetComponent<UISprite>().color);
		Assert.Equal(Color.white, Obj("Item3").transform.GetChild(0).GetComponent<UISprite>().color);
		Obj("Tab2").SendMessage("OnClick");
		Assert.Equal(Color.grey, Obj("Tab2").transform.GetChild(0).GetComponent<UISprite>().color);
		Assert.Equal(Color.white, Obj("Tab1").transform.GetChild(0).GetComponent<UISprite>().color);
	}

	[Fact]
	public void MyBikesShowsUnlockedIconsAndSavesTheCount()
	{
		PlayerPrefs.SetString(GameSetting.CAR_LOCKED_KEYS[2], GameSetting.UNLOCKED_KEY);
		Play("mycars", "BackToOuterGarage");
		Assert.Equal(255f, Get<UISprite>("Bike3Icon").alpha);
		Assert.Equal(0f, Get<UISprite>("Bike2Icon").alpha);
		Assert.Equal("2", PlayerPrefs.GetString(GameSetting.OWN_CARS_KEY));
		Assert.Equal(4, Application.loadedLevel);
	}
}
