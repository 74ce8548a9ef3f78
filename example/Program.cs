// does Unity's part: loads the scenes, runs the frames, feeds typed input and shows what changed
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Each Text or Image last reported, with what it showed; Changes compares against it, and a
	/// key whose object is gone marks a replaced scene.
	/// </summary>
	private static Dictionary<Component, string> shown = new Dictionary<Component, string>();

	public static void Main(string[] args) {
		// With no argument the save file is save.txt; the loop ends on quit, at end of input, or
		// once a script has called Application.Quit.
		Console.Write(Start(args.Length > 0 ? args[0] : "save.txt"));
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null && line != "quit") Console.Write(Run(line));
	}

	/// <summary>
	/// A fresh start with the given save file, in scene "0Main"; returns what shows.
	/// </summary>
	public static string Start(string save) {
		// The order matters: the engine's globals are cleared first, then the save is loaded so
		// scripts reading PlayerPrefs in Start see it, then every scene is registered before scene
		// 0 loads.
		Engine.Reset();
		shown.Clear();
		PlayerPrefs.Load(save);
		foreach (string name in Scenes.names) SceneManager.Add(name, Scenes.Layout(name));
		SceneManager.LoadScene(0);
		Engine.Step();
		// wait 0 adds no frames of its own, so Start reports after two frames: the Step above and
		// the one Run always takes.
		return Run("wait 0");
	}

	/// <summary>
	/// One typed command, then a frame; returns what changed.
	/// </summary>
	public static string Run(string command) {
		string[] words = command.Trim().Split(' ');
		string rest = string.Join(" ", words.Skip(1)), said = "";
		// The last word, read with invariant culture so 0.5 parses anywhere; for a one-word
		// command it is the command itself, so a bare wait falls through to the help text.
		float? number = float.TryParse(words.Last(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : null;
		switch (words[0]) {
			case "click": said = Click(rest); break;
			// Engine.Step empties Input.keysDown at the end of each frame, so the key is down for
			// the one frame below.
			case "key" when rest == "esc": Input.keysDown.Add(KeyCode.Escape); break;
			// The axis name may hold spaces: axis Mouse X 0.5 sets Mouse X to 0.5, and the value
			// stays until set again.
			case "axis" when words.Length > 2 && number.HasValue: Input.axes[string.Join(" ", words.Skip(1).SkipLast(1))] = number.Value; break;
			case "wait" when number.HasValue:
				// Frames are 0.02 s at time scale 1, so 50 a second; the loop stops one short
				// because Run's own frame follows: wait 1 gives 49 here plus 1, and wait 0.02
				// gives only that last one.
				for (int i = (int)Math.Round(number.Value * 50); i > 1; i--) Engine.Step();
				break;
			case "where":
				GameObject g = GameObject.Find(rest);
				said = (g == null) ? rest + " is not there\n" : rest + ": " + Where(g.transform.position) + "\n";
				break;
			default: return "commands: click NAME, key esc, axis NAME VALUE, wait SECONDS, where NAME, quit\n";
		}
		// Clicks and keys have already acted, so scripts see them in this frame's Update.
		Engine.Step();
		// a new scene's scripts start before it shows
		if (shown.Keys.Any(c => !c.gameObject)) Engine.Step();
		return said + Changes();
	}

	/// <summary>
	/// Refuses, in this order, a name with no Button, a button that isn't interactable, and one
	/// with a ClipTimer object found under it, as a skill button has while its cooldown plays;
	/// otherwise runs onClick at once.
	/// </summary>
	private static string Click(string name) {
		GameObject g = GameObject.Find(name);
		Button b = (g == null) ? null : g.GetComponent<Button>();
		if (b == null) return "no button " + name + " is shown\n";
		if (!b.interactable) return name + " is not interactable\n";
		if (UnityEngine.Object.FindObjectsOfType<ClipTimer>().Any(c => c.transform.parent == g.transform)) return name + " is covered by its cooldown\n";
		b.onClick();
		return "";
	}

	/// <summary>
	/// One decimal per axis: (0, 1, 1.5) gives 0.0 1.0 1.5.
	/// </summary>
	private static string Where(Vector3 p) {
		return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.0} {1:0.0} {2:0.0}", p.x, p.y, p.z);
	}

	// texts and pictures shown, changed or hidden, sounds, URLs, scenes
	private static string Changes() {
		string s = "";
		// A gone key means the scene was replaced; forgetting everything makes each text of the
		// new scene print once, after the scene's name.
		if (shown.Keys.Any(c => !c.gameObject)) {
			shown.Clear();
			s += "scene: " + SceneManager.GetActiveScene().name + "\n";
		}
		Dictionary<Component, string> now = new Dictionary<Component, string>();
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) if (t.enabled) now[t] = t.text;
		// An image counts as shown only with a sprite, printed as the sprite's name in brackets.
		foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>()) if (i.sprite != null) now[i] = "[" + i.sprite.name + "]";
		foreach (KeyValuePair<Component, string> c in now)
			if (!shown.TryGetValue(c.Key, out string old) || old != c.Value) s += c.Key.name + ": " + c.Value.Replace("\n", " | ") + "\n";
		foreach (Component c in shown.Keys)
			if (!now.ContainsKey(c)) s += c.name + ": (hidden)\n";
		shown = now;
		// The lists are emptied after reading, so each sound and URL prints once; a Play with no
		// clip records null, which is skipped.
		foreach (AudioClip c in AudioSource.played)
			if (c != null) s += "sound: " + c.name + "\n";
		AudioSource.played.Clear();
		foreach (string url in Application.opened) s += "url: " + url + "\n";
		Application.opened.Clear();
		if (Application.quitting) s += "quit\n";
		return s;
	}

}
