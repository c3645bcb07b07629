using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the host as a user does: a scene, then commands; the printed output is returned. Each test
// has its own save folder and starts as a new program.
public abstract class HostTest : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly string save = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

	protected HostTest() {
		Application.persistentDataPath = save;
		Console.SetOut(output);
	}

	// A new start of the program: the game's static state is gone, the save folder stays.
	protected string Start(string scene, string commands = "") {
		typeof(Singleton<DataManager>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameScript.game_state = 0;
		output.GetStringBuilder().Clear();
		Host.Start(scene);
		return Run(commands);
	}

	protected string Run(string commands) {
		output.GetStringBuilder().Clear();
		foreach (string line in commands.Split('\n')) Host.Do(line);
		return output.ToString();
	}

	// The same touch line in each of n frames.
	protected static string Hold(string touch, int n) => string.Concat(Enumerable.Repeat(touch + "\nframes 1\n", n));

	protected static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
	protected static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();
	protected static string Label(string name) => Get<UILabel>(name).text;
	protected static bool Shown(string name) => Find(name).activeInHierarchy;
	protected static GameData Data => DataManager.Instance.gameData;

	public void Dispose() {
		Console.SetOut(console);
		if (Directory.Exists(save)) Directory.Delete(save, true);
	}
}
