/*
 * Drives the game from typed commands. Start registers the three scene builders with Engine, hands
 * Scenes.Services to Engine.Build and loads MenuScene. After that, Run maps each line's first word
 * to one action and passes the rest of the line as its argument. Buttons are found by name among
 * Engine.Objects and routed to the current scene's UI, and pedals are found by tag and sent
 * pointer events. Taps and drags set the mouse at mid-screen around fixed 1/30 s frames, and Enter
 * puts the bike on a target and raises its trigger by message.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

// Plays the engine's part: starts the game, runs its frames and carries out a player's typed commands.
public static class Host
{
	public const float FrameTime = 1f / 30;

	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Build(Scenes.Services);
		SceneManager.LoadScene("MenuScene");
	}

	// Carries out one command line; false once the player quits.
	public static bool Run(string line)
	{
		// The line is split at the first space only, so the argument keeps any inner spaces; a
		// blank line gives an empty array, which the switch treats as the "" case.
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1].Trim() : "";
		switch (w.Length > 0 ? w[0] : "")
		{
			case "click": Click(arg); break;
			case "press": Pedal(arg, true); break;
			case "release": Pedal(arg, false); break;
			case "tap": Tap(); break;
			// An argument that is not a number makes float.Parse throw, and Run does not catch it.
			case "drag": Drag(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "enter": Enter(arg); break;
			case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "show": Show(); break;
			case "quit": return false;
			case "": break;
			default: Console.WriteLine("Commands: click NAME, press|release accelerator|brake, tap, drag DX, enter TAG, wait SECONDS, show, quit"); break;
		}
		return true;
	}

	public static void Wait(float seconds)
	{
		// Seconds are rounded to whole frames: 0.5 s gives 15 frames, 0.01 s gives 0, and a
		// negative time gives none.
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
	}

	/// <summary>
	/// Only objects that carry a HostButton count as buttons, so a text or pedal with the same name
	/// is not matched.
	/// </summary>
	static GameObject OnScreen(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.GetComponent<HostButton>());

	// Presses an on-screen button: its name goes to the scene's router.
	public static bool Click(string name)
	{
		if (!OnScreen(name))
		{
			Console.WriteLine("No button '" + name + "' on screen.");
			return false;
		}
		// The same name reaches a different router by scene: MenuUI_canvas in MenuScene, and
		// UI_Manager_m in every other scene.
		if (Engine.Scene == "MenuScene") MenuUI_canvas.Instance.OnButtonClick(name);
		else UI_Manager_m.Instance.OnClickButton(name);
		return true;
	}

	public static void Pedal(string pedal, bool down)
	{
		// The tag is matched ignoring case, so "press accelerator" finds the object tagged
		// Accelerator.
		GameObject o = Engine.Objects.FirstOrDefault(x => x.tag.Equals(pedal, StringComparison.OrdinalIgnoreCase) && x.GetComponent<MobileControl_m>());
		if (!o) { Console.WriteLine("No pedal '" + pedal + "' on screen."); return; }
		if (down) o.GetComponent<MobileControl_m>().OnPointerDown(new PointerEventData());
		else o.GetComponent<MobileControl_m>().OnPointerUp(new PointerEventData());
	}

	static readonly Vector3 Middle = new Vector3(Camera.ScreenWidth / 2, Camera.ScreenHeight / 2, 0);

	public static void Tap()
	{
		// The button is held for one frame and released on the next, so each tap advances two
		// frames; Drag below takes three.
		Input.SetMouse(true, Middle);
		Engine.Frame(FrameTime);
		Input.SetMouse(false, Middle);
		Engine.Frame(FrameTime);
	}

	public static void Drag(float dx)
	{
		Input.SetMouse(true, Middle);
		Engine.Frame(FrameTime);
		Input.SetMouse(true, Middle + new Vector3(dx, 0, 0));
		Engine.Frame(FrameTime);
		Input.SetMouse(false, Middle + new Vector3(dx, 0, 0));
		Engine.Frame(FrameTime);
	}

	// The bike rides into the current level's first active trigger, gem or hazard with that tag.
	public static bool Enter(string tag)
	{
		GameObject bike = GameManager_m._goPlayer;
		// Only the first active level is taken. With no LevelMananger_m, level is null, Within
		// never matches, and Enter reports that there is nothing to ride into.
		GameObject level = UnityEngine.Object.FindObjectOfType<LevelMananger_m>()?._GoLevels.FirstOrDefault(l => l.activeInHierarchy);
		GameObject target = Engine.Objects.FirstOrDefault(o => o.tag == tag && o.GetComponent<Collider>() is Collider c && c.enabled && Within(o, level));
		if (!bike || !target)
		{
			Console.WriteLine("Nothing tagged '" + tag + "' to ride into.");
			return false;
		}
		bike.transform.position = target.transform.position;
		// The bike is moved before the message so it already stands at the target when the handler
		// runs; the handler gets the bike's own collider as its argument.
		target.SendMessage("OnTriggerEnter", bike.GetComponent<Collider>());
		return true;
	}

	static bool Within(GameObject o, GameObject level)
	{
		// This walks up the parents to the root, so a target at any depth under the level counts.
		for (Transform t = o.transform; t; t = t.parent) if (t.gameObject == level) return true;
		return false;
	}

	public static void Show()
	{
		Console.WriteLine("scene: " + Engine.Scene + "  game state: " + StaticVariables_m.mGameState + "  menu state: " + StaticVariables_m.mMenuState);
		foreach (GameObject o in Engine.Objects)
			if (o.GetComponent<Text>() is Text t && t) Console.WriteLine("  " + o.name + ": " + t.text);
		Console.WriteLine("buttons: " + string.Join(" ", Engine.Objects.Where(o => o.GetComponent<HostButton>()).Select(o => o.name)));
		GameObject bike = GameManager_m._goPlayer;
		controlHub hub = GameObject.Find("gameScenario")?.GetComponent<controlHub>();
		if (bike && hub)
			Console.WriteLine("bike " + bike.name + " at " + bike.transform.position + " kinematic: " + bike.GetComponent<Rigidbody>().isKinematic
				+ "  Vertical: " + hub.Vertical.ToString("0.00") + " BrakePower: " + hub.BrakePower.ToString("0.00") + " rearBrakeOn: " + hub.rearBrakeOn);
		Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.All.Select(p => "'" + p.Key + "'=" + p.Value)));
	}
}
