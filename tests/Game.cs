using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// starts the program on a fresh save and plays it as a user types
static class Game {

	public static string save;

	public static string Start() {
		save = Path.GetTempFileName();
		return Program.Start(save);
	}

	// the first area, with these values saved over the first run's
	public static string Area(params (string key, float value)[] saved) {
		Start();
		foreach ((string key, float value) in saved) PlayerPrefs.SetFloat(key, value);
		return Run("click Area 1", "wait 0.2");
	}

	public static string Run(params string[] commands) {
		return string.Concat(commands.Select(Program.Run));
	}

	public static T Get<T>(string name) {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static string Text(string name) {
		return Get<Text>(name).text;
	}

	public static Vector3 Where(string name) {
		return GameObject.Find(name).transform.position;
	}

	public static bool Shown(string name) {
		return GameObject.Find(name) != null;
	}

	public static string Saved(string key) {
		return File.ReadAllLines(save).First(l => l.StartsWith(key + "\t")).Split('\t')[1];
	}

	public static Stats Stats { get { return Get<Stats>("Player"); } }

	// up to 5.5 units from the goblin ahead: in reach of the attack sphere, outside its trigger
	public static string Approach() {
		return Run("axis Vertical 1", "wait 1.6", "axis Vertical 0");
	}

	// hits the goblin ahead with skills 1 and 2 in turn until it dies
	public static string Kill(out int hits) {
		string said = Approach();
		for (hits = 0; hits < 10 && !said.Contains("Killed Text"); hits++) said += Run("click Skill " + (hits % 2 + 1), "wait 1.1");
		return said;
	}

}
