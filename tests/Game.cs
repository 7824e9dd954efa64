// Starts each test from nothing: a fresh engine, empty prefs, the host's scenes, and the boot scene loaded.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected readonly System.Text.StringBuilder log = new System.Text.StringBuilder();

	protected GameTest()
	{
		Engine.Reset();
		Engine.PrefsPath = Path.GetTempFileName();
		Engine.Output = line => log.AppendLine(line);
		Scenes.Register();
		Engine.LoadLevel(Scenes.Boot);
	}

	protected static void Run(float seconds) { Engine.Run(seconds); }

	// Runs in tenths of a second until done, for at most the seconds given.
	protected static bool Until(System.Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
			Run(0.1f);
		return done();
	}

	protected static void Command(string line) { Program.Command(line); }

	protected static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<T>();
	}
}
