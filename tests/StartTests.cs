/*
 * Smoke-tests that several scenes load and stay loaded for ten seconds, and that Player.Look
 * reports the menu's scene number and each button's position, sprite and screen point to click.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(4)]
	[InlineData(23)]
	public void SceneBuildsAndRunsTenSeconds(int scene)
	{
		Play.Load(scene);
		Play.Wait(10);
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void LookShowsTheMenuAndWhereToClick()
	{
		Play.Load(0);
		string screen = Player.Look();
		Assert.Contains("scene 0", screen);
		Assert.Contains("PlayButton at (100, -1.04, 0) turned (0, 0, 0): sprite play, click 400 190", screen);
		Assert.Contains("MusicButton at (7.08, 2.08, 0) turned (0, 0, 0): sprite music off, click 740 340", screen);
		Assert.Contains("FeedbackButton", screen);
	}
}
