using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test: empty PlayerPrefs, a fresh scene "1" from the example, the player's commands.</summary>
public abstract class GameTest : IDisposable {
	protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "minigolf-tests-PlayerPrefs.txt");
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest () {
		File.Delete(PrefsFile);
		Console.SetOut(output);
		Host.Start(PrefsFile);
	}

	/// <summary>Sets stored keys as an earlier session would have left them, then runs the first frame.</summary>
	protected void Launch (params object[] keysAndValues) {
		for (int i = 0; i < keysAndValues.Length; i += 2) PlayerPrefs.SetInt((string)keysAndValues[i], (int)keysAndValues[i + 1]);
		Host.Run("wait 1");
	}

	/// <summary>A started game, in play at that level.</summary>
	protected void LaunchInPlay (int level, params object[] more) {
		Launch(new object[] { "MenuCanvas", 1, "NewGameStart", 1, "Level", level }.Concat(more).ToArray());
	}

	protected void Play (params string[] commands) {
		foreach (string command in commands) Host.Run(command);
	}

	protected static T Find<T> (string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected bool Printed (string text) { return output.ToString().Contains(text); }

	protected static bool InFront (string screen) { return GameObject.Find(screen).transform.position.z == 0; }

	public void Dispose () { Console.SetOut(console); }
}
