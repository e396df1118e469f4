/*
 * The Player: does the engine's part for the game's scripts. It reads commands, one a line (a file
 * given as the first argument, else standard input), loads the first scene at the first wait,
 * runs frames and prints what the engine stand-in logs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player {
	public static int Main(string[] args) => Run(args.Length > 0 ? File.ReadLines(args[0]) : StandardInput());

	static IEnumerable<string> StandardInput() {
		for (string line; (line = Console.ReadLine()) != null; ) yield return line;
	}

	/// <summary>Runs the commands on a fresh engine: 0 at their end or at Application.Quit, 2 at an unknown command.</summary>
	public static int Run(IEnumerable<string> lines) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Scenes.amazon = null;
		Scenes.Register();
		foreach (string line in lines) {
			string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			switch (w[0]) {
			case "screen":
				Screen.width = int.Parse(w[1]);
				Screen.height = int.Parse(w[2]);
				break;
			case "platform":
				Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
				break;
			case "device":
				SystemInfo.deviceModel = string.Join(" ", w.Skip(1));
				break;
			case "amazon":
				Scenes.amazon = bool.Parse(w[1]);
				break;
			case "seed":
				UnityEngine.Random.InitState(int.Parse(w[1]));
				break;
			case "wait":
				if (Application.loadedLevelName == null) Engine.Load("SplashScene");
				for (int n = (int)Math.Round(float.Parse(w[1]) / Engine.frameTime); n > 0 && !Engine.quit; n--) Engine.Frame();
				break;
			case "key":
				Input.Press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "tap":
				Input.Queue(Touch(w[1], w[2], TouchPhase.Began), Touch(w[1], w[2], TouchPhase.Ended));
				break;
			case "swipe":
				Input.Queue(Touch(w[1], w[2], TouchPhase.Began), Touch(w[3], w[4], TouchPhase.Moved), Touch(w[3], w[4], TouchPhase.Ended));
				break;
			case "hit":
				Hit(w[1]);
				break;
			case "send":
				GameObject receiver = GameObject.Find(w[1]);
				if (receiver == null || !receiver.SendMessage(w[2], w.Length > 3 ? w[3] : null)) Debug.Log("no receiver for " + w[2] + " on " + w[1]);
				break;
			case "show":
				Debug.Log("scene " + Application.loadedLevelName + ", time " + Engine.time.ToString("0.00"));
				foreach (GameObject go in Engine.objects) {
					Text text = go.GetComponent<Text>();
					if (go.activeInHierarchy && text != null && text.enabled) Debug.Log("text " + go.name + ": " + text.text);
				}
				break;
			default:
				Console.Error.WriteLine("unknown command: " + line);
				return 2;
			}
			if (Engine.quit) break;
		}
		return 0;
	}

	static Touch Touch(string x, string y, TouchPhase phase) =>
		new Touch { position = new Vector2(float.Parse(x), float.Parse(y)), phase = phase };

	/// <summary>Contact of the sheep's collider with the first collider in the first active object named so.</summary>
	static void Hit(string name) {
		Collider2D sheep = GameObject.Find("sheep")?.GetComponent<Collider2D>();
		GameObject found = Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name.StartsWith(name));
		Collider2D other = sheep == null || !sheep.enabled || found == null ? null : Engine.Tree(found)
			.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && c.enabled);
		if (other == null) {
			Debug.Log("no contact");
		} else {
			other.gameObject.SendMessage("OnTriggerEnter2D", sheep);
		}
	}
}
