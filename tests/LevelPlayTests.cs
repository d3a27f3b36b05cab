/*
 * Runs the level screen: the intro, the time bar, the pause dialog with its restart and main-menu
 * confirmations, time-up, and the game-over panel's Restart, Main menu and Next. Inside the pause
 * dialog, (530, 210) resumes, (395, 210) asks to restart and (265, 210) asks to leave. In a
 * confirmation, (295, 183) goes back and (505, 183) accepts. EndLevel starts a scene, sends
 * SetGameOverWithCrash with the given code, and waits the 1.6 s the panel needs to appear.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelPlayTests
{
	const float PauseX = 768, PauseY = 418;
	static GameObject Camera { get { return GameObject.FindGameObjectWithTag("GamePlay"); } }
	static bool Drawn(string what) { return GUI.drawn.Any(d => d.StartsWith(what)); }
	/// <summary>
	/// The width is the number before "x" in the first timebar entry: from "texture timebar (10,
	/// 10, 190x20)" it returns 190. The sign is kept, so a bar shrunk below zero still parses.
	/// </summary>
	static float TimeBarWidth() { return float.Parse(Regex.Match(GUI.drawn.First(d => d.StartsWith("texture timebar ")), @"(-?\d+)x").Groups[1].Value); }

	[Fact]
	public void IntroStartsTheLevelThenTheCarAcceptsInput()
	{
		Play.Load(4);
		Assert.Equal(new[] { "Truck1" }, GameObject.FindGameObjectsWithTag("Hummer").Select(o => o.name));
		Assert.Equal("Truck1", Camera.GetComponent<SmoothFollow>().target.name);
		Assert.Equal(" / 3", Play.Get<TextMesh>("Total").text);
		Assert.Equal("l1", Play.Get<GUITexture>("Label").texture.name);
		// During the intro the pause button does nothing. The car1 sound plays by 1.2 s, but the
		// car only starts taking input between 1.2 and 4.2 s.
		Play.Click(PauseX, PauseY);
		Assert.False(Drawn("texture Dialog_Pause"));
		Play.Wait(1.2f);
		Assert.Equal("car1", Camera.GetComponent<AudioSource>().lastOneShot.name);
		Assert.False(Play.Get<CarController>("Truck1").isGameStart);
		Play.Wait(3);
		Assert.True(Play.Get<CarController>("Truck1").isGameStart);
		Assert.Equal(2, GameObject.Find("Label").transform.position.x);
	}

	[Fact]
	public void TimeBarShrinksAndStopsWhilePaused()
	{
		Play.StartLevel(4);
		Assert.True(Drawn("button Button_Pause"));
		float start = TimeBarWidth();
		Play.Wait(10);
		// The bar loses about one unit per second, so ten seconds take 9.5 to 10.5 off its width.
		// While paused, the width holds exactly.
		Assert.InRange(start - TimeBarWidth(), 9.5f, 10.5f);
		Play.Click(PauseX, PauseY);
		float paused = TimeBarWidth();
		Play.Wait(10);
		Assert.Equal(paused, TimeBarWidth());
	}

	[Fact]
	public void PauseStopsTimeAndTheCarUntilResume()
	{
		Play.StartLevel(4);
		Play.Click(PauseX, PauseY);
		Assert.True(Drawn("texture bg_transparent") && Drawn("texture Dialog_Pause"));
		Assert.Equal(0, Time.timeScale);
		// Pausing sets timeScale to 0 and holds the front wheel with a brake torque of 18.
		Assert.Equal(18, Play.Get<WheelCollider>("FL").brakeTorque);
		Play.Click(530, 210);
		Assert.Equal(1, Time.timeScale);
		Assert.False(GamePlayScript.isGamePaused);
		Engine.Frame();
		Assert.False(Drawn("texture Dialog_Pause"));
	}

	[Fact]
	public void RestartAsksThenReloadsTheLevel()
	{
		Play.StartLevel(5);
		Play.Click(PauseX, PauseY);
		Play.Click(395, 210);
		Assert.True(Drawn("texture Dialog_Restart"));
		// Going back from the restart confirmation returns to the pause dialog, which is checked
		// only after another frame has drawn.
		Play.Click(295, 183);
		Engine.Frame();
		Assert.True(Drawn("texture Dialog_Pause"));
		Assert.False(Drawn("texture Dialog_Restart"));
		Play.Click(395, 210);
		Play.Click(505, 183);
		// Accepting reloads scene 5 at full speed with its level clock reset.
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Time.timeSinceLevelLoad < 0.01f);
	}

	[Fact]
	public void MainMenuAsksThenCountsRateUsAndLeaves()
	{
		Play.StartLevel(4, () => PlayerPrefs.SetInt("rateus", 1));
		Play.Click(PauseX, PauseY);
		Play.Click(265, 210);
		Assert.True(Drawn("texture Dialog_Exit"));
		Play.Click(295, 183);
		Engine.Frame();
		Assert.True(Drawn("texture Dialog_Pause"));
		Play.Click(265, 210);
		Play.Click(505, 183);
		Assert.Equal(0, Application.loadedLevel);
		// Leaving after a rateus of 1 moves it to 2 and sets ad_flag to 2. A rateus of -1 stays as
		// it is.
		Assert.Equal(2, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));

		Play.StartLevel(4, () => PlayerPrefs.SetInt("rateus", -1));
		Play.Click(PauseX, PauseY);
		Play.Click(265, 210);
		Play.Click(505, 183);
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void TimeUpEndsTheLevelWithTheTimeUpPanel()
	{
		Play.StartLevel(4);
		Play.Wait(199);
		Assert.False(GamePlayScript.isGameOver);
		Play.Wait(2.6f);
		// Scene 4 ends between 199 and 201.6 s, and its panel reports "200 sec". Time-up pays 0
		// and removes the truck, as a crash does.
		Assert.True(GamePlayScript.isGameOver);
		Assert.Equal("time up", Play.Get<SpriteRenderer>("GameOverDialogue").sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("cash_level0", -1));
		Assert.Equal("0", Play.Get<TextMesh>("Cashshow").text);
		Assert.Equal("200 sec", Play.Get<TextMesh>("Timeshow").text);
		Assert.Null(GameObject.Find("Truck1"));
	}

	static void EndLevel(int scene, int code)
	{
		Play.StartLevel(scene);
		Camera.SendMessage("SetGameOverWithCrash", code);
		Play.Wait(1.6f);
	}

	[Fact]
	public void GameOverPanelRestartsOrLeavesForTheMenu()
	{
		EndLevel(6, 3);
		// End code 3 leaves the panel without Next, and its Restart reloads the same scene.
		Assert.Null(GameObject.Find("Next"));
		Play.ClickOn("Restart");
		Assert.Equal(6, Application.loadedLevel);
		EndLevel(6, 1);
		PlayerPrefs.SetInt("rateus", 1);
		// The second exit shows the rate-us prompt, whose Sure lies under the same click.
		Assert.DoesNotContain("OpenURL", Play.Printed(() => Play.ClickOn("Mainmenu")));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.True(Drawn("texture Dialog_Rateus"));
		// The Android back key still pauses after the end; Main menu then leaves at full speed.
		EndLevel(6, 1);
		Application.platform = RuntimePlatform.Android;
		// The Escape key is the Android back key here, and one frame after pressing it timeScale
		// is 0.
		Input.SetKey(KeyCode.Escape, false);
		Engine.Frame();
		Assert.Equal(0, Time.timeScale);
		Play.Click(265, 210);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelButTheLastHasNone()
	{
		EndLevel(7, 2);
		Play.ClickOn("Next");
		Assert.Equal(8, Application.loadedLevel);
		EndLevel(23, 2);
		Assert.Null(GameObject.Find("Next"));
		// The last scene, 23, has no Next, and its Restart sits at this fixed local position. The
		// comparison runs through ToString, so it only needs to match to the printed precision.
		Assert.Equal(new Vector3(1.1f, -0.5950193f, -0.01385f).ToString(), GameObject.Find("Restart").transform.localPosition.ToString());
	}
}
