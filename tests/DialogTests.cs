/*
 * Checks the game's dialogs by drawing each one from a DialogCaller's OnGUI, then reading the
 * textures listed in GUI.drawn and clicking buttons by name. Choice dialogs must raise their
 * events and stay shown. OK dialogs must be hidden by the time their event runs. A hidden dialog
 * must draw nothing, and a click where its button was must reach no handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// A caller that draws a dialog from its own OnGUI, as the game's scripts do.
/// </summary>
public class DialogCaller : MonoBehaviour
{
	/// <summary>
	/// OnGUI calls this with no null check, so a DialogCaller whose draw is never set throws a
	/// NullReferenceException on its first GUI pass.
	/// </summary>
	public Action draw;
	void OnGUI() { draw(); }
}

public class DialogTests
{
	/// <summary>
	/// After the caller is added, one frame runs so the dialog has drawn, and its buttons exist,
	/// before the test clicks or reads GUI.drawn.
	/// </summary>
	static void Show(Action draw)
	{
		Play.Load(2);
		new GameObject("Caller").AddComponent<DialogCaller>().draw = draw;
		Engine.Frame();
	}

	[Fact]
	public void ChoiceDialogsRaiseTheirEventsAndStayShown()
	{
		List<string> raised = new List<string>();
		UnlockCarDialog unlock = new UnlockCarDialog();
		unlock.UnlockCar_Yes_OnClick += () => raised.Add("yes");
		unlock.UnlockCar_No_OnClick += () => raised.Add("no");
		unlock.Show();
		Show(unlock.OnGUI);
		Assert.Contains("texture bg_transparent (0, 0, 800x480)", GUI.drawn);
		Assert.Contains("texture Dialog_Unlock (160, 90, 480x300)", GUI.drawn);
		Play.ClickButton("Button_Yes");
		Play.ClickButton("Button_No");
		// Both buttons were clicked, yet the dialog is still shown: choice dialogs leave hiding to
		// whoever handles their events.
		Assert.True(unlock.isShown);

		NoCoinsDialog coins = new NoCoinsDialog();
		coins.NoCoins_Button_Morecoins_OnClick += () => raised.Add("more coins");
		coins.NoCoins_Button_Later_OnClick += () => raised.Add("later");
		coins.Show();
		Show(coins.OnGUI);
		Assert.Contains("texture Dialog_NoCoins (160, 90, 480x300)", GUI.drawn);
		Play.ClickButton("Button_GetMoreCoins");
		Play.ClickButton("Button_Later");
		Assert.True(coins.isShown);

		control_help help = new control_help();
		help.button_ok += () => raised.Add("help ok");
		help.showed();
		Show(help.OnGUI);
		Assert.Equal("texture help (100, 40, 600x400)", GUI.drawn[0]);
		Play.ClickButton("button_help_ok");
		Assert.True(help.isshow);
		// One list is shared by all three dialogs, so this order proves each click raised exactly
		// its own event, once.
		Assert.Equal(new[] { "yes", "no", "more coins", "later", "help ok" }, raised);
	}

	[Fact]
	public void OkDialogsHideThenRaiseTheirEvents()
	{
		List<string> raised = new List<string>();
		NotEnoughCashDialog cash = new NotEnoughCashDialog();
		// The handler records isShown at the moment it runs, so the expected "cash ok False"
		// proves the dialog hid itself before raising the event.
		cash.NoCash_Button_Ok_OnClick += () => raised.Add("cash ok " + cash.isShown);
		cash.Show();
		Show(cash.OnGUI);
		Assert.Contains("texture Dialog_Not_Enough_Cash (200, 110, 400x260)", GUI.drawn);
		Play.ClickButton("Button_Ok");

		LevelLockedDialog locked = new LevelLockedDialog();
		locked.sound_click += () => raised.Add("sound " + locked.isShown);
		locked.Show();
		Show(locked.OnGUI);
		Assert.Contains("texture Dialog_Level_Locked (200, 110, 400x260)", GUI.drawn);
		// The level-locked dialog's OK prints HIDE when it is clicked, and its sound_click handler
		// also sees isShown false.
		Assert.Contains("HIDE", Play.Printed(() => Play.ClickButton("Button_Ok")));

		NotEnoughCoinsDialog coins = new NotEnoughCoinsDialog();
		coins.Show();
		Show(coins.OnGUI);
		Assert.Contains("texture Dialog_Not_Enough_Coins (200, 110, 400x260)", GUI.drawn);
		Play.ClickButton("Button_Ok");
		Assert.False(coins.isShown);
		Assert.Equal(new[] { "cash ok False", "sound False" }, raised);
	}

	[Fact]
	public void HiddenDialogDrawsNothingAndAnswersNoClick()
	{
		UnlockCarDialog unlock = new UnlockCarDialog();
		unlock.UnlockCar_Yes_OnClick += () => Assert.Fail("a hidden dialog answered");
		unlock.Show();
		Show(unlock.OnGUI);
		// The button's point is read while the dialog is still drawn, so the later click lands
		// exactly where Yes used to be.
		Vector2 yes = Play.ButtonPoint("Button_Yes");
		unlock.Hide();
		Engine.Frame();
		Assert.Empty(GUI.drawn);
		// If the hidden dialog still answered, the Yes handler would fail the test. Passing means
		// this click was ignored.
		Play.Click(yes.x, yes.y);
	}
}
