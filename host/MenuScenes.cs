// Builders of the scenes around the game world: the title and its platform variants, the comics,
// the preloaders, and the menu, instructions and credits screens.
using UnityEngine;

public static partial class Scenes {
	/// <summary>
	/// The scene name is shared by RegisterGameWorld and the preloader's nextScreen.
	/// </summary>
	public const string GameWorldScene = "GameWorld";

	static void RegisterMenus() {
		// All four title scene names build the same Title scene.
		foreach (string scene in new[] { "GameIntro", "GameIntroAndroid", "GameIntroLatam", "GameIntroEur" }) Engine.RegisterScene(scene, Title);
		// Intro and outro share one builder; only the outro gets the EndText.
		Engine.RegisterScene("GameIntroComic", () => Comic<ComicIntro>(false));
		Engine.RegisterScene("GameOutroComic", () => Comic<ComicOutro>(true));
		// The preloader scene holds only a camera and a LoadingScreen that moves on to the game
		// world.
		Engine.RegisterScene("GameWorldPreloader", () => {
			MainCamera();
			LoadingScreen loading = Add<LoadingScreen>("LoadingScreen");
			loading.nextScreen = GameWorldScene;
			loading.languageManager = Language();
			loading.loaderText = Text("LoaderText", loading.gameObject, 0, -280);
		});
		// The outro preloader scene runs an AssetsUnloader, then moves to the outro comic.
		Engine.RegisterScene("GameOutroComicPreloader", () => {
			MainCamera();
			Add<AssetsUnloader>("AssetsUnloader").nextScreen = "GameOutroComic";
		});
		// The three menu scene names share one builder.
		foreach (string scene in new[] { "CNMenu", "CNMenuAndroid", "CNMenuAmazon" }) Engine.RegisterScene(scene, Menu);
		Engine.RegisterScene("CNInstructions", () => {
			MainCamera();
			GameObject pages = Obj("Instructions");
			// The 6 s instructions clip starts by itself and sends OnFrameReached at its end; the
			// SceneChanger names CNMenu as the scene to go to.
			Clip(pages, "Instructions", 6, "OnFrameReached", -1, true);
			pages.AddComponent<SceneChanger>().sceneName = "CNMenu";
		});
		Engine.RegisterScene("CNCredits", () => {
			MainCamera();
			CNCredits credits = Add<CNCredits>("CNCredits");
			credits.btnClose = Button<CommonButton>("BtnClose", credits.gameObject, 440, 280);
			credits.btnClose2 = Button<CommonButton>("BtnClose2", credits.gameObject, 0, -280);
		});
	}

	static void Title() {
		MainCamera();
		LanguageManager language = Language();
		// The background sits far back (z 10), and its size adapter may change its texture.
		Sprite(Obj("Background", null, 0, 0, 10)).gameObject.AddComponent<ImageSizeAdapter>().changeTexture = true;
		GameObject logo = Obj("Logo", null, 0, 150);
		Sprite(logo);
		logo.AddComponent<ImageTranslator>();
		// Clip returns the Animation, so RotationFix goes on the logo's own object.
		Clip(logo, "LogoIn", 1).gameObject.AddComponent<RotationFix>();
		GameObject g = Obj("TitleScreen");
		// IntroIn plays by itself with no event, while IntroOut sends exitScreen at its end (1 s).
		Clip(g, "IntroIn", 1, null, -1, true);
		Clip(g, "IntroOut", 1, "exitScreen");
		TitleScreen title = g.AddComponent<TitleScreen>();
		title.languageManager = language;
		title.continueButton = Button<CommonButton>("ContinueButton", g, 0, -60);
		title.continueText = Text("text", title.continueButton.gameObject);
		title.newGameButton = Button<CommonButton>("NewGameButton", g, 0, -140);
		title.newGameText = Text("text", title.newGameButton.gameObject);
		title.musicButton = Button<MuteButton>("MusicButton", g, -440, -300);
		Sprite(title.musicButton.gameObject, Atlas("titleScreen_button_music", "titleScreen_button_music_off"));
		title.menuButton = Button<CommonButton>("MenuButton", g, 440, -300);
		title.moreButton = Button<CommonButton>("MoreButton", g, 440, 300);
		title.ppButton = Button<CommonButton>("PPButton", g, -440, 300);
		// The new game popup is a child of the title object, in front of it at z -5.
		GameObject popup = Obj("NewGamePopup", g, 0, 0, -5);
		Clip(popup, "NewGamePopupIn", 0.5f);
		Clip(popup, "NewGamePopupOut", 0.5f);
		title.newGamePopup = popup.AddComponent<NewGamePopup>();
		title.newGamePopup.languageManager = language;
		title.newGamePopup.restartText = Text("RestartText", popup, 0, 60);
		title.newGamePopup.yesButton = Button<CommonButton>("YesButton", popup, -100, -60);
		title.newGamePopup.noButton = Button<CommonButton>("NoButton", popup, 100, -60);
	}

	// comic pages stop at each page end until the next button is tapped; the last event leaves
	static void Comic<T>(bool outro) where T : ComicIntro {
		MainCamera();
		GameObject g = Obj("Comic");
		// The 8 s clip starts by itself and sends onAnimationEnd at 8 s. The events at 2, 4 and 6
		// s send onAnimationStop, giving four 2 s pages.
		Animation animation = Clip(g, "Comic", 8, "onAnimationEnd", -1, true);
		foreach (float time in new[] { 2f, 4f, 6f }) animation.clip.AddEvent(new AnimationEvent { functionName = "onAnimationStop", time = time });
		// T must be ComicIntro or derive from it, so ComicOutro gets the same fields set.
		T comic = g.AddComponent<T>();
		comic.languageManager = Language();
		comic.nextScreen = "GameWorldPreloader";
		comic.nextButton = Button<CommonButton>("NextButton", g, 440, -280);
		if (outro) comic.endText = Text("EndText", g, 0, -280);
	}

	static void Menu() {
		MainCamera();
		CNMenu menu = Add<CNMenu>("CNMenu");
		GameObject g = menu.gameObject;
		menu.btnIntructions = Button<CommonButton>("BtnInstructions", g, -200, 150);
		menu.btnAchievements = Button<CommonButton>("BtnAchievements", g, 0, 150);
		menu.btnRateThisGame = Button<CommonButton>("BtnRateThisGame", g, 200, 150);
		menu.btnLeaderBoard = Button<CommonButton>("BtnLeaderBoard", g, -200, 0);
		menu.btnMoreTallaVex = Button<CommonButton>("BtnMoreGames", g, 0, 0);
		menu.btnCredits = Button<CommonButton>("BtnCredits", g, 200, 0);
		menu.btnPrivacyPolicy = Button<CommonButton>("BtnPrivacyPolicy", g, -200, -150);
		menu.btnTerms = Button<CommonButton>("BtnTerms", g, 0, -150);
		menu.btnKamcord = Button<CommonButton>("BtnKamcord", g, 200, -150);
		menu.btnClose = Button<CommonButton>("BtnClose", g, 440, 280);
		menu.btnClose2 = Button<CommonButton>("BtnClose2", g, 0, -280);
	}
}
