using System;
using UnityEngine;

/// <summary>
/// Does the host's part: opens a level (0, or the number given), prints the screen, then for each typed
/// line clicks the button it names, runs 15 simulated seconds and prints the screen on one line.
/// </summary>
public static class Program {
	public static void Main(string[] args) {
		Console.WriteLine(Open(args.Length > 0 ? int.Parse(args[0]) : 0));
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null; ) {
			Console.WriteLine(Click(line.Trim()));
		}
	}

	/// <summary>Starts a run: opens the level and runs its first frame; returns the screen.</summary>
	public static string Open(int level) {
		Engine.levels.Clear();
		Engine.levels.Add(Levels.Level0);
		Engine.levels.Add(Levels.Level1);
		Engine.quit = false;
		Engine.Open(level);
		return Click(null, Time.deltaTime);
	}

	/// <summary>Clicks the button with that caption or texture name, runs the simulated seconds (or until
	/// the game quits) and returns the screen.</summary>
	public static string Click(string button, float seconds = 15) {
		GUI.click = button;
		for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !Engine.quit; frame++) {
			Engine.Frame();
		}
		return string.Join(" ", GUI.screen);
	}
}
