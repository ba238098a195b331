/*
 * Builds every scene's objects in code. Register maps the three scene names to builders, and each
 * builder creates plain objects through Make, attaches the game scripts and fills the fields those
 * scripts read. Add, Label, Button, Page and Panel each layer a component, a text, a HostButton
 * marker or a popup script on top of Make. Button names are the strings that Host.Click passes to
 * the menu and in-game routers, so they must match what those routers act on. Services builds the
 * objects marked to survive scene loads, and GamePlay ends by handing the coin effect to
 * Engine.Prefab.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

// Marks an on-screen button; its name is the string the scene's router acts on.
public class HostButton : MonoBehaviour { }

// Builds the game's objects as its scene files and SDK prefabs would: plain objects, the scripts on
// them and every inspector field the scripts read. Missing art is a blank placeholder object.
public static class Scenes
{
	public static void Register()
	{
		// These names must equal the strings passed to LoadScene; Host.Start loads "MenuScene" by
		// this same string.
		Engine.AddScene("MenuScene", Menu);
		Engine.AddScene("LoadingScene", Loading);
		Engine.AddScene("GamePlay_m", GamePlay);
	}

	/// <summary>
	/// The position is set after parenting, so z is a world position and not an offset from the
	/// parent. The active flag is set last, so passing false hides the object and all its children.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true, float z = 0)
	{
		GameObject o = new GameObject(name);
		if (parent) o.transform.parent = parent.transform;
		if (tag != null) o.tag = tag;
		o.transform.position = new Vector3(0, 0, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// Returns the new component rather than its object; callers reach the object through
	/// .gameObject.
	/// </summary>
	static T Add<T>(GameObject parent, string name, string tag = null, bool active = true, float z = 0) where T : Component, new() =>
		Make(name, parent, tag, active, z).AddComponent<T>();

	static Text Label(GameObject parent, string name, string text = "")
	{
		Text t = Add<Text>(parent, name);
		t.text = text;
		return t;
	}

	/// <summary>
	/// UpdateCoinCount and the Text it returns share one object named GemCount on each page.
	/// </summary>
	static Text GemCount(GameObject page) => Add<UpdateCoinCount>(page, "GemCount").gameObject.AddComponent<Text>();

	/// <summary>
	/// The HostButton marker is the only thing that makes Host.Click and Show treat an object as a
	/// button; no tag is set.
	/// </summary>
	static GameObject Button(GameObject parent, string name, bool active = true) => Add<HostButton>(parent, name, null, active).gameObject;

	static void Buttons(GameObject parent, params string[] names)
	{
		foreach (string n in names) Button(parent, n);
	}

	// The sound label as the saved setting reads; a first launch's absent setting counts as on.
	static string SoundLabel() =>
		PlayerPrefs.HasKey(StaticVariables_m.SoundStatus) && PlayerPrefs.GetInt(StaticVariables_m.SoundStatus) == 0 ? "Sound Off" : "Sound On";

	static GameObject Page(GameObject canvas, string name)
	{
		// Pages start inactive, so no menu page shows until the menu code opens one.
		GameObject page = Make(name, canvas, null, false);
		page.AddComponent<MenuPopupAnimationEffect>();
		return page;
	}

	// Kept across scenes, as the SDK prefabs are: the ads, store, push and sound services.
	public static void Services()
	{
		GameObject o = Make("Services");
		// Marking the object to survive loads keeps the Instance fields set in these components'
		// Awake pointing at live components after LoadScene.
		Object.DontDestroyOnLoad(o);
		o.AddComponent<MyAdsManager>();
		AdsManager ads = o.AddComponent<AdsManager>();
		// Select passes each id's index. The first four (indexes 0 to 3) are not consumable and
		// the other five (4 to 8) are. PurchaseSuccess reports the index it finds, so the order of
		// this list matters.
		ads.productIds = new[] { "unlock_all_bikes", "unlock_all_levels", "unlock_everything", "remove_ads", "gems_10000", "gems_40000", "gems_100000", "gems_pack_4", "gems_pack_5" }
			.Select((id, i) => new InAppProduct(id, i >= 4)).ToArray();
		ads.storePublicKey = "store-public-key";
		ads.onesignalAppId = "onesignal-app-id";
		ads.rateLevels = new List<int> { 1, 5, 10 };
		ads.shareLevels = new List<int> { 3, 8 };
		ads.levelCompleteAdDelay = 1;
		ads.levelFailAdDelay = 1;
		o.AddComponent<Purchaser>();
		o.AddComponent<OneSignalHandler>();
		SoundManager sound = o.AddComponent<SoundManager>();
		// The audio source sits on the same surviving object, so it outlives scene loads together
		// with the SoundManager.
		sound._asSource = o.AddComponent<AudioSource>();
		// The clips are empty objects that have only a name.
		sound._acButton = new AudioClip { name = "button" };
		sound._acLevelWin = new AudioClip { name = "levelwin" };
		sound._acLevelFail = new AudioClip { name = "levelfail" };
		o.AddComponent<AudioListenerCheck>();
	}

	public static void Menu()
	{
		// The menu camera is tagged MainCamera at z -30. Its two waypoints sit at z -15 and -8,
		// the second tilted 10 degrees about x, and the gate is at -12.
		GameObject cam = Make("MenuCamera", null, "MainCamera", true, -30);
		cam.AddComponent<Camera>();
		MenuSceneCamera intro = cam.AddComponent<MenuSceneCamera>();
		intro._goPos1 = Make("CameraPos1", null, null, true, -15);
		intro._goPos2 = Make("CameraPos2", null, null, true, -8);
		intro._goPos2.transform.eulerAngles = new Vector3(10, 0, 0);
		intro._goGate = Make("Gate", null, null, true, -12);
		intro._ImShadow = Add<Image>(null, "Shadow");

		GameObject canvas = Make("MenuUI_canvas");
		MenuUI_canvas ui = canvas.AddComponent<MenuUI_canvas>();
		ui.Enviorionmnet = Make("Environment");

		// The same page object goes into the UI field and into the local variable, so the buttons
		// made next land on that page.
		GameObject main = ui._goMainmenu = Page(canvas, "MainMenu");
		main.AddComponent<MenuScreen_m>();
		Add<TtileAnimation_m>(main, "Title")._goOBJ = Make("TitleArt", main);
		ui.mtMenuGemsCount = GemCount(main);
		ui.SignInTxt = Label(main, "SignIn", "Sign In");
		// Names such as play, gems and more recur on several pages. Host.Click only checks that
		// some button with the name exists, so each repeated name is a single command routed by
		// name alone.
		Buttons(main, "play", "gems", "store", "settings", "watchad", "achivement", "leaderboard", "signin", "more");

		GameObject levels = ui._GoLevelSelction = Page(canvas, "LevelSelection");
		levels.AddComponent<LevelSelection_m>();
		ui.mtLevelSeleGemsCount = GemCount(levels);
		Buttons(levels, "play", "gems", "back", "more", "watchad");
		ui.btn_LsUnlockLevels = Button(levels, "unlocklevels");
		// One button per level, named "1" up to TotalLevels, so "click 3" sends the string "3".
		for (int i = 1; i <= StaticVariables_m.TotalLevels; i++) Button(levels, i.ToString());

		GameObject bikes = ui._goBikeSelection = Page(canvas, "BikeSelection");
		ui.mtBikeSelGEmCount = GemCount(bikes);
		Buttons(bikes, "gems", "back", "watchad", "more");
		ui.btn_BSUnlockBikes = Button(bikes, "unlockbike");

		GameObject gems = ui._goGemsPage = Page(canvas, "GemsPage");
		GemsManager_m shop = gems.AddComponent<GemsManager_m>();
		ui.mtGemsPageGemsCount = GemCount(gems);
		Buttons(gems, "home", "more");
		// Each pack's price label is a child of its button, named by the gem amount.
		shop.Pack1 = Label(Button(gems, "10000"), "Pack1Price");
		shop.Pack2 = Label(Button(gems, "40000"), "Pack2Price");
		shop.Pack3 = Label(Button(gems, "60000"), "Pack3Price");

		GameObject store = ui._goStorePage = Page(canvas, "StorePage");
		StoreManager_m prices = store.AddComponent<StoreManager_m>();
		ui.mtStorePageGemsCount = GemCount(store);
		Buttons(store, "home", "gems", "more");
		prices.mtUnlockAllbike = Label(ui.btn_StoreUnlockBike = Button(store, "unlockbike"), "UnlockBikesPrice");
		prices.mtUnlockAllLevels = Label(ui.btn_StoreUnlockLevels = Button(store, "unlocklevel"), "UnlockLevelsPrice");
		prices.mtUnlockAll = Label(ui.btn_StoreUnlockAll = Button(store, "unlockall"), "UnlockAllPrice");
		// NoAds is a plain, inactive object with no HostButton, so Host cannot click it, and its
		// price label starts hidden with it.
		prices.mtNoAds = Label(ui.btn_StoreUnlockNoAds = Make("NoAds", store, null, false), "NoAdsPrice");

		GameObject settings = ui._goSettings = Page(canvas, "Settings");
		// The label is read from the saved setting when the scene is built, so it matches the
		// sound state at load.
		ui.mtSoundText = Label(settings, "SoundLabel", SoundLabel());
		Buttons(settings, "home", "sound", "promocode", "more", "gems");

		// The showroom: one bike at a time before its camera, the buttons on the bike selection page.
		GameObject room = Make("Showroom");
		BikeSelection_m show = room.AddComponent<BikeSelection_m>();
		ui._goBIkes = Make("Bikes", room, null, false);
		// Four showroom bikes, Bike0 to Bike3, each tagged Bike with a BoxCollider and scaled to a
		// tenth, under the inactive Bikes object. msBikeprice below also has four entries, the
		// first of them 0.
		show._myBikes = Enumerable.Range(0, 4).Select(i =>
		{
			GameObject bike = Add<BoxCollider>(ui._goBIkes, "Bike" + i, "Bike").gameObject;
			bike.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			return bike;
		}).ToArray();
		show.msBikeprice = new[] { 0, 200, 400, 600 };
		show.mycam = Add<Camera>(room, "ShowroomCamera", null, true, -5);
		// The showroom's controls are buttons on the BikeSelection page, not under the showroom,
		// so they show and hide with that page.
		show._goNext = Button(bikes, "next");
		show._goPrev = Button(bikes, "previous");
		show._goPlayButton = Button(bikes, "play");
		show._goBuyButton = Button(bikes, "buy");
		show.mtAmount = Label(show._goPriceTAg = Make("PriceTag", bikes), "Price");
		// The unlockwithad button goes to show.Adbutton, and its VideosLeft label goes to
		// ui.txt_VideoAdsCount.
		ui.txt_VideoAdsCount = Label(show.Adbutton = Button(bikes, "unlockwithad"), "VideosLeft");
	}

	public static void Loading()
	{
		LoadingPage page = Make("LoadingPage").AddComponent<LoadingPage>();
		page._progressBar = Add<Image>(page.gameObject, "ProgressBar");
		page._LoadingText = Label(page.gameObject, "LoadingText", "Loading...");
		// An empty image array and a blank sprite fill the fields LoadingPage reads.
		page._FootArray = new Image[0];
		page._enabledSpr = new Sprite();
	}

	public static void GamePlay()
	{
		// Host.Show finds this object by the name gameScenario and reads Vertical, BrakePower and
		// rearBrakeOn from its controlHub.
		Make("gameScenario").AddComponent<controlHub>();

		GameObject root = Make("NewBike");
		// Four bodies, NewBike0 to NewBike3, under the NewBike root. Each has a Rigidbody and a
		// BoxCollider and is tagged Bike, the tag GemCollection_m checks on entry.
		root.AddComponent<Bike_Manager_m>()._myBikes = Enumerable.Range(0, 4).Select(i =>
		{
			GameObject bike = Add<Rigidbody>(root, "NewBike" + i, "Bike").gameObject;
			bike.AddComponent<BoxCollider>();
			return bike;
		}).ToArray();

		LevelMananger_m levels = Add<LevelMananger_m>(null, "Levels");
		// Levels 1 to TotalLevels are built inactive; Host.Enter only looks inside whichever one
		// is active.
		levels._GoLevels = Enumerable.Range(1, StaticVariables_m.TotalLevels).Select(i => Level(levels.gameObject, i)).ToArray();

		SmoothFollowCs follow = Add<SmoothFollowCs>(null, "MainCamera", "MainCamera", true, -3);
		follow.gameObject.AddComponent<Camera>();
		follow.mfDamping = 5;
		CameraFollower_m rig = Add<CameraFollower_m>(null, "CameraRig");
		// The rig follows the NewBike root transform, not any single bike.
		rig._Target = root.transform;
		rig._goCameraPOS = Make("CameraPositions");
		// Four points tagged Side at z -4, -3, -2 and -1.
		for (int i = 0; i < 4; i++) Make("CameraPos" + i, rig._goCameraPOS, "Side", true, -4 + i);

		UI_Manager_m ui = Add<UI_Manager_m>(null, "GameUI");
		GameObject play = ui._goInGameUI = Panel(ui, "InGameUI");
		ui._goAccelerator = Add<MobileControl_m>(play, "Accelerator", "Accelerator").gameObject;
		ui._goBrake = Add<MobileControl_m>(play, "Brake", "Brake").gameObject;
		ui._goPause = Button(play, "pause");
		ui._goGemsBtn = Make("Gems", play);
		ui._goTime = Make("Time", play);

		GameObject pause = ui._goGamePaused = Panel(ui, "PausePage");
		ui.MySoundText = Label(pause, "SoundLabel", SoundLabel());
		Buttons(pause, "resume", "restart", "home", "sound", "more");

		GameObject win = ui._goLevelWin = Panel(ui, "WinPanel");
		LevelWin_m won = win.AddComponent<LevelWin_m>();
		// One TotalGems label is shared by LevelWin_m and UI_Manager_m; the fail panel below does
		// the same.
		won.mtTotalGems = ui.LevelWinText = Label(win, "TotalGems");
		won.mtCollectedGems = Label(win, "CollectedGems");
		won.mtMytime = Label(win, "MyTime");
		won.mtTargetTime = Label(win, "TargetTime");
		won.AddButton = Button(win, "dublegems");
		Buttons(win, "restart", "home", "next", "watchad", "more", "share", "like");

		GameObject fail = ui._goLevelFailed = Panel(ui, "FailPanel");
		LevelFailed_m failed = fail.AddComponent<LevelFailed_m>();
		failed.mtTotalGems = ui.LevelFailedText = Label(fail, "TotalGems");
		failed.mtCollectedGems = Label(fail, "CollectedGems");
		failed.mtMytime = Label(fail, "MyTime");
		Buttons(fail, "restart", "home", "watchad", "more");

		Buttons(ui._goLevelFailedAdd = Panel(ui, "ResumeOffer"), "close", "addbutton");

		GameManager_m game = Add<GameManager_m>(null, "GameManager");
		game._ImShadow = Add<Image>(null, "Shadow");
		// TapToPlay sits in the in-game panel and RunGems and Timer sit under Gems and Time, so
		// each hides with its parent.
		game.mtTaptoplay = Label(play, "TapToPlay", "tap to play");
		game.mtGemsText = Label(ui._goGemsBtn, "RunGems", "0");
		game.mtTimeText = Label(ui._goTime, "Timer");
		// GemCollection_m calls GameManager_m.CoinCollectionEffect when a gem is taken; the effect
		// object set here gets a ParticleSystem and is handed to Engine.Prefab.
		game._coinParticle = Add<CFX_AutoDestructShuriken>(null, "CoinEffect").gameObject;
		game._coinParticle.AddComponent<ParticleSystem>();
		Engine.Prefab(game._coinParticle);
	}

	static GameObject Panel(UI_Manager_m ui, string name)
	{
		// Panels start inactive under GameUI and carry PopUpAnimationEffects.
		GameObject panel = Make(name, ui.gameObject, null, false);
		panel.AddComponent<PopUpAnimationEffects>();
		return panel;
	}

	// One level: its start, triggers along the track, gems and one of each obstacle.
	static GameObject Level(GameObject parent, int number)
	{
		GameObject level = Make("Level" + number, parent, null, false);
		LevelData_m data = level.AddComponent<LevelData_m>();
		data._goStartpos = Make("StartPos", level, null, true, 2);
		data._goMidpoint = Make("Midpoint", level, null, true, 40);
		// Game time grows by 10 per level: level 1 gets 60, level 3 gets 80.
		data.mfGameTime = 50 + 10 * number;
		string[] triggers = { "Start", "Gem", "Gem", "CheckPoint", "fade", "ZoomIn", "ZoomOut", "Gem", "Levelwin", "End", "Levelfail" };
		for (int i = 0; i < triggers.Length; i++)
		{
			// Triggers are spaced 6 apart from z 5. Start is at 5, the first Gem at 11, CheckPoint
			// at 23, Levelwin at 53, End at 59 and Levelfail at 65. Each trigger's name and tag
			// are its word, which is what Host.Enter matches.
			GameObject t = Add<BoxCollider>(level, triggers[i], triggers[i], true, 5 + 6 * i).gameObject;
			// Gems get GemCollection_m, and every other trigger gets GameWinStartConditions_m.
			if (triggers[i] == "Gem") t.AddComponent<GemCollection_m>();
			else t.AddComponent<GameWinStartConditions_m>();
		}
		// Hazards sit every 6 units from z 12 to 48, each tagged Obstacle with a BoxCollider.
		Axe_m axe = Hazard<Axe_m>(level, "Axe", 12);
		axe.mfSpeed = 1;
		axe.mfAngle = 60;
		Pendulam pendulum = Hazard<Pendulam>(level, "Pendulum", 18);
		pendulum.transform.eulerAngles = new Vector3(0, 0, 30);
		pendulum.mfSpeed = 2;
		// The hammer, spear and spikes objects are themselves untagged and have no collider. Their
		// child is the tagged hazard, and that child goes into _Spikes.
		HammerScript hammer = Add<HammerScript>(level, "Hammer", null, true, 24);
		hammer._Spikes = Hazard<ObstacleLEvelFAiled>(hammer.gameObject, "HammerHead", 24).gameObject;
		hammer.mfSpeed = 0.5f; hammer.mfDelay = 3; hammer.mfdist = 2; hammer.mfStratDelay = 1;
		Speare_m spear = Add<Speare_m>(level, "Spear", null, true, 30);
		spear._Spikes = Hazard<ObstacleLEvelFAiled>(spear.gameObject, "SpearTip", 30).gameObject;
		spear.mfSpeed = 0.5f; spear.mfDelay = 3; spear.mfdist = 2; spear.mfStratDelay = 1;
		Spikes_m spikes = Add<Spikes_m>(level, "Spikes", null, true, 36);
		spikes._Spikes = Hazard<ObstacleLEvelFAiled>(spikes.gameObject, "SpikeRow", 36).gameObject;
		spikes.mfSpeed = 0.5f; spikes.mfDelay = 2;
		// The bricks are tagged Bricks, not Obstacle, and get a collider but no
		// ObstacleLEvelFAiled.
		FallingBricks bricks = Add<FallingBricks>(level, "Bricks", "Bricks", true, 42);
		bricks.gameObject.AddComponent<BoxCollider>();
		bricks.moveDis = 3;
		Hazard<RollingWheel>(level, "Wheel", 48).mfSpeed = 90;
		return level;
	}

	static T Hazard<T>(GameObject parent, string name, float z) where T : Component, new()
	{
		T c = Add<T>(parent, name, "Obstacle", true, z);
		c.gameObject.AddComponent<BoxCollider>();
		// ObstacleLEvelFAiled is added only when T is not already that type, so a hazard never
		// carries two of them.
		if (!(c is ObstacleLEvelFAiled)) c.gameObject.AddComponent<ObstacleLEvelFAiled>();
		return c;
	}
}
