/*
 * Covers the menu and loading scenes: page navigation, settings, level and bike choice, unlocking
 * bikes with gems, ad videos or purchases, and progress kept in PlayerPrefs across launches.
 * Clicks fails on any button that does not respond and waits half a second after each so page
 * changes settle before the next click. Win rides the chosen level from the showroom to its end,
 * passing through any given triggers. Paid completes a purchase by calling ProcessPurchase on the
 * scene's Purchaser directly, which is the only way prefs change in these tests.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuTests : GameTest
{
	static void Clicks(params string[] names)
	{
		// The assert message names the button that did not respond.
		foreach (string n in names) { Assert.True(Host.Click(n), n); Host.Wait(0.5f); }
	}

	static void Paid(string id) => Object.FindObjectOfType<Purchaser>().ProcessPurchase(new PurchaseEventArgs(new Product(id)));

	// From the showroom: rides the chosen level from its start through these triggers to its end.
	static void Win(params string[] along)
	{
		Host.Click("play");
		Host.Wait(2.5f);
		Host.Enter("Start");
		foreach (string tag in along) Host.Enter(tag);
		Host.Enter("End");
		Host.Wait(2);
	}

	[Fact]
	public void FirstLaunch()
	{
		// The main menu appears between 8.5 and 10 s after launch.
		Host.Wait(8.5f);
		Assert.False(OnScreen("MainMenu"));
		Host.Wait(1.5f);
		Assert.True(OnScreen("MainMenu"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(100, PlayerPrefs.GetInt("CoinCount"));
		// Defaults on first launch: sound on, 100 gems, and only bike 0 owned in "1000".
		Assert.Equal("1000", PlayerPrefs.GetString(" UnlockedBikes"));
		Assert.Equal("100", Text("GemCount"));
		Assert.Equal("Sign Out", Text("SignIn"));
		// A second launch skips straight to the main menu within a second.
		Host.Start();
		Host.Wait(1);
		Assert.True(OnScreen("MainMenu"));
		Assert.Equal(-8f, GameObject.Find("MenuCamera").transform.position.z); // CameraPos2, the intro's end
	}

	[Fact]
	public void PagesAndBack()
	{
		ToMenu();
		// The ad adds 200 gems, so every page with a gem counter shows 300.
		Host.Click("watchad");
		string last = "MainMenu";
		foreach (var (button, page) in new[] { ("play", "LevelSelection"), ("play", "BikeSelection"), ("back", "LevelSelection"), ("back", "MainMenu"),
			("store", "StorePage"), ("home", "MainMenu"), ("settings", "Settings"), ("home", "MainMenu") })
		{
			Clicks(button);
			// Each step checks both that the new page shows and that the one before it is hidden.
			Assert.True(OnScreen(page) && !OnScreen(last), page);
			if (page != "Settings") Assert.Equal("300", Text("GemCount"));
			last = page;
		}
		Clicks("play");
		// A quick back and play with no settling wait still ends on level selection.
		Host.Click("back");
		Host.Click("play");
		Host.Wait(1);
		Assert.True(OnScreen("LevelSelection"));
		Assert.False(OnScreen("MainMenu"));
	}

	[Fact]
	public void SoundToggle()
	{
		ToMenu();
		Clicks("settings");
		Assert.Equal(("Sound On", 1), (Text("SoundLabel"), PlayerPrefs.GetInt("Sound")));
		Clicks("sound");
		Assert.Equal("Sound Off", Text("SoundLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// Turning sound off also mutes the listener.
		Assert.Equal(0f, AudioListener.volume);
		Assert.DoesNotContain("at volume 0", Log.ToString());
		Clicks("sound");
		// The click that turns sound back on plays its own sound while the volume is still 0.
		Assert.Contains("[sound] button at volume 0", Log.ToString());
		Assert.Equal("Sound On", Text("SoundLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1f, AudioListener.volume);
		Clicks("sound", "home", "play", "play");
		Win();
		// Sound is off again for this ride, so the win sound plays at volume 0.
		Assert.Contains("[sound] levelwin at volume 0", Log.ToString());
	}

	[Fact]
	public void LevelChoice()
	{
		// With 14 unlocked, level 14 can be picked.
		PlayerPrefs.SetInt(" UnlockedLevels", 14); // as "unlock all levels" saves it
		ToMenu();
		Clicks("play", "14");
		Assert.True(OnScreen("BikeSelection"));
		Assert.Equal(14, StaticVariables_m.CurrentLevel);
		Clicks("back", "play");
		// Going back and on again keeps level 14 chosen.
		Assert.True(OnScreen("BikeSelection"));
		Assert.Equal(14, StaticVariables_m.CurrentLevel);
	}

	[Fact]
	public void Showroom()
	{
		ToMenu();
		Clicks("play", "play");
		Assert.True(OnScreen("Bike0") && OnScreen("play") && OnScreen("next"));
		// Bike 0 is owned, so it shows play and next but no buy button, price or previous.
		Assert.False(OnScreen("buy") || OnScreen("previous") || OnScreen("Price"));
		Clicks("next");
		Assert.True(OnScreen("Bike1") && OnScreen("buy") && OnScreen("unlockwithad") && OnScreen("previous"));
		Assert.False(OnScreen("Bike0") || OnScreen("play"));
		// Bike 1 costs 200 gems or 3 videos.
		Assert.Equal("200", Text("Price"));
		Assert.Equal("3", Text("VideosLeft"));
		Clicks("previous");
		Assert.True(OnScreen("Bike0") && OnScreen("play"));
		Host.Tap(); // puts the pointer mid-screen, so the drag's 27 px turn the bike by 90 degrees
		Transform bike = GameObject.Find("Bike0").transform;
		float before = bike.eulerAngles.y;
		Host.Drag(27);
		// Normalises the angle change into 0 to 360 so wrap-around counts: before 10 and after 280
		// give (-270 + 360) % 360 = 90.
		Assert.InRange(((before - bike.eulerAngles.y) % 360 + 360) % 360, 85f, 95f);
	}

	[Fact]
	public void BuyBikeWithGems()
	{
		ToMenu();
		Host.Click("watchad");
		Clicks("play", "play", "next", "buy");
		// 100 + 200 from the ad, minus the 200 price, leaves 100, and bike 1 is now owned.
		Assert.Equal(100, PlayerPrefs.GetInt("CoinCount"));
		Assert.Equal("1100", PlayerPrefs.GetString(" UnlockedBikes"));
		Assert.Equal("100", Text("GemCount"));
		Assert.True(OnScreen("play"));
		Assert.False(OnScreen("buy"));
	}

	[Fact]
	public void UnlockBikeByVideos()
	{
		ToMenu();
		Clicks("play", "play", "next");
		foreach (string left in new[] { "2", "1" })
		{
			Clicks("unlockwithad");
			Assert.Equal(left, Text("VideosLeft"));
			// The first two videos only count down; the bike stays locked.
			Assert.Equal("1000", PlayerPrefs.GetString(" UnlockedBikes"));
		}
		Clicks("unlockwithad");
		// The third video brings the saved count for bike 1 to 3 and unlocks it.
		Assert.Equal(3, PlayerPrefs.GetInt("VideoGun_Zombie_1"));
		Assert.Equal("1100", PlayerPrefs.GetString(" UnlockedBikes"));
		Assert.True(OnScreen("play"));
		Assert.False(OnScreen("unlockwithad"));
	}

	[Fact]
	public void VideoForGems()
	{
		ToMenu();
		foreach (string button in new[] { "watchad", "play", "watchad", "1", "watchad" }) Clicks(button);
		// Three ads on three pages at 200 each: 100 + 600 = 700.
		Assert.Equal(700, PlayerPrefs.GetInt("CoinCount"));
		Assert.Equal("700", Text("GemCount"));
		Win();
		Clicks("watchad");
		// The ad on the win screen adds another 200, to 900.
		Assert.Equal(900, PlayerPrefs.GetInt("CoinCount"));
		Assert.Contains("Ads: toast: Congratulations you got 200 Coins..", Log.ToString());
	}

	[Fact]
	public void InAppPurchases()
	{
		ToMenu();
		Clicks("store");
		// Each store price label reads "Buy".
		Assert.Equal("Buy", Text("UnlockBikesPrice"));
		Assert.Equal("Buy", Text("UnlockLevelsPrice"));
		Assert.Equal("Buy", Text("UnlockAllPrice"));
		Clicks("unlockbike");
		// Clicking the button alone unlocks nothing; only the processed purchase below does.
		Assert.Equal("1000", PlayerPrefs.GetString(" UnlockedBikes"));
		Paid("unlock_all_bikes");
		Assert.Equal("1111", PlayerPrefs.GetString(" UnlockedBikes"));
		// The bike pack leaves levels alone and hides only its own button.
		Assert.Equal(0, PlayerPrefs.GetInt(" UnlockedLevels"));
		Assert.False(OnScreen("unlockbike"));
		Assert.True(OnScreen("unlocklevel") && OnScreen("unlockall"));
		Clicks("gems");
		Assert.Equal("Buy", Text("Pack1Price"));
		int gems = 100;
		foreach (var (button, id, amount) in new[] { ("10000", "gems_10000", 10000), ("40000", "gems_40000", 40000), ("60000", "gems_100000", 100000) })
		{
			Clicks(button);
			Assert.Equal(gems, PlayerPrefs.GetInt("CoinCount"));
			Paid(id);
			// The total grows by each pack in turn: 100, 10100, 50100, 150100.
			Assert.Equal(gems += amount, PlayerPrefs.GetInt("CoinCount"));
		}
	}

	[Fact]
	public void PlayGames()
	{
		ToMenu();
		// The label starts as "Sign Out", so the player begins signed in; one click flips it and
		// the next flips it back.
		Assert.Equal("Sign Out", Text("SignIn"));
		Clicks("signin");
		Assert.Equal("Sign In", Text("SignIn"));
		Clicks("signin", "leaderboard", "achivement");
		Assert.Equal("Sign Out", Text("SignIn"));
		Assert.Contains("Play Games: leaderboard, best score 0", Log.ToString());
		Assert.Contains("Play Games: achievements unlocked: ", Log.ToString());
		Clicks("play", "play");
		Win("Gem");
		Assert.Equal(101, PlayerPrefs.GetInt("CoinCount"));
		// After a win with one gem, the best score equals the new saved total of 101.
		Assert.Equal(101, PlayGameServicesHandler.Instance.bestScore);
	}

	[Fact]
	public void MoreShareLikePromoRate()
	{
		ToMenu();
		Clicks("more", "settings", "promocode", "home", "play", "play");
		Win();
		Clicks("share", "like");
		string log = Log.ToString();
		foreach (string line in new[] { "Ads: more games page", "Ads: promo code popup", "Facebook: share post of the game", "OpenURL: https://www.facebook.com/examplestudio/", "Ads: rate dialog" })
			Assert.Contains(line, log);
		// Share posts directly; no share dialog is logged.
		Assert.DoesNotContain("Ads: share dialog", log);
	}

	[Fact]
	public void PushNotifications()
	{
		Host.Wait(0.1f);
		// The received notification logs its text; the opened one also logs the package and
		// incentive from its data.
		OneSignal.NotificationReceived(new OSNotification(new OSNotificationPayload("New levels")));
		var data = new Dictionary<string, object> { { "package", "com.example.bike" }, { "incentive", "50" } };
		OneSignal.NotificationOpened(new OSNotificationOpenedResult(new OSNotification(new OSNotificationPayload("Ride again", data)), new OSNotificationAction(null)));
		string log = Log.ToString();
		foreach (string line in new[] { "HandleNotificationReceived: New levels", "HandleNotificationOpened: Ride again", "Package Name :: com.example.bike", "Incentive bonus :: 50" })
			Assert.Contains(line, log);
	}

	[Fact]
	public void LoadingScreen()
	{
		ToMenu();
		Clicks("play", "play");
		Host.Click("play");
		Host.Wait(Host.FrameTime);
		// The third play click opens the loading scene within a frame.
		Assert.Equal("LoadingScene", Engine.Scene);
		Host.Wait(2);
		Assert.Equal("Loading...", Text("LoadingText"));
		Host.Wait(Host.FrameTime); // the frame after the 2 s delay starts the load
		// The text shows "Loading..." for 2 s, then the progress from the frame that starts the
		// load, and the game scene one frame after that.
		Assert.Equal("Loading... 0%", Text("LoadingText"));
		Host.Wait(Host.FrameTime);
		Assert.Equal("GamePlay_m", Engine.Scene);
	}

	[Fact]
	public void ProgressKept()
	{
		string path = Path.GetTempFileName();
		// The temp file is deleted so the run starts with no saved file at that path.
		File.Delete(path);
		try
		{
			PlayerPrefs.File = path;
			ToMenu();
			Clicks("play", "play");
			Win();
			Clicks("next");
			Host.Wait(3);
			// Gems go 100 + 200 - 200 back to 100, bike 1 is bought, bike 2 gets one video, and
			// sound is turned off.
			Clicks("watchad", "1", "next", "buy", "next", "unlockwithad", "back", "back", "settings", "sound");
			PlayerPrefs.File = path; // the next launch: progress read back from the file, the listener at full volume
			AudioListener.volume = 1;
			Host.Start();
			Host.Wait(1);
			Assert.Equal("100", Text("GemCount"));
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
			Assert.Equal(1, PlayerPrefs.GetInt(" UnlockedLevels"));
			Assert.Equal("1100", PlayerPrefs.GetString(" UnlockedBikes"));
			// Every value survives the relaunch, including the mute, which is applied even though
			// the listener was reset to full volume.
			Assert.Equal(1, PlayerPrefs.GetInt("VideoGun_Zombie_2"));
		}
		finally
		{
			File.Delete(path);
			// Clearing the file keeps later tests off the temp file.
			PlayerPrefs.File = null;
		}
	}

	[Fact]
	public void LevelLock()
	{
		PlayerPrefs.SetInt(" UnlockedLevels", 1);
		ToMenu();
		Clicks("play", "3");
		Assert.True(OnScreen("LevelSelection"));
		// Level 3 is locked with only 1 unlocked, so the click leaves level selection open and the
		// chosen level at 1.
		Assert.False(OnScreen("BikeSelection"));
		Assert.Equal(1, StaticVariables_m.CurrentLevel);
		Clicks("2");
		Assert.True(OnScreen("BikeSelection"));
		Assert.Equal(2, StaticVariables_m.CurrentLevel);
	}

	[Fact]
	public void ShowroomTooFewGems()
	{
		ToMenu();
		// Bike 2 costs more than the 100 gems held, so buy opens the gem page.
		Clicks("play", "play", "next", "next", "buy");
		Assert.True(OnScreen("GemsPage"));
		Assert.False(OnScreen("BikeSelection"));
		Clicks("home");
		// Home returns to the same bike with nothing spent or unlocked.
		Assert.True(OnScreen("BikeSelection") && OnScreen("Bike2") && OnScreen("buy"));
		Assert.False(OnScreen("GemsPage"));
		Assert.Equal(100, PlayerPrefs.GetInt("CoinCount"));
		Assert.Equal("1000", PlayerPrefs.GetString(" UnlockedBikes"));
	}

	[Fact]
	public void VideoCountsPerBike()
	{
		ToMenu();
		Clicks("play", "play", "next", "next");
		// Bike 2 needs 5 videos, bike 3 needs 7, bike 1 needs 3.
		Assert.Equal("5", Text("VideosLeft"));
		for (int i = 0; i < 4; i++) Clicks("unlockwithad");
		Assert.Equal("1", Text("VideosLeft"));
		Clicks("next");
		Assert.Equal("7", Text("VideosLeft"));
		Clicks("previous", "previous");
		Assert.Equal("3", Text("VideosLeft"));
		Clicks("next");
		// Each bike keeps its own count: bike 2 still shows 1 left after the others were viewed.
		Assert.Equal("1", Text("VideosLeft"));
		Clicks("unlockwithad");
		// The last video unlocks bike 2, setting the third character of "1010".
		Assert.Equal("1010", PlayerPrefs.GetString(" UnlockedBikes"));
	}

	[Fact]
	public void GemsPageWayBack()
	{
		ToMenu();
		Clicks("play", "gems");
		Assert.True(OnScreen("GemsPage"));
		Clicks("home");
		// Home on the gem page returns to the page it was opened from, level selection here and
		// the store below.
		Assert.True(OnScreen("LevelSelection"));
		Assert.False(OnScreen("GemsPage"));
		Clicks("back", "store", "gems", "home");
		Assert.True(OnScreen("StorePage"));
		Assert.False(OnScreen("GemsPage"));
	}
}
