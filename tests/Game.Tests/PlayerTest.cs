using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the Player's commands (separated by ';') on a fresh engine with its own PlayerPrefs file.</summary>
public abstract class PlayerTest {
	protected readonly string prefs = Path.GetTempFileName();

	protected string Play(string commands) {
		PlayerPrefs.path = prefs;
		StringWriter log = new StringWriter();
		Engine.output = log;
		Assert.Equal(0, Player.Run(commands.Split(';')));
		return log.ToString();
	}

	/// <summary>From the menu into a game: GameScene is loaded at 8.53 s and the first set comes at 9.53 s.</summary>
	protected string InGame(string commands, string settings = "") => Play(settings + "; seed 1; wait 4; key Space; wait 5; " + commands);

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>Places a pooled object as a spawner does: under the sets, at the world's centre and the angle, active.</summary>
	protected static GameObject Place(GameObject pooled, float angle) {
		pooled.transform.parent = Object.FindObjectOfType<GameController>().obstaclesElements.transform;
		pooled.transform.position = new Vector3(0, -32.8f, 0);
		pooled.transform.rotation = Quaternion.Euler(0, 0, angle);
		pooled.SetActive(true);
		return pooled;
	}

	protected static int Count(string log, string line) => log.Split(line).Length - 1;

	protected static GameObject[] Children(GameObject parent) =>
		Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject).ToArray();

	protected static void Frames(int count) {
		for (int i = 0; i < count; i++) Engine.Frame();
	}
}
