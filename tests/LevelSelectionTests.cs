/*
 * Drives the level-selection scene (scene 1) through Play and checks its locks, level buttons,
 * locked-level panel and Back button. The unlocked count comes from the "levels" preference, which
 * a setup action passed to Play.Load sets before the scene reads it.
 */
using UnityEngine;
using Xunit;

public class LevelSelectionTests
{
	static bool Locked(int level) { return GameObject.Find("Lock" + level) != null; }

	[Fact]
	public void LocksShowPastTheUnlockedLevels()
	{
		Play.Load(1);
		// A fresh load starts "levels" at 1, so only level 1 is open.
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(Locked(1));
		Assert.True(Locked(2) && Locked(20));
		Play.Load(1, () => PlayerPrefs.SetInt("levels", 5));
		Assert.False(Locked(5));
		Assert.True(Locked(6));
	}

	[Fact]
	public void UnlockedLevelLoadsItsScene()
	{
		Play.Load(1, () => PlayerPrefs.SetInt("levels", 3));
		AudioSource audio = Play.Get<AudioSource>("Main Camera");
		GameObject loading = Play.Get<LevelSelectionSceneScript>("Main Camera").loading;
		// A press on the third button is enough, with no release: it plays the click, shows the
		// loading object, and stores and loads scene 6.
		Play.Down(400, 384);
		Assert.Equal("click", audio.lastOneShot.name);
		Assert.True(loading.activeSelf);
		Assert.Equal(6, PlayerPrefs.GetInt("level"));
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void LockedLevelSlidesThePanelInUntilOkSlidesItOut()
	{
		Play.Load(1);
		Play.Click(256, 384);
		Play.Wait(0.5f);
		GameObject panel = GameObject.Find("LevelLockedDialogue");
		Assert.InRange(panel.transform.position.y, 0.04f, 0.05f);
		// While the panel is open this first-column button loads nothing; once the panel has slid
		// out, the same click loads scene 4.
		Play.Click(112, 384);
		Assert.Equal(1, Application.loadedLevel);
		// The OK point is 72 pixels below the panel's slid-in height, about 0.048 units turned
		// into pixels at 48 per unit above the middle row 240.
		Play.Click(400, 240 + 0.04813787f * 48 - 72);
		Assert.NotNull(GameObject.Find("LevelLockedDialogue"));
		Play.Wait(0.5f);
		Assert.Null(GameObject.Find("LevelLockedDialogue"));
		Assert.InRange(panel.transform.position.y, -19.02f, -19f);
		Play.Click(112, 384);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void BackReturnsToTheMenu()
	{
		Play.Load(1);
		Play.Click(60, 440);
		Assert.Equal(0, Application.loadedLevel);
	}
}
