// The console start: it does the engine's part, builds the scenes in code (Scenes.cs) and plays the
// game from typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Scenes must be registered before Boot loads the first scene; one Step runs the engine once
	/// before any command is read.
	/// </summary>
	public static void Main() {
		Scenes.Register();
		Engine.Boot(Scenes.Boot);
		Engine.Step();
		string line;
		// Reading stops on end of input or once the application is quitting.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			// Splitting into at most two parts keeps spaces in the argument: "tap Play Button"
			// gives the command "tap" and the argument "Play Button".
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0]) {
				case "": break;
				case "quit": return;
				case "tap": if (!Engine.Tap(arg)) Console.WriteLine("error: no active object named '" + arg + "' to tap"); break;
				case "key":
					// Key names are matched without regard to case, so "space" and "Space" both
					// parse.
					if (Enum.TryParse(arg, true, out KeyCode key)) Engine.Key(key);
					else Console.WriteLine("error: unknown key '" + arg + "'");
					break;
				case "fire": Engine.Fire(); break;
				case "wait":
					// The invariant culture makes "0.5" parse the same on any locale.
					if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Wait(seconds);
					else Console.WriteLine("error: wait needs seconds");
					break;
				case "show": show(); break;
				default: Console.WriteLine("error: unknown command '" + words[0] + "' (tap NAME, key K, fire, wait S, show, quit)"); break;
			}
		}
	}

	/// <summary>
	/// Prints the scene name, each active object with its position and any non-empty text, every
	/// pref, then each sound once.
	/// </summary>
	static void show() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject g in Engine.SceneObjects.Where(g => g.activeInHierarchy)) {
			TextMesh text = g.GetComponent<TextMesh>();
			Console.WriteLine("  " + g.name + " " + g.transform.position + (text != null && text.text != "" ? " \"" + text.text + "\"" : ""));
		}
		foreach (var pref in PlayerPrefs.All) Console.WriteLine("  pref " + pref.Key + "=" + pref.Value);
		// the sounds and music played since the last show
		if (AudioSource.played.Count > 0) Console.WriteLine("  sounds " + string.Join(", ", AudioSource.played.Distinct()));
		// The list is cleared, so the next show reports only sounds played after this one.
		AudioSource.played.Clear();
	}
}
