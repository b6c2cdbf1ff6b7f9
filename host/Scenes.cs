// Scene builders for the engine stand-in: each creates in code the objects that a scene of the
// game holds, with the real classes of src/ and the data files of src/Data.
using UnityEngine;

public static class Scenes {
	public const string Boot = "GameStart";

	public static void Register() {
		Engine.RegisterScene(Boot, () => {
			new GameObject("GameStarter").AddComponent<GameStarter>();
			new GameObject("GameLaunch").AddComponent<GameLaunch>();
			new GameObject("GCLoger").AddComponent<GCLoger>();
			GameObject music = new GameObject("MusicSingleton");
			foreach (string track in new[] { "GameEnd", "Game", "LevelEnd", "Menu" }) {
				GameObject child = new GameObject(track);
				child.AddComponent<AudioSource>();
				child.transform.parent = music.transform;
			}
			music.AddComponent<MusicSingleton>();
			new GameObject("SoundManager").AddComponent<SoundManager>();
		});
	}
}
