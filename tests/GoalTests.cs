/*
 * Plays levels to their end states and checks what they save in PlayerPrefs and what they show:
 * ordered checkpoints, the parking bar, fuel, obstacle crashes, payouts, stars and coin boxes.
 * Scene s is level s - 3, its per-level keys use index s - 4, and completing it sets "levels" to s
 * - 2. For example, scene 9 writes cash_level5 and sets levels to 7. Complete starts a scene,
 * waits, then sends SetGameOverWithCrash with 2, the code these tests expect to complete the
 * level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GoalTests
{
	static Transform Truck { get { return GameObject.Find("Truck1").transform; } }
	static GameObject GamePlay { get { return GameObject.FindGameObjectWithTag("GamePlay"); } }
	static string Panel { get { return Play.Get<SpriteRenderer>("GameOverDialogue").sprite.name; } }

	[Fact]
	public void CheckpointsCountInOrderAndTheLastCompletesTheLevel()
	{
		Play.StartLevel(5);
		// Only the first checkpoint exists at the start. Passing it plays RingPass, removes it,
		// adds CheckPoint2 and sets Got to 1.
		Assert.Null(GameObject.Find("CheckPoint2"));
		string printed = Play.Printed(() => { Play.Down(730, 80); Play.Wait(6); });
		Assert.Contains("sound RingPass", printed);
		Assert.Null(GameObject.Find("CheckPoint1"));
		Assert.NotNull(GameObject.Find("CheckPoint2"));
		Assert.Equal("1", Play.Get<TextMesh>("Got").text);
		Play.Wait(12);
		Assert.Equal("4 / 4", Play.Get<TextMesh>("Got").text + Play.Get<TextMesh>("Total").text);
		// The fourth ring ends the game as a completion rather than a crash, and the completed
		// panel appears 1.6 s later.
		Assert.True(GamePlayScript.isGameOver && !GamePlayScript.isCrashed);
		Play.Wait(1.6f);
		Assert.Equal("completed", Panel);
	}

	[Fact]
	public void StandingOnTheParkingSpotFillsTheBarThenCompletes()
	{
		Play.StartLevel(4);
		Truck.position = new Vector3(15, 1, 0);
		Play.Wait(1);
		// One second on the spot fills about 0.3 of the bar. Leaving removes the bar, and
		// returning starts it over, so completion comes between 1.6 and 1.8 s after the return.
		Assert.InRange(GameObject.Find("ParkingBar").transform.localScale.x, 0.25f, 0.35f);
		Truck.position = new Vector3(25, 1, 0);
		Engine.Frame();
		Assert.Null(GameObject.Find("ParkingBar"));
		Truck.position = new Vector3(15, 1, 0);
		Play.Wait(1.6f);
		Assert.False(GamePlayScript.isGameOver);
		Play.Wait(0.2f);
		Assert.True(GamePlayScript.isGameOver);
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void FuelDrainsWarnsRefillsAndRunsOut()
	{
		Play.StartLevel(4);
		FuelCalculator fuel = Play.Get<FuelCalculator>("Truck1");
		// The thresholds are shrunk to seconds of driving, so the fuel icons change within the
		// wait times below.
		fuel.FullfuelValue = 0.5f;
		fuel.LessThanfullValue = 1;
		fuel.Halfvalue = 1.5f;
		fuel.LessThanHalfValue = 2;
		fuel.FuelEndvalue = 6;
		// The gear click puts the truck in reverse before the gas is held.
		Play.Click(720, 220);
		Play.Down(730, 80);
		Play.Wait(1.2f);
		Assert.Contains("texture fuel less than full (180, 50, 64x64)", GUI.drawn);
		Play.Wait(6);
		Assert.Contains("texture fuel end (180, 50, 64x64)", GUI.drawn);
		Assert.Contains("texture fuel warning (320, 200, 160x40)", GUI.drawn);
		Assert.Equal("FUEL ALERT", Play.Get<AudioSource>("Truck1").lastOneShot.name);
		Play.Get<AudioSource>("Truck1").lastOneShot = null;
		Engine.Frame();
		// The alert plays only once: after lastOneShot is cleared, another frame must leave it
		// null.
		Assert.Null(Play.Get<AudioSource>("Truck1").lastOneShot);

		// Reaching the can plays FUEL GRABB, removes the can and refills the gauge to full. The
		// refill holds out past 6 s and runs dry by 12.5 s, ending the game as a crash.
		Truck.position = new Vector3(8, 1, 10);
		Engine.Frame();
		Assert.Equal("FUEL GRABB", Play.Get<AudioSource>("Truck1").lastOneShot.name);
		Assert.Null(GameObject.Find("FuelCan"));
		Assert.Contains("texture fuel full (180, 50, 64x64)", GUI.drawn);
		Play.Wait(6);
		Assert.False(GamePlayScript.isGameOver);
		Play.Wait(6.5f);
		Assert.True(GamePlayScript.isGameOver && GamePlayScript.isCrashed);
	}

	[Fact]
	public void HittingAnObstacleCrashesOnce()
	{
		Play.StartLevel(4);
		GamePlayScript play = Play.Get<GamePlayScript>("Main Camera");
		string printed = Play.Printed(() =>
		{
			Truck.position = new Vector3(-8, 1, 30);
			Engine.Frame();
			Truck.position = new Vector3(-20, 1, 30);
			Engine.Frame();
			Truck.position = new Vector3(-8, 1, 30);
			Engine.Frame();
		});
		// The truck enters the obstacle, leaves and enters again, yet the phone vibrates only
		// once.
		Assert.Single(printed.Split('\n'), l => l == "Handheld.Vibrate()");
		Assert.Equal("crash", Play.Get<AudioSource>("Truck1").lastOneShot.name);
		Assert.True(GamePlayScript.isCrashed);
		// A crash stores 0 cash for the level. The cash text is hidden at first, shown 0.2 s
		// later, and the crashed panel appears at 1.6 s with the truck gone.
		Assert.Equal(0, PlayerPrefs.GetInt("cash_level0", -1));
		Assert.False(play.Cashshow.activeSelf);
		Play.Wait(0.2f);
		Assert.True(play.Cashshow.activeSelf);
		Assert.Equal("0", play.Cashshow.GetComponent<TextMesh>().text);
		Assert.Equal("0 sec", play.Timeshow.GetComponent<TextMesh>().text);
		Play.Wait(1.4f);
		Assert.Equal("crashed", Panel);
		Assert.Null(GameObject.Find("Truck1"));
	}

	static void Complete(int scene, float after, System.Action before = null)
	{
		Play.StartLevel(scene, before);
		Play.Wait(after);
		GamePlay.SendMessage("SetGameOverWithCrash", 2);
	}

	[Fact]
	public void CompletionPaysTheScoreUnlocksTheNextLevelAndKeepsTheBestTime()
	{
		Complete(9, 0, () => { PlayerPrefs.SetInt("cash", 100); PlayerPrefs.SetInt("carscore", 7); PlayerPrefs.SetInt("time_level5", 5); });
		// Level 6: 600 for the level, (30 - 0) / 60 * 100 for the time, 100 for five lives, 7 for the car.
		Assert.Equal(100 + 7570, PlayerPrefs.GetInt("cash"));
		Assert.Equal(7570, PlayerPrefs.GetInt("cash_level5"));
		Assert.Equal(7, PlayerPrefs.GetInt("levels"));
		// The stored best of 5 is replaced by this run's 0 s, because the faster time wins.
		Assert.Equal(0, PlayerPrefs.GetInt("time_level5"));
		GamePlayScript play = GamePlay.GetComponent<GamePlayScript>();
		Assert.Equal("7570", play.Cashshow.GetComponent<TextMesh>().text);
		Assert.Equal("0 sec", play.Timeshow.GetComponent<TextMesh>().text);
		Play.Wait(1.6f);
		Assert.NotNull(GameObject.Find("Next"));

		// A 3 s finish does not replace the stored best of 1, and a levels value of 9 is not
		// lowered to 2.
		Complete(4, 3, () => { PlayerPrefs.SetInt("levels", 9); PlayerPrefs.SetInt("time_level0", 1); });
		Assert.Equal(9, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1, PlayerPrefs.GetInt("time_level0"));
	}

	[Theory]
	[InlineData(60, 3)]
	[InlineData(90, 2)]
	[InlineData(91, 1)]
	public void StarsFollowTheTimeBands(float seconds, int stars)
	{
		// The bands are inclusive: 60 s still earns three stars, 90 s two, and 91 s only one.
		Complete(4, seconds);
		Assert.Equal(stars, PlayerPrefs.GetInt("level_star0"));
		Assert.InRange(PlayerPrefs.GetInt("cash"), 0, 500);
	}

	[Fact]
	public void CoinBoxesFromLevelSixWhenCoinsWereTaken()
	{
		Complete(9, 0, () => PlayerPrefs.SetInt("coins", 10));
		// With no coins ticked during the level, the stored 10 coins come back unchanged.
		Assert.Equal(10, PlayerPrefs.GetInt("coins"));
		Play.StartLevel(9, () => PlayerPrefs.SetInt("coins", 10));
		GamePlay.SendMessage("Coin_Tick", 2);
		GamePlay.SendMessage("SetGameOverWithCrash", 2);
		// After one Coin_Tick, completing scene 9 raises coins from 10 to 310 and saves 3 as
		// box_level5.
		Assert.Equal(310, PlayerPrefs.GetInt("coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("box_level5"));
		Play.StartLevel(8);
		GamePlay.SendMessage("Coin_Tick", 2);
		GamePlay.SendMessage("SetGameOverWithCrash", 2);
		// Scene 8 is level 5, below level six, so the same tick and completion leave coins at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}
}
