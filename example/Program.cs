using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part: registers the levels, loads "MainMenu" and runs frames, 50 a second, from the
/// commands typed on standard input, one a line (see README.md).
/// </summary>
public static class Program {
	const float FrameSeconds = 0.02f;

	public static void Main() {
		Levels.Register();
		Engine.Load("MainMenu");
		Engine.Frame(FrameSeconds, new KeyCode[0]);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
		Console.Write(Show());
	}

	public static void Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (line.Trim() == "screen") {
			Console.Write(Show());
		} else if (words[0] == "wait" && words.Length == 2 && Number(words[1]) is float seconds) {
			Hold(new KeyCode[0], seconds);
		} else if (words[0] == "click" && words.Length == 3 && Number(words[1]) is float x && Number(words[2]) is float y) {
			Engine.Frame(FrameSeconds, new KeyCode[0], (x, y));
			Engine.Frame(FrameSeconds, new KeyCode[0]);
		} else {
			int keyCount = Array.IndexOf(words, "for") is int at && at >= 0 ? at : words.Length;
			string unknown = words.Take(keyCount).FirstOrDefault(word => !Enum.GetNames<KeyCode>().Contains(word));
			float? held = keyCount == words.Length ? FrameSeconds : keyCount == words.Length - 2 ? Number(words[^1]) : null;
			if (keyCount == 0 || unknown != null || held == null) {
				Console.Error.WriteLine("unknown " + (unknown != null ? "key: " + unknown : "command: " + line));
				return;
			}
			Hold(words.Take(keyCount).Select(Enum.Parse<KeyCode>).ToArray(), held.Value);
		}
	}

	/// <summary>Holds the keys for that long, then lets them go for a frame, so the next command's keys are pressed anew.</summary>
	static void Hold(KeyCode[] keys, float seconds) {
		for (int frame = Math.Max(1, (int)Math.Round(seconds / FrameSeconds)); frame > 0; frame--) Engine.Frame(FrameSeconds, keys);
		if (keys.Length > 0) Engine.Frame(FrameSeconds, new KeyCode[0]);
	}

	static float? Number(string word) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : null;

	/// <summary>What OnGUI drew in the last frame, in screen pixels, then each active object with its position.</summary>
	public static string Show() {
		StringBuilder screen = new StringBuilder("screen:\n");
		foreach (var drawn in Engine.drawn) screen.AppendLine($"  {drawn.kind} {drawn.image} at {drawn.rect}");
		screen.AppendLine("objects:");
		foreach (GameObject gameObject in Engine.Objects) screen.AppendLine($"  {gameObject.name} at {gameObject.transform.position}");
		return screen.ToString();
	}
}
