using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with progress in memory and the statics a run relies on reset.
public abstract class GameTest
{
	protected readonly StringWriter Log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(Log);
		PlayerPrefs.File = null;
		StaticVariables_m.mGameState = eGamestate.None;
		StaticVariables_m.mMenuState = StaticVariables_m.mPreviousState = eMenuState.None;
		StaticVariables_m.mPreviousgameState = eGamestate.None;
		StaticVariables_m.MbDrive = StaticVariables_m.mbBrake = StaticVariables_m.mbUserControl = StaticVariables_m.mbIntro = false;
		StaticVariables_m.CoinCount = StaticVariables_m.SelectedBike = 0;
		StaticVariables_m.CurrentLevel = 1;
		StaticVariables_m.AccelarationValue = 0;
		StaticVariables_m.BrakeValue = 1;
		StaticVariables_m._mvResumepos = Vector3.zero;
		PlayGameServicesHandler.Instance = new PlayGameServicesHandler();
		Host.Start();
	}

	// The text of the first object on screen with that name.
	protected static string Text(string name) =>
		Engine.Objects.Where(o => o.name == name).Select(o => o.GetComponent<Text>()).First(t => t).text;

	protected static bool OnScreen(string name) => Engine.Objects.Any(o => o.name == name);

	// First launch: the intro flies in and the main menu opens.
	protected static void ToMenu() => Host.Wait(10);

	// From the main menu through level selection and the showroom into the game scene.
	protected static void ToGame(int level = 1)
	{
		ToMenu();
		Host.Click("play");
		Host.Click(level.ToString());
		Host.Click("play");
		Host.Wait(2.5f);
	}

	// In the game with control given at the start line.
	protected static void Ride(int level = 1)
	{
		ToGame(level);
		Host.Enter("Start");
		Host.Wait(0.5f);
	}
}
