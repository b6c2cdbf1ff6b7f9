// Starts a scene as the console start builds it, over the boot scene's services, with PlayerPrefs of its own; the engine stand-in is
// one static world, so the tests run one at a time.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	// what the game printed since the start
	public static StringWriter Log;

	public static void Start(string scene, params (string key, int value)[] prefs) {
		Engine.Reset();
		Engine.Log = Log = new StringWriter();
		PlayerPrefs.FilePath = Path.GetTempFileName();
		foreach (var pref in prefs) PlayerPrefs.SetInt(pref.key, pref.value);
		Application.systemLanguage = SystemLanguage.English;
		AudioListener.volume = 1;
		Random.Seed(1);
		Scenes.Register();
		Engine.Boot(Scenes.Boot);
		Engine.Step();
		if (scene != Scenes.Boot) Application.LoadLevel(scene);
		Engine.Step();
	}

	public static GameObject Get(string name) {
		return Engine.SceneObjects.First(g => g.name == name && g.activeInHierarchy);
	}

	public static T Get<T>(string name) where T : class {
		return Get(name).GetComponent<T>();
	}

	public static void Tap(string name) {
		Assert.True(Engine.Tap(name), "no active " + name + " to tap");
	}
}
