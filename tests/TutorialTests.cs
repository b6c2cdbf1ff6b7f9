/*
 * Checks that a tutorial popup stops time until tapped, is remembered in PlayerPrefs, is not shown
 * again, and that another tutorial's popup ends at the bottom-right anchor.
 */
using UnityEngine;
using Xunit;

public class TutorialTests {
	[Fact]
	public void TutorialIsShownOnceStopsTheGameAndClosesOnTap() {
		Play.Start(Scenes.GameWorldScene);
		Engine.Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("power bar", Play.Get<TextMesh>("Text").text);
		Play.Tap("TutorialPopup(Clone)");
		Assert.Equal(1, Time.timeScale);
		Assert.True(PlayerPrefs.HasKey("tutorial_punt_ready"));
		Play.Get<TutorialsManager>("TutorialsManager").showTutorial("tutorial_punt");
		Engine.Wait(1);
		// Engine.Tap instead of Play.Tap, because no popup to tap is the expected result here.
		Assert.False(Engine.Tap("TutorialPopup(Clone)"));
		Play.Get<TutorialsManager>("TutorialsManager").showTutorial("tutorial_kick");
		Engine.Wait(1.5f);
		Assert.True(Play.Get("TutorialPopup(Clone)").transform.position == Play.Get("TutorialsBottomRight").transform.position);
	}
}
