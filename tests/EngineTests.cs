/*
 * Checks that Timer counts elapsed seconds but leaves out a pause: one second, then three paused
 * seconds that add nothing, then one more.
 */
using UnityEngine;
using Xunit;

public class EngineTests
{
	[Fact]
	public void TimerLeavesThePauseOutOfItsElapsedTime()
	{
		Play.Load(2);
		Timer timer = (Timer)new GameObject("Timer").AddComponent("Timer");
		Engine.Frame();
		Play.Wait(1);
		Assert.InRange(timer.GetElapsedSeconds(), 0.99f, 1.01f);
		timer.pause();
		Play.Wait(3);
		Assert.InRange(timer.GetElapsedSeconds(), 0.99f, 1.01f);
		timer.resume();
		Play.Wait(1);
		Assert.InRange(timer.GetElapsedSeconds(), 1.95f, 2.05f);
	}
}
