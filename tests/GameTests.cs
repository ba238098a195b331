/*
 * Runs the bike game end to end through a simulated Host that clicks, taps, enters triggers,
 * presses pedals and lets time pass, then checks the game's static state, PlayerPrefs, on-screen
 * objects and the captured Log. Most tests begin with Ride from GameTest and push the level toward
 * a win, a fail, a pause or a checkpoint resume. The static helpers at the top are re-evaluated on
 * every read, so after a scene reload they see the new player bike, control hub and saved gem
 * total. Leave and Replay chain together, so one test can go to the menu after a result and ride
 * the level again.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class GameTests : GameTest
{
	/// <summary>
	/// Read from GameManager_m._goPlayer each time, so it follows whatever bike the current scene
	/// spawned.
	/// </summary>
	static GameObject Bike => GameManager_m._goPlayer;
	/// <summary>
	/// The tests use a kinematic rigidbody as the sign that the bike is frozen: during the intro,
	/// while paused, and after a win or fail.
	/// </summary>
	static bool Kinematic => Bike.GetComponent<Rigidbody>().isKinematic;
	static controlHub Hub => GameObject.Find("gameScenario").GetComponent<controlHub>();
	/// <summary>
	/// First throws when no object has the name, so a renamed or absent object fails the test here
	/// rather than later.
	/// </summary>
	static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);
	/// <summary>
	/// The saved total under "CoinCount", not the gems picked up in the current run, which the
	/// RunGems text shows.
	/// </summary>
	static int Gems => PlayerPrefs.GetInt("CoinCount");
	static eGamestate State => StaticVariables_m.mGameState;
	/// <summary>
	/// Counts literal occurrences in the whole log; Regex.Escape keeps the "[" and "]" of "[sound]
	/// levelfail" from being read as a character class.
	/// </summary>
	int Count(string line) => Regex.Matches(Log.ToString(), Regex.Escape(line)).Count;

	static void View(float x, float y, float z)
	{
		// Waits one frame before reading, then compares x, y and z with mfXpos, mfHeight and
		// mfDistance as one tuple, so a mismatch prints all three.
		Host.Wait(Host.FrameTime);
		SmoothFollowCs c = SmoothFollowCs.Instance;
		Assert.Equal((x, y, z), (c.mfXpos, c.mfHeight, c.mfDistance));
	}

	// How far the main camera stands from its place for the view (x, y, z): the point lifted 0.5.
	static float CameraGap(float x, float y, float z) =>
		(SmoothFollowCs.Instance.transform.position - Bike.transform.TransformPoint(x, y + 0.5f, z)).magnitude;

	// Clicks a button that leaves the game scene and checks where the menu opens.
	static void Leave(string button, eMenuState page)
	{
		Assert.True(Host.Click(button));
		// 2.5 s covers the scene change before the scene name and menu page are checked.
		Host.Wait(2.5f);
		Assert.Equal("MenuScene", Engine.Scene);
		Assert.Equal(page, StaticVariables_m.mMenuState);
	}

	// From the showroom back into the level, over the start line.
	static void Replay()
	{
		Assert.True(Host.Click("play"));
		Host.Wait(2.5f);
		// After the level loads, the Start trigger is what hands control to the player.
		Assert.True(Host.Enter("Start"));
		Host.Wait(0.5f);
	}

	[Fact]
	public void GameStart()
	{
		// UnlockedLevels n opens levels up to n + 1 (LevelLock shows 1 opening level 2), so 2 lets
		// level 3 be picked; "1100" owns bikes 0 and 1, so "next" lands on a bike that can be
		// played.
		PlayerPrefs.SetInt(" UnlockedLevels", 2);
		PlayerPrefs.SetString(" UnlockedBikes", "1100");
		ToMenu();
		foreach (string b in new[] { "play", "3", "next", "play" }) Assert.True(Host.Click(b));
		Host.Wait(2.5f);
		Assert.Equal(3, StaticVariables_m.CurrentLevel);
		Assert.True(OnScreen("Level3") && !OnScreen("Level1"));
		Assert.Equal("NewBike1", Bike.name);
		Assert.True(OnScreen("NewBike1") && !OnScreen("NewBike0"));
		Assert.Equal(80f, GameManager_m.Instance.mfGameTime);
		Assert.Equal("tap to play", Text("TapToPlay"));
		// Driving controls and pause stay hidden until the bike crosses the start line.
		Assert.False(OnScreen("Accelerator") || OnScreen("Brake") || OnScreen("pause"));
		Assert.Contains("Ads: interstitial shown for InGame at level 3", Log.ToString());
	}

	[Fact]
	public void SkipIntro()
	{
		ToGame();
		// With no physics the intro ride does not move the bike, so it is placed where the ride
		// would have reached.
		Bike.transform.position = new Vector3(0, 0, 30); // where the intro ride got to (no physics here)
		Host.Tap();
		Host.Wait(0.3f);
		// 0.3 s after the tap the screen is part way through its fade; by 1 s it is opaque, the
		// bike sits 2 units before StartPos on z and is no longer frozen.
		Assert.InRange(GameManager_m.Instance._mfAlpha, 0.3f, 0.9f);
		Assert.True(Kinematic);
		Host.Wait(0.7f);
		Assert.Equal(1f, GameManager_m.Instance._mfAlpha);
		Assert.Equal(Find("StartPos").transform.position.z - 2, Bike.transform.position.z);
		Assert.False(Kinematic);
		// The prompt is blanked to a single space rather than emptied.
		Assert.Equal(" ", Text("TapToPlay"));
	}

	[Fact]
	public void StartLine()
	{
		ToGame();
		Assert.True(Host.Enter("Start"));
		Assert.True(StaticVariables_m.mbUserControl);
		Assert.True(new[] { "Accelerator", "Brake", "pause", "Gems", "Time" }.All(OnScreen));
		// The start view is (2.4, 0.6, -2.84); two seconds later it becomes (3, 1, -1), and within
		// one more second the camera is within 0.05 of that place.
		View(2.4f, 0.6f, -2.84f);
		Host.Wait(2);
		View(3, 1, -1);
		Host.Wait(1);
		Assert.InRange(CameraGap(3, 1, -1), 0f, 0.05f);
	}

	[Fact]
	public void Pedals()
	{
		Ride();
		Host.Pedal("brake", true);
		Host.Wait(0.5f);
		// Holding the brake keeps throttle at 0, brake power at 40 and the rear brake on.
		Assert.Equal((40f, 0f, true), (Hub.BrakePower, Hub.Vertical, Hub.rearBrakeOn));
		Host.Pedal("brake", false);
		Host.Pedal("accelerator", true);
		Host.Wait(1);
		// The throttle ramps up: about 0.5 after 1 s and fully 1 by 2.5 s.
		Assert.InRange(Hub.Vertical, 0.45f, 0.55f);
		Host.Wait(1.5f);
		Assert.Equal(1f, Hub.Vertical);
		Assert.False(Hub.rearBrakeOn || Kinematic);
		Host.Pedal("accelerator", false);
		Host.Wait(0.1f);
		// Within 0.1 s of release the throttle drops to 0.01 and the rear brake comes back on.
		Assert.Equal((0.01f, true), (Hub.Vertical, Hub.rearBrakeOn));
	}

	[Fact]
	public void Timer()
	{
		Ride();
		// The clock shows 59 s at the start of the ride and 49 s after 10 s; waiting 55 s more (65
		// in all) runs it down to 0.
		Assert.Equal("00 : 59", Text("Timer"));
		Host.Wait(10);
		Assert.Equal("00 : 49", Text("Timer"));
		Host.Wait(55);
		Assert.Equal(0f, GameManager_m.Instance.mfGameTime);
		Assert.True(OnScreen("FailPanel") && Kinematic);
		Assert.Equal(eGamestate.LevelFailed, State);
		// Exactly one fail sound, so the timeout fires the fail once rather than on every frame
		// after time ends.
		Assert.Equal(1, Count("[sound] levelfail"));
	}

	[Fact]
	public void GemPickup()
	{
		Ride();
		// The gem is held before pickup because it is deactivated afterwards and its state is
		// still checked.
		GameObject gem = Engine.Objects.First(o => o.tag == "Gem");
		Assert.True(Host.Enter("Gem"));
		Host.Wait(Host.FrameTime);
		Assert.Equal("1", Text("RunGems"));
		Assert.False(gem.activeSelf);
		Assert.True(OnScreen("CoinEffect(Clone)"));
		Host.Wait(1.1f);
		Assert.False(OnScreen("CoinEffect(Clone)"));
	}

	[Fact]
	public void CheckPoint()
	{
		Ride();
		// One gem and 2 s before the checkpoint, so the saved coin count is 1 and the saved time
		// lands between 57 and 58 s.
		Host.Enter("Gem");
		Host.Wait(2);
		Assert.True(Host.Enter("CheckPoint"));
		Assert.Equal(Find("CheckPoint").transform.position, StaticVariables_m._mvResumepos);
		Assert.Equal(1, StaticVariables_m.ResumeCoin);
		float left = StaticVariables_m.mfResumetime;
		Assert.InRange(left, 57, 58);
		Host.Enter("Gem");
		Host.Wait(2);
		Host.Enter("CheckPoint"); // its collider is off now: nothing to ride into
		// A second gem and another pass over the checkpoint leave both saved values as they were.
		Assert.Equal((1, left), (StaticVariables_m.ResumeCoin, StaticVariables_m.mfResumetime));
	}

	[Fact]
	public void CameraAndFade()
	{
		Ride();
		Host.Wait(2);
		// The zoom triggers change the target view at once; the camera itself catches up later,
		// closing at least half its gap within 0.5 s.
		Host.Enter("ZoomIn");
		View(2.2f, 0.7f, -1.7f);
		Host.Enter("ZoomOut");
		View(5, 2.5f, -3.7f);
		float gap = CameraGap(5, 2.5f, -3.7f);
		Host.Wait(0.5f);
		Assert.InRange(CameraGap(5, 2.5f, -3.7f), 0f, gap / 2);
		Host.Enter("Levelwin");
		View(0, 1.2f, -4);
		Host.Enter("fade");
		// The fade goes out and back in: alpha is 0.3 to 0.7 at 0.75 s, 1 by 2.75 s and near 0
		// about 2.5 s after that.
		Host.Wait(0.75f);
		Assert.InRange(GameManager_m.Instance._mfAlpha, 0.3f, 0.7f);
		Host.Wait(2);
		Assert.Equal(1f, GameManager_m.Instance._mfAlpha);
		Host.Wait(2.5f);
		Assert.InRange(GameManager_m.Instance._mfAlpha, 0f, 0.01f);
	}

	[Fact]
	public void Obstacles()
	{
		Ride();
		// Starting rotations and places are recorded so that, 3.3 s later, each obstacle can be
		// shown to have moved; the assert message names any that did not.
		string[] turning = { "Axe", "Pendulum", "Wheel" }, sliding = { "HammerHead", "SpearTip", "SpikeRow" };
		Vector3[] turns = turning.Select(n => Find(n).transform.eulerAngles).ToArray();
		Vector3[] places = sliding.Select(n => Find(n).transform.position).ToArray();
		float brick = Find("Bricks").transform.position.y;
		Host.Enter("Bricks");
		Host.Wait(3.3f);
		for (int i = 0; i < 3; i++)
		{
			Assert.True(turns[i] != Find(turning[i]).transform.eulerAngles, turning[i]);
			Assert.True(places[i] != Find(sliding[i]).transform.position, sliding[i]);
		}
		// Entering Bricks makes the bricks drop.
		Assert.True(Find("Bricks").transform.position.y < brick);
		Assert.True(Host.Enter("Obstacle"));
		Assert.True(OnScreen("FailPanel") && Kinematic);
		Assert.Equal(eGamestate.LevelFailed, State);
	}

	[Fact]
	public void Pause()
	{
		Ride();
		Host.Pedal("accelerator", true);
		Host.Wait(1);
		Assert.True(Host.Click("pause"));
		// Time is sampled after the pause click and must not change over 3 s paused.
		float time = GameManager_m.Instance.mfGameTime;
		Host.Wait(3);
		Assert.True(Kinematic && OnScreen("PausePage"));
		Assert.Equal(time, GameManager_m.Instance.mfGameTime);
		Host.Click("sound");
		Assert.Equal(("Sound Off", 0), (Text("SoundLabel"), PlayerPrefs.GetInt("Sound")));
		Host.Click("sound");
		Assert.Equal(("Sound On", 1), (Text("SoundLabel"), PlayerPrefs.GetInt("Sound")));
		Host.Click("more");
		Assert.Contains("Ads: more games page", Log.ToString());
		Assert.True(Host.Click("resume"));
		Host.Wait(1.1f);
		Assert.False(Kinematic || OnScreen("PausePage"));
		// About 1.1 s of play after resume takes 1 to 1.2 s off the clock.
		Assert.InRange(GameManager_m.Instance.mfGameTime, time - 1.2f, time - 1);
		Host.Click("pause");
		// Restart goes to bike selection, home to the main menu.
		Leave("restart", eMenuState.BikeSelection);
		Replay();
		Host.Click("pause");
		Leave("home", eMenuState.MenuPage);
	}

	[Fact]
	public void LevelWin()
	{
		Ride();
		Host.Enter("Gem");
		Host.Enter("Gem");
		Host.Wait(3);
		Assert.True(Host.Enter("End"));
		Assert.True(OnScreen("WinPanel") && Kinematic);
		Assert.Contains("[sound] levelwin", Log.ToString());
		// Winning level 1 unlocks to 1 and saves 100 + 2 gems = 102.
		Assert.Equal((1, 102), (PlayerPrefs.GetInt(" UnlockedLevels"), Gems));
		Assert.Equal("2", Text("CollectedGems"));
		// MyTime reflects the 3 s ridden; the target is 1 minute.
		Assert.Equal(("00 : 03", "01 : 00"), (Text("MyTime"), Text("TargetTime")));
		Host.Wait(1.5f);
		// The total gem text only reaches 102 after 1.5 s.
		Assert.Equal("102", Text("TotalGems"));
		Assert.True(Host.Click("dublegems"));
		// Doubling works once: the second click is refused, and 102 becomes 104 with 4 shown as
		// collected.
		Assert.False(Host.Click("dublegems"));
		Host.Wait(1.5f);
		Assert.Equal((104, "104", "4"), (Gems, Text("TotalGems"), Text("CollectedGems")));
		foreach (string b in new[] { "share", "like", "more" }) Host.Click(b);
		Assert.True(new[] { "Facebook: share post", "OpenURL: https://www.facebook.com", "Ads: more games page" }.All(Log.ToString().Contains));
		Leave("next", eMenuState.LevelSelection);
		Host.Click("2");
		Replay();
		Host.Enter("End");
		// Winning level 2 raises the unlock count to 2.
		Assert.Equal(2, PlayerPrefs.GetInt(" UnlockedLevels"));
		Leave("restart", eMenuState.BikeSelection);
		Replay();
		Host.Enter("End");
		Leave("home", eMenuState.MenuPage);
	}

	[Fact]
	public void LevelFailed()
	{
		Ride();
		Host.Enter("Gem");
		Host.Wait(3);
		Assert.True(Host.Enter("Levelfail"));
		Assert.True(OnScreen("FailPanel") && Kinematic);
		Assert.Equal(eGamestate.LevelFailed, State);
		Assert.Contains("[sound] levelfail", Log.ToString());
		// The save already holds 100 + 1 gems while the panel's TotalGems text still shows the 100
		// from before the run.
		Assert.Equal(101, Gems);
		Assert.Equal(("100", "1", "00 : 03"), (Text("TotalGems"), Text("CollectedGems"), Text("MyTime")));
		Host.Click("watchad");
		// The watched ad adds 200 gems: 101 becomes 301.
		Assert.Equal(301, Gems);
		Host.Click("more");
		Assert.Contains("Ads: more games page", Log.ToString());
		Leave("restart", eMenuState.BikeSelection);
		Replay();
		Host.Enter("Levelfail");
		Leave("home", eMenuState.MenuPage);
	}

	[Fact]
	public void ResumeAtCheckPoint()
	{
		Ride();
		Host.Enter("Gem");
		Host.Wait(2);
		Host.Enter("CheckPoint");
		Vector3 place = StaticVariables_m._mvResumepos;
		float left = StaticVariables_m.mfResumetime;
		Host.Enter("Gem");
		Host.Enter("Levelfail");
		// A fail past a checkpoint offers a resume instead of the fail panel.
		Assert.True(OnScreen("ResumeOffer") && OnScreen("close") && OnScreen("addbutton") && !OnScreen("FailPanel"));
		Assert.True(Host.Click("addbutton"));
		Host.Wait(2.5f);
		Assert.Equal("GamePlay_m", Engine.Scene);
		Assert.Equal(place, Bike.transform.position);
		// Resuming puts the bike at the checkpoint with the gem count saved there, dropping the
		// gem taken after it, and the clock near the saved time.
		Assert.Equal("1", Text("RunGems"));
		Assert.InRange(GameManager_m.Instance.mfGameTime, left - 1, left);
		Assert.True(OnScreen("pause") && StaticVariables_m.mbUserControl && !Kinematic);
		Host.Enter("Levelfail");
		// Declining the second offer falls through to the ordinary fail panel.
		Assert.True(Host.Click("close"));
		Host.Wait(0.5f);
		Assert.True(OnScreen("FailPanel") && !OnScreen("ResumeOffer"));
		Assert.Equal(eGamestate.LevelFailed, State);
	}

	// Running out of time past a checkpoint stops the bike and offers the resume, once.
	[Fact]
	public void TimeOutPastCheckPoint()
	{
		Ride();
		Host.Enter("CheckPoint");
		Host.Wait(65);
		Assert.True(Kinematic && OnScreen("ResumeOffer") && !OnScreen("FailPanel"));
		// A timeout past the checkpoint lands in AddLevelFailed, the state shown with the resume
		// offer.
		Assert.Equal(eGamestate.AddLevelFailed, State);
		Assert.Equal(1, Count("[sound] levelfail"));
	}

	// A hazard touched while paused, on the win screen or after failing changes nothing.
	[Fact]
	public void HazardOutsidePlay()
	{
		Ride();
		Host.Enter("Gem");
		Host.Click("pause");
		Host.Enter("Obstacle");
		Assert.Equal(eGamestate.GamePaused, State);
		Host.Click("resume");
		Host.Enter("Levelfail");
		Host.Enter("Obstacle");
		// Only the Levelfail trigger's fail sound and one gem's worth of save are counted; the
		// obstacle added nothing.
		Assert.Equal((1, 101), (Count("[sound] levelfail"), Gems));
		Leave("restart", eMenuState.BikeSelection);
		Replay();
		Host.Enter("End");
		Host.Enter("Obstacle");
		Host.Wait(0.5f);
		Assert.True(OnScreen("WinPanel") && !OnScreen("FailPanel"));
		Assert.Equal(eGamestate.LevelWin, State);
		Assert.Equal(1, Count("[sound] levelfail"));
	}
}
