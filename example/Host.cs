/*
 * Drives the game from text. Start registers a builder for each level, asks for level 0 and runs
 * one frame; the end of that frame builds the menu, so its scripts get Awake there and Start in
 * the next frame. Run splits a line into a command and its argument. It then sets keys, a touch,
 * tilt or a GUI label, or sends mouse events or messages, and runs one frame so the game reads
 * that input. A wait runs many frames instead, and show only prints. Show walks the display tree
 * of every overlay camera's stage and prints it, with the GUI objects and the shop's or race's
 * state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using pumpkin.display;
using pumpkin.events;
using pumpkin.extensions;
using pumpkin.text;
using UnityEngine;

// The host's part: loads the levels, runs the frames and turns typed commands into the engine's input.
public static class Host
{
	/// <summary>
	/// Indexed by Player.gameState when the race is shown: 0 prints Pause, 3 prints Ready.
	/// </summary>
	private static readonly string[] states = { "Pause", "Normal", "Gameover", "Ready" };

	public static void Start(bool android = false, string prefs = null)
	{
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
		if (prefs != null)
			PlayerPrefs.UseFile(prefs);
		Engine.Register(0, Scenes.Menu);
		Engine.Register(1, Scenes.Shop);
		Engine.Register(2, Scenes.Race);
		// LoadLevel only sets the pending level; the Frame below builds it at its end.
		Application.LoadLevel(0);
		Engine.Frame();
	}

	// Runs one command line: most set the input for the next frame and run it.
	public static void Run(string line)
	{
		// Splits into at most two parts, so "touch 120 400" gives arg "120 400" for the coordinate
		// split below; a blank line gives no words.
		string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		if (words.Length == 0)
			return;
		string arg = words.Length > 1 ? words[1] : "";
		try
		{
			switch (words[0])
			{
				case "wait":
					// Converts seconds to frames at 30 per second, matching Time.deltaTime of
					// 1/30: "wait 0.5" runs 15 frames and skips the trailing frame.
					Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * 30));
					return;
				case "hold":
				case "release":
					// A held key stays down across frames until it is released, so GetKeyDown sees
					// it only in the first frame.
					Input.SetKey(Enum.Parse<KeyCode>(arg), words[0] == "hold");
					break;
				case "tap":
					Input.SetKey(Enum.Parse<KeyCode>(arg), true);
					// The key is down for this frame and up for the trailing one.
					Frames(1);
					Input.SetKey(Enum.Parse<KeyCode>(arg), false);
					break;
				case "click":
					// The pattern also fails when nothing matches and when the match is a text
					// field of that name.
					if (OnScreen().FirstOrDefault(d => d.name == arg) is not MovieClip clip)
					{
						Say("no clip on the screen named " + arg);
						return;
					}
					clip.dispatchEvent(new MouseEvent(MouseEvent.MOUSE_DOWN));
					clip.dispatchEvent(new MouseEvent(MouseEvent.CLICK));
					break;
				case "press":
					GameObject target = GameObject.Find(arg);
					if (!target)
					{
						Say("no object named " + arg);
						return;
					}
					target.SendMessage("OnMouseDown");
					target.SendMessage("OnMouseUp");
					break;
				case "touch":
				case "drag":
					// A single number leaves xy[1] missing, which the catch below reports.
					float[] xy = arg.Split(' ').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
					Input.SetTouch(words[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved, new Vector2(xy[0], xy[1]));
					break;
				case "lift":
					// The end is reported where the finger last was, or at the origin when no
					// finger is down.
					Input.SetTouch(TouchPhase.Ended, Input.touchCount > 0 ? Input.GetTouch(0).position : new Vector2(0f, 0f));
					break;
				case "tilt":
					Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0f, 0f);
					break;
				case "gui":
					GUI.pressed = arg;
					break;
				case "show":
					Show();
					return;
				default:
					Say("unknown command: " + line);
					return;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			Say("cannot read: " + line);
			return;
		}
		Frames(1);
	}

	private static void Frames(int count)
	{
		// Stops as soon as the game calls Quit, even partway through a wait.
		for (int i = 0; i < count && !Application.quitCalled; i++)
			Engine.Frame();
	}

	private static void Say(string text) => System.Console.WriteLine(text);

	// The clips and texts on the screen, with how deep each stands.
	private static IEnumerable<(DisplayObject shown, int depth)> Tree(DisplayObject d, int depth)
	{
		// A hidden object hides its whole subtree.
		if (!d.isOnScreen())
			yield break;
		yield return (d, depth);
		if (d is DisplayObjectContainer box)
			for (int i = 0; i < box.numChildren; i++)
				foreach (var child in Tree(box.getChildAt(i), depth + 1))
					yield return child;
	}

	private static IEnumerable<(DisplayObject shown, int depth)> Shown() =>
		UnityEngine.Object.FindObjectsOfType(typeof(MovieClipOverlayCameraBehaviour)).Cast<MovieClipOverlayCameraBehaviour>()
			.SelectMany(o => Enumerable.Range(0, o.stage.numChildren).SelectMany(i => Tree(o.stage.getChildAt(i), 0)));

	public static IEnumerable<DisplayObject> OnScreen() => Shown().Select(s => s.shown);

	public static void Show()
	{
		Say("level " + Application.loadedLevel);
		foreach (var (shown, depth) in Shown())
			Say(new string(' ', depth * 2) + (shown is TextField t ? shown.name + ": " + t.text : shown.name + " frame " + ((MovieClip)shown).currentFrame));
		foreach (GUITexture g in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
			Say("GUITexture " + g.name + " texture " + (g.texture ? g.texture.name : "-") + " alpha " + g.color.a);
		foreach (GUIText g in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			Say("GUIText " + g.name + ": " + g.text);
		// Levels 1 and 2 are the shop and the race, as registered in Start.
		if (Application.loadedLevel == 1)
		{
			CarModel car = (CarModel)AssetsManager.carData[Carshower.selecetIndex];
			Say($"car {Carshower.selecetIndex} {car.carName} {(car.unLock ? "unlocked" : "locked")} price {car.price}, coins {PlayerPrefs.GetInt("coins")}");
		}
		if (Application.loadedLevel != 2)
			return;
		Say($"race {states[Player.gameState]} life {Player.life} ratio {Player.ratio:0.00} distance {Player.distance} time {Math.Round(Player.time)}"
			+ $" coins {Player.coins} score {Player.getCurScore()} powerups{(Player.powerup_invincible ? " invincible" : "")}"
			+ $"{(Player.powerup_invisible ? " invisible" : "")}{(Player.powerup_megnet ? " magnet" : "")}");
		Say($"road bike {Place(GameObject.Find("Player"))} police z {GameObject.Find("Police").transform.position.z:0.0}"
			+ string.Concat(EnemyManager.enemyArr.Cast<GameObject>().Select(e => $", {e.name} {Place(e)}{(e.GetComponent<Move>().isSleep ? " knocked over" : "")}"))
			+ (ItemManager.itemObject ? $", powerup {ItemManager.itemObject.name} {Place(ItemManager.itemObject)}" : ""));
	}

	private static string Place(GameObject o) => $"x {o.transform.position.x:0.0} z {o.transform.position.z:0.0}";
}
