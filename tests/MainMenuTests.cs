/*
 * Exercises the main menu (scene 0): the Play fade into level selection, the driving-style panel
 * that blocks other buttons, the music toggle, the rate-us prompt driven by the "rateus" count,
 * the Feedback and More buttons and the Android back key. Effects such as opened URLs or plugin
 * calls are checked through Play.Printed, which returns what a given action printed.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Looked up afresh on each use, so it reads the camera of whichever scene was loaded last.
	/// </summary>
	static AudioSource Music { get { return Play.Get<AudioSource>("Main Camera"); } }

	[Fact]
	public void PlayFadesOutThenLoadsTheLevelSelection()
	{
		Play.Load(0);
		Play.Wait(1);
		Assert.True(Music.isPlaying && Music.loop);
		// Play answers even where the main camera's ray meets nothing.
		GameObject.Find("Background").SetActive(false);
		Play.Click(400, 190);
		Assert.Equal("click", Music.lastOneShot.name);
		// At 0.24 s the fade is partway, with alpha between 0.65 and 0.8, and the scene has not
		// changed; by 0.34 s scene 1 is loaded.
		Play.Wait(0.24f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.InRange(GameObject.Find("iTween Camera Fade").guiTexture.color.a, 0.65f, 0.8f);
		Play.Wait(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void DrivingStylePanelStoresTheChoiceAndStopsTheOtherButtons()
	{
		Play.Load(0);
		Play.Click(740, 420);
		Assert.True(GameObject.Find("DrivingStyle").activeSelf);
		Assert.Empty(Play.Printed(() => Play.Click(540, 70)));
		// With the panel open, neither the music toggle nor Play reacts: volume stays 1 and scene
		// 0 stays loaded.
		Play.Click(740, 340);
		Play.Click(400, 190);
		Play.Wait(0.5f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Music.volume);
		Play.Click(500, 300);
		// The default of -1 tells an unset key apart from the choice 0 that is stored later.
		Assert.Equal(1, PlayerPrefs.GetInt("steering", -1));
		Assert.Null(GameObject.Find("DrivingStyle"));
		Play.Click(740, 420);
		Play.Click(355, 245);
		Play.Wait(0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("steering", -1));
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("OpenURL", Play.Printed(() => Play.Click(540, 70)));
	}

	[Fact]
	public void MusicButtonMutesThenRestores()
	{
		Play.Load(0);
		Play.Click(740, 340);
		Assert.Equal(0, Music.volume);
		// The sprite names what the next press will do, so muted music shows "music on".
		Assert.Equal("music on", Play.Get<SpriteRenderer>("MusicButton").sprite.name);
		Play.Click(740, 340);
		Assert.Equal(1, Music.volume);
		Assert.Equal("music off", Play.Get<SpriteRenderer>("MusicButton").sprite.name);
	}

	[Fact]
	public void RateUsSureStopsThePromptAndOpensTheStore()
	{
		Play.Load(0, () => PlayerPrefs.SetInt("rateus", 2));
		// A stored count of 2 shows the prompt on load and resets the count to 0; the default of
		// -5 proves the key was written.
		Assert.Equal(0, PlayerPrefs.GetInt("rateus", -5));
		Assert.True(MainMenuSceneScript.disableButtons);
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture Dialog_Rateus"));
		// A press taken elsewhere and released on Sure presses nothing.
		Assert.Empty(Play.Printed(() => { Play.Down(700, 50); Play.Up(305, 180); }));
		string printed = Play.Printed(() => Play.Click(305, 180));
		Assert.Contains("OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, printed);
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus", 0));
		Assert.False(MainMenuSceneScript.disableButtons);
		// GUI.drawn holds what the last frame drew, so a frame must pass before the prompt's
		// absence shows.
		Engine.Frame();
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("texture Dialog_Rateus"));
	}

	[Fact]
	public void RateUsNotNowHidesThePromptAndOtherCountsShowNone()
	{
		Play.Load(0, () => PlayerPrefs.SetInt("rateus", 2));
		// Not Now lies over Play: the press hides the prompt and starts nothing.
		Assert.Empty(Play.Printed(() => Play.Click(495, 180)));
		Assert.False(MainMenuSceneScript.disableButtons);
		Engine.Frame();
		Assert.Empty(GUI.drawn);
		Play.Wait(0.5f);
		Assert.Equal(0, Application.loadedLevel);
		// A count of 1 shows no prompt and is left unchanged.
		Play.Load(0, () => PlayerPrefs.SetInt("rateus", 1));
		Assert.Empty(GUI.drawn);
		Assert.Equal(1, PlayerPrefs.GetInt("rateus", 0));
	}

	[Fact]
	public void FeedbackComposesAnEmailAndMoreOpensTheMoreAppsAddress()
	{
		Play.Load(0);
		Play.Down(260, 70);
		Assert.Equal("FeedbackButton pressed", Play.Get<SpriteRenderer>("FeedbackButton").sprite.name);
		string printed = Play.Printed(() => Play.Up(260, 70));
		Assert.Contains("sendEmail(Feedback, " + AdNetworkID_Android.PACKAGE_NAME + ", 1.0, " + AdNetworkID_Android.EMAIL_ID + ")", printed);
		Play.Down(540, 70);
		// A release away from the button fires nothing, and the sprite goes back to its unpressed
		// name.
		Assert.Empty(Play.Printed(() => Play.Up(100, 100)));
		Assert.Equal("MoreButton", Play.Get<SpriteRenderer>("MoreButton").sprite.name);
		Assert.Contains("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Play.Printed(() => Play.Click(540, 70)));
	}

	[Fact]
	public void AndroidBackKeyShowsTheInterstitialAndTheExitDialog()
	{
		Play.Load(0, () => Application.platform = RuntimePlatform.Android);
		string printed = Play.Printed(() => { Input.SetKey(KeyCode.Escape, false); Engine.Frame(); });
		Assert.Contains("AdMob.showInterstitial()", printed);
		Assert.Contains("com.unity.exitdialog.MainActivity.ShowExitDialog()", printed);
	}
}
