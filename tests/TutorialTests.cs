using System.IO;
using UnityEngine;
using Xunit;

public class TutorialTests {
	static T Add<T>(string name, GameObject parent = null) where T : Component {
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent.transform;
		return g.AddComponent<T>();
	}

	[Fact]
	public void TutorialIsShownOnceStopsTheGameAndClosesOnTap() {
		Engine.Reset();
		PlayerPrefs.FilePath = Path.GetTempFileName();
		TutorialsManager manager = null;
		Engine.Build(() => {
			GameObject prefab = Engine.Prefab("TutorialPopup");
			prefab.AddComponent<TutorialPopup>();
			prefab.AddComponent<BoxCollider>();
			Add<exSprite>("Icon", prefab).atlas = ScriptableObject.CreateInstance<exAtlas>();
			Add<TextMesh>("Text", prefab);
			Add<TextMesh>("Title", prefab);
			LanguageManager language = Add<LanguageManager>("LanguageManager");
			language.textsData = new TextAsset(File.ReadAllText("Data/texts.xml"));
			manager = Add<TutorialsManager>("TutorialsManager");
			manager.languageManager = language;
			manager.tutorialsData = new TextAsset(File.ReadAllText("Data/tutorials.xml"));
			manager.tutorialPopup = prefab;
			manager.bottomRightContainer = new GameObject("BottomRight");
			manager.player = Add<PlayerAI>("Finn");
		});
		manager.showTutorial("tutorial_kick");
		Engine.Wait(2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Engine.Tap("TutorialPopup(Clone)"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(PlayerPrefs.HasKey("tutorial_kick_ready"));
		manager.showTutorial("tutorial_kick");
		Engine.Wait(2);
		Assert.False(Engine.Tap("TutorialPopup(Clone)"));
	}
}
