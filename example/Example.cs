// The host's part: builds the level, runs frames, feeds input.
using System;
using System.Linq;
using UnityEngine;
using static UnityEngine.Input;

public static class Example
{
	public static GameObject menu, boundary;
	public static Rigidbody ship;
	public static Joystick stick;
	public static UIToggle toggle;
	public static Done_GameController game;
	/// <summary>
	/// Rebuilt on every read from the active objects that carry a Done_Mover, so the inactive shot
	/// and hazard templates built in Load are left out and the count follows spawns and removals.
	/// </summary>
	public static Rigidbody[] Movers => GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Done_Mover> ()).Select (m => m.rigidbody).ToArray ();

	/// <summary>
	/// The new object joins the scene in its constructor, gets the parts in the given order, and
	/// only then takes its active state.
	/// </summary>
	static GameObject Make (bool active, params Component[] parts)
	{
		var g = new GameObject ();
		foreach (var c in parts)
			g.Add (c);
		g.SetActive (active);
		return g;
	}

	public static void Load ()
	{
		// The shot template is built inactive; stick holds the same Joystick given to the player,
		// which is attached to an object only further down, where the joystick object is made.
		var player = new Done_PlayerController { speed = 10, tilt = 4, fireRate = 0.25f, shot = Make (false, new Rigidbody (), new Collider (), new Done_Mover { speed = 20 }), joystick = stick = new (),
			boundary = new () { xMin = -5, xMax = 5, zMin = -2, zMax = 10 } };
		Make (true, ship = new Rigidbody (), new AudioSource (), player).tag = "Player";
		player.shotSpawn = ship.transform;
		// One inactive panel is shared as the game controller's menu and the pause menu's pause
		// object.
		var panel = Make (false);
		Make (true, game = new Done_GameController { hazards = new[] { Make (false, new Rigidbody (), new Collider (), new Done_Mover ()) }, spawnValues = new (5, 0, 18), hazardCount = 3, spawnWait = 0.5f, startWait = 1,
			waveWait = 1, uilabelRestart = new (), uilabelGameOver = new (), uilabelScore = new (), menu = panel }).tag = "GameController";
		menu = Make (true, new PauseMenu { pause = panel });
		Make (true, toggle = new UIToggle (), new JoyStickControl { joystick = Make (true, stick, new JoyStickPref ()) });
		boundary = Make (true, new Done_DestroyByBoundary ());
	}

	public static void Play (float seconds)
	{
		// Fixed steps of 0.02 s, 50 per second, rounded: 0.5 s gives 25 frames, 0.1 s gives 5, and
		// 0 gives none.
		for (int i = 0; i < Math.Round (seconds * 50); i++)
		{
			MonoBehaviour.Frame (0.02f);
			// Checked after each frame; the box is x within ±8 and z from -5 to 21.
			foreach (var r in Movers.Where (r => Math.Abs (r.position.x) > 8 || Math.Abs (r.position.z - 8) > 13)) // out of the boundary's box
				boundary.SendMessage ("OnTriggerExit", r.gameObject.GetComponent<Collider> ());
		}
	}

	public static void Main ()
	{
		Application.load = Load;
		Application.LoadLevel (0);
		for (string line; !Application.quit && (line = Console.ReadLine ()) != null;)
		{
			Feed (line);
			Console.WriteLine ($"{game.uilabelRestart.text} | {game.uilabelGameOver.text} | {game.uilabelScore.text.Replace ('\n', ' ')} | ship {ship.position.x:0.0},{ship.position.z:0.0}"
				+ $" | bodies {Movers.Length} | joystick {stick.gameObject.activeInHierarchy} | paused {Time.timeScale == 0} | ad {AdvertisementHandler.shown}");
		}
	}

	// Sets one line's input and plays it.
	public static void Feed (string line, float seconds = 0.5f)
	{
		// Buttons, axes, tilt and joystick reset for each line, so input held by a line lasts only
		// its frames; down is left for Frame to clear after the first frame, making esc a
		// one-frame press.
		buttons.Clear ();
		axes.Clear ();
		acceleration = default;
		stick.position = default;
		foreach (var word in line.Split (' '))
		{
			// Numbers after '=' are split on commas, so "joy=0,-1" gives [0, -1], and a word
			// without '=' gives none.
			var v = word.Split ('=', ',').Skip (1).Select (float.Parse).ToArray ();
			switch (word.Split ('=')[0])
			{
			case "fire": buttons.Add ("Fire1"); break;
			case "esc": down.Add (KeyCode.Escape); break;
			case "h": axes["Horizontal"] = v[0]; break;
			case "v": axes["Vertical"] = v[0]; break;
			case "tilt": acceleration.x = v[0]; break;
			case "joy": stick.position = new () { x = v[0], y = v[1] }; break;
			case "toggle": toggle.value = !toggle.value; break;
			case "hit": game.AddScore ((int)v[0]); break;
			case "die": game.GameOver (); break;
			// Any other word, such as Resume, Restart or Exit in the tests, is sent as a message
			// name to the pause menu's object.
			default: menu.SendMessage (word); break;
			}
		}
		Play (seconds);
	}
}
