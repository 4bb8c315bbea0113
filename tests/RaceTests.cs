/*
 * Plays the race scene with timed waits, moves, checkpoint hits and touch input. It then checks
 * the countdown, the places, the controls and the pick-ups. RivalsRun passes only when the AI
 * script is enabled on all four rivals and on both traffic objects, which the countdown holds
 * back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	static bool RivalsRun() { return new[] { "aicar", "aicar2", "aicar3", "aicar4", "traffic", "truck" }.All(n => Get<AICarScript>(n).enabled); }

	[Fact]
	public void CountdownHoldsRivalsThenStartsTheRaceOnTheSavedBike()
	{
		PlayerPrefs.SetInt("CarId", 2);
		// The countdown is still running at 1.9 seconds and over by 2.2, so the start falls
		// between those points.
		GameObject race = Play("race", "wait=1.9");
		GameObject bike = GameObject.FindWithTag("Car");
		Assert.Equal("Motorbike3(Clone)", bike.name);
		Assert.False(Get<AICarScript>("aicar").enabled);
		Assert.True(Shown("scamera"));
		Assert.False(Shown("CarPositionsLbl"));

		Scenes.Send(race, "wait=0.3");
		Assert.True(RivalsRun());
		Assert.False(Shown("scamera"));
		Assert.True(Shown("CarPositionsLbl"));
		CarCameraScript camera = Get<CarCameraScript>("MainCamera");
		Assert.Same(bike, camera.carObj);
		Assert.Same(bike.transform.GetChild(0), camera.car);
	}

	[Fact]
	public void PlacesFollowTheDistanceCovered()
	{
		// Places rank by distance: aicar2 at 40, the player at 20 and aicar at 10 take 1, 2 and 3,
		// and the two rivals that never moved share 5.
		Play("race", "wait=3", "move=aicar2:40", "move=aicar:10", "move=Car:20", "wait=0.1");
		Assert.Equal(new[] { "3", "1", "5", "5" }, new[] { Text("aicarPlace"), Text("aicar2Place"), Text("aicar3Place"), Text("aicar4Place") });
		Assert.Equal("2", Text("PlayerPlace"));
	}

	[Fact]
	public void ARivalFurtherAlongButALapDownIsNotAhead()
	{
		// One hit per checkpoint completes a lap, so the player at 30 with a lap done ranks ahead
		// of aicar3 at 40 without one.
		string[] lap = Enumerable.Repeat("hit=checkpoint", GameSetting.TOTAL_CHECKPOINTS).ToArray();
		Play("race", new[] { "wait=3", "move=aicar3:40", "move=Car:30" }.Concat(lap).Concat(new[] { "wait=0.1" }).ToArray());
		Assert.Equal(1, GameObject.FindWithTag("Car").GetComponent<CarPosition>().getLap());
		Assert.Equal("1", Text("PlayerPlace"));
	}

	[Fact]
	public void BikeSteersAndPedalsOnceTheStartCameraGoes()
	{
		// Input before the start is ignored. After it, a tilt of 0.3 steers at 0.6, a held pedal
		// gives an acceleration of -0.2, and releasing it gives 0.2.
		GameObject race = Play("race", "tilt=0.3", "press=pedal");
		Assert.False(Get<BoxCollider>("racepedal").enabled);
		Assert.Equal(0f, Bike.bikeAcc);

		Scenes.Send(race, "wait=3");
		Assert.Equal(0.6f, Bike.moveHorizontal);
		Assert.Equal(-0.2f, Bike.bikeAcc);
		Assert.True(Get<BoxCollider>("racepedal").enabled && Get<BoxCollider>("missileBtn").enabled);
		Scenes.Send(race, "release=pedal");
		Assert.Equal(0.2f, Bike.bikeAcc);
	}

	[Fact]
	public void ANitroBottleStandsAtEachPosition()
	{
		Play("race");
		GameObject[] bottles = PlayerLoop.Objects.Where(g => g.name == "bottle1(Clone)" || g.name == "bottle2(Clone)").ToArray();
		Assert.Equal(new[] { 100f, 200f, 300f }, bottles.Select(b => b.transform.position.z));
	}

	[Fact]
	public void TheMissileCrateGivesThreeMissilesAndGoes()
	{
		Play("race", "hit=crate");
		Assert.Equal(3, Get<JoyStickFPSController>("guncontroller").playerMissiles);
		Assert.DoesNotContain(PlayerLoop.Objects, g => g.name == "crate");
	}
}
