// Scene builders for the engine stand-in: each creates in code the objects that a scene of the
// game holds, with the real classes of src/ and the data files of src/Data. The menu scenes are in
// MenuScenes.cs, the game world in GameWorld.cs; this file holds the boot scene and the small
// helpers that all builders share.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static partial class Scenes {
	public const string Boot = "GameStart";
	// a blank placeholder clip of one second for each sound and music track that the game plays
	static readonly string[] sounds = { "achievement", "achievementButton", "achievementsScreen", "birds", "blastronaut", "bounce", "breakIce0",
		"breakIce1", "breakIce2", "burned", "burnedCrash", "cloud", "comet", "cometRide", "cooldown", "crash", "crash2", "disabledMouseClick", "frozenCrash",
		"gameEnd", "ingame", "ingameB", "lordmonochromicorn", "marceline", "menu", "mouseClick", "penguinDive", "penguinHit", "penguinKill0", "penguinKill1",
		"penguinKill2", "puntAni", "rainicorn", "scoreCounter", "tutorial" };

	public static void Register() {
		// the project's physics setting: the game world is measured in screen pixels
		Physics.gravity = new Vector3(0, -600, 0);
		Engine.RegisterScene(Boot, () => {
			new GameObject("GameStarter").AddComponent<GameStarter>();
			new GameObject("GameLaunch").AddComponent<GameLaunch>();
			new GameObject("GCLoger").AddComponent<GCLoger>();
			GameObject music = new GameObject("MusicSingleton");
			foreach (string track in new[] { "GameEnd", "Game", "LevelEnd", "Menu" }) {
				Obj(track, music).AddComponent<AudioSource>();
			}
			music.AddComponent<MusicSingleton>();
			new GameObject("SoundManager").AddComponent<SoundManager>().clips = sounds.Select(id => new AudioClip(id, 1)).ToArray();
		});
		RegisterMenus();
		RegisterGameWorld();
	}

	// a data file of src/Data, copied beside the program
	public static TextAsset Data(string file) {
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)));
	}

	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	public static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component {
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	// a tappable object: a box collider of the given size and a sprite renderer
	public static GameObject Tappable(GameObject g, float width = 100, float height = 60) {
		g.AddComponent<MeshRenderer>();
		g.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return g;
	}

	public static T Button<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : CommonButton {
		GameObject g = Tappable(Obj(name, parent, x, y));
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	public static TextMesh Text(string name, GameObject parent = null, float x = 0, float y = 0) {
		return Add<TextMesh>(name, parent, x, y);
	}

	public static exAtlas Atlas(params string[] names) {
		exAtlas atlas = ScriptableObject.CreateInstance<exAtlas>();
		atlas.elementNames.AddRange(names);
		return atlas;
	}

	// a sprite with a blank placeholder texture named after its object
	public static exSprite Sprite(GameObject g, exAtlas atlas = null) {
		(g.GetComponent<MeshRenderer>() ?? g.AddComponent<MeshRenderer>()).material.mainTexture = new Texture2D(g.name);
		exSprite sprite = g.AddComponent<exSprite>();
		sprite.atlas = atlas ?? Atlas();
		return sprite;
	}

	// a clip of the given length on the object's Animation, calling a message at the given time
	public static Animation Clip(GameObject g, string name, float length, string message = null, float time = -1, bool auto = false) {
		Animation animation = g.GetComponent<Animation>() ?? g.AddComponent<Animation>();
		animation.playAutomatically = auto;
		AnimationClip clip = new AnimationClip(name, length);
		if (message != null) clip.AddEvent(new AnimationEvent { functionName = message, time = time < 0 ? length : time });
		animation.AddClip(clip, name);
		return animation;
	}

	public static Camera MainCamera(GameObject parent = null) {
		GameObject g = Obj("Main Camera", parent, 0, 0, -10);
		g.tag = "MainCamera";
		Camera camera = g.AddComponent<Camera>();
		g.AddComponent<AudioListener>();
		g.AddComponent<CameraSizeAdapter>();
		return camera;
	}

	public static LanguageManager Language() {
		LanguageManager language = Add<LanguageManager>("LanguageManager");
		language.textsData = Data("texts.xml");
		language.fonts = new[] { new Font("Latin") };
		return language;
	}
}
