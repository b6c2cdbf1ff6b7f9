/*
 * Drives the title, menu, comic, preloader and instructions scenes through the test engine and
 * checks the loaded level, the log, played sounds and saved prefs. Level and Escape are shared
 * shorthands for the loaded level name and the back key. Some tests change static state shared
 * with later tests, such as internet reachability, the system language and the social user's
 * sign-in, and set it back before they end.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class MenuTests {
	static string Level { get { return Application.loadedLevelName; } }

	static void Escape() {
		Engine.Key(KeyCode.Escape);
	}

	[Fact]
	public void BootShowsTheTitleWithContinueOnlyForASavedGame() {
		Play.Start(Scenes.Boot);
		Engine.Step();
		Assert.Equal("GameIntro", Level);
		Assert.Contains("Placement game_launch", Play.Log.ToString());
		Assert.Equal("New game", Play.Get<TitleScreen>("TitleScreen").newGameText.text);
		Assert.False(Engine.Tap("ContinueButton"));
		// Any saved money key, even 0, counts as a saved game and brings Continue.
		Play.Start("GameIntro", ("money", 0));
		Assert.Equal("Continue", Play.Get<TextMesh>("text").text);
	}

	[Fact]
	public void TitleButtonsContinueOpenTheMenuMuteTheSoundsAndRClearsTheSave() {
		Play.Start("GameIntro", ("money", 5));
		Assert.Contains("menu", AudioSource.played);
		Play.Tap("MusicButton");
		// The music button toggles the listener volume between 0 and 1; while it is 0, opening and
		// cancelling the new-game question plays no sound.
		Assert.Equal(0, AudioListener.volume);
		AudioSource.played.Clear();
		Play.Tap("NewGameButton");
		Play.Tap("NoButton");
		Assert.Empty(AudioSource.played);
		Play.Tap("MusicButton");
		Assert.Equal(1, AudioListener.volume);
		// Continue leaves only after a delay: still GameIntro at 0.5 s, the preloader by 1.5 s.
		Play.Tap("ContinueButton");
		Engine.Wait(0.5f);
		Assert.Equal("GameIntro", Level);
		Engine.Wait(1);
		Assert.Equal("GameWorldPreloader", Level);
		Play.Start("GameIntro", ("money", 5));
		Play.Tap("MenuButton");
		Assert.Equal("CNMenu", Level);
		Play.Start("GameIntro", ("money", 5));
		// R deletes the save, after which there is no Continue to tap.
		Engine.Key(KeyCode.R);
		Assert.False(PlayerPrefs.HasKey("money"));
		Assert.False(Engine.Tap("ContinueButton"));
	}

	[Fact]
	public void NewGameAsksBeforeErasingASaveAndEscapeClosesTheQuestionFirst() {
		Play.Start("GameIntro", ("money", 5));
		Animation popup = Play.Get<Animation>("NewGamePopup");
		Play.Tap("NewGameButton");
		Assert.True(popup.IsPlaying("NewGamePopupIn"));
		Play.Tap("ContinueButton");
		Engine.Wait(1.5f);
		Assert.Equal("GameIntro", Level);
		Play.Tap("NoButton");
		Assert.True(popup.IsPlaying("NewGamePopupOut"));
		Assert.True(PlayerPrefs.HasKey("money"));
		Play.Tap("NewGameButton");
		// The first Escape closes the open question without quitting; only the second quits.
		Escape();
		Assert.True(popup.IsPlaying("NewGamePopupOut"));
		Assert.DoesNotContain("[Application.Quit]", Play.Log.ToString());
		Escape();
		Assert.Contains("[Application.Quit]", Play.Log.ToString());
		Play.Tap("NewGameButton");
		Play.Tap("YesButton");
		Assert.False(PlayerPrefs.HasKey("money"));
		Engine.Wait(1.5f);
		Assert.Equal("GameIntroComic", Level);
		Play.Start("GameIntro");
		Play.Tap("NewGameButton");
		Engine.Wait(1.5f);
		Assert.Equal("GameIntroComic", Level);
	}

	[Fact]
	public void MenuButtonsActOnlineOnlyAndLeadToCreditsInstructionsAndTitle() {
		Play.Start("CNMenu");
		string[] buttons = { "BtnRateThisGame", "BtnMoreGames", "BtnPrivacyPolicy", "BtnTerms", "BtnKamcord", "BtnAchievements", "BtnLeaderBoard" };
		string[] says = { "[OpenURL] http", "Placement game_moregames", "privacy policy", "terms of service", "watch view", "achievements UI", "leaderboard UI" };
		// Offline, the first four buttons log nothing; finally restores reachability so a failed
		// assertion cannot leave later tests offline.
		Application.internetReachability = NetworkReachability.NotReachable;
		try {
			for (int i = 0; i < 4; i++) Play.Tap(buttons[i]);
			for (int i = 0; i < 4; i++) Assert.DoesNotContain(says[i], Play.Log.ToString());
		} finally {
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
		LocalUser user = (LocalUser)Social.localUser;
		// Signed out, Achievements logs the Game Center placement instead of opening the UI.
		user.authenticated = false;
		Play.Tap("BtnAchievements");
		Assert.Contains("Placement game_gamecenter", Play.Log.ToString());
		Assert.DoesNotContain("achievements UI", Play.Log.ToString());
		user.authenticated = true;
		// Online and signed in, each button logs its matching entry of says, paired by index.
		for (int i = 0; i < buttons.Length; i++) {
			Play.Tap(buttons[i]);
			Assert.Contains(says[i], Play.Log.ToString());
		}
		Assert.Equal("CNMenu", Level);
		Play.Tap("BtnCredits");
		Assert.Equal("CNCredits", Level);
		Escape();
		Assert.Equal("CNMenu", Level);
		Play.Tap("BtnCredits");
		Play.Tap("BtnClose");
		Assert.Equal("CNMenu", Level);
		Play.Tap("BtnInstructions");
		Assert.Equal("CNInstructions", Level);
		Play.Start("CNMenu");
		Play.Tap("BtnClose");
		Assert.Equal("GameIntro", Level);
	}

	[Fact]
	public void ComicsWaitForNextAtEachPageAndLeaveAtTheEnd() {
		Play.Start("GameIntroComic");
		AnimationState comic = Play.Get<Animation>("Comic")["Comic"];
		// The comic stops (speed 0) within 0.1 s after 2, 4 and 6 seconds of its clip until Next
		// is tapped.
		foreach (float stop in new[] { 2f, 4f, 6f }) {
			Engine.Wait(3);
			Assert.Equal(0, comic.speed);
			Assert.InRange(comic.time, stop, stop + 0.1f);
			Play.Tap("NextButton");
		}
		Engine.Wait(2.5f);
		Assert.Equal("GameWorldPreloader", Level);
		Play.Start("GameOutroComic");
		Assert.Equal("The End", Play.Get<TextMesh>("EndText").text);
		for (int i = 0; i < 3; i++) {
			Engine.Wait(3);
			Play.Tap("NextButton");
		}
		Engine.Wait(2.5f);
		Assert.Equal("GameIntro", Level);
	}

	[Fact]
	public void PreloadersAndInstructionsMoveOnByThemselves() {
		Play.Start("GameWorldPreloader");
		Assert.Equal("Loading...", Play.Get<TextMesh>("LoaderText").text);
		// The world preloader stays past 0.8 s and has left by 1.2 s.
		Engine.Wait(0.8f);
		Assert.Equal("GameWorldPreloader", Level);
		Engine.Wait(0.4f);
		Assert.Equal("GameWorld", Level);
		Play.Start("GameOutroComicPreloader");
		Engine.Wait(0.1f);
		Assert.Equal("GameOutroComic", Level);
		Play.Start("CNInstructions");
		// Instructions stay at least 5.5 s and give way to the menu by 6.5 s.
		Engine.Wait(5.5f);
		Assert.Equal("CNInstructions", Level);
		Engine.Wait(1);
		Assert.Equal("CNMenu", Level);
	}

	[Fact]
	public void TextsFollowTheDeviceLanguageAndFallBackToEnglish() {
		Play.Start("GameIntro", ("money", 1));
		Application.systemLanguage = SystemLanguage.Spanish;
		Application.LoadLevel("GameIntro");
		Engine.Step();
		TitleScreen title = Play.Get<TitleScreen>("TitleScreen");
		Assert.Equal("Continuar", title.continueText.text);
		Assert.Equal("Juego nuevo", title.newGameText.text);
		LanguageManager language = title.languageManager;
		// Under Spanish an achievement text still comes back in English, and an unknown key comes
		// back unchanged.
		Assert.Equal("Bounce off a mogul", language.getText("achievement_bounce"));
		Assert.Equal("no_such_text", language.getText("no_such_text"));
		// German falls back to English, and the language is set back to English afterwards for
		// later tests.
		Application.systemLanguage = SystemLanguage.German;
		Application.LoadLevel("GameIntro");
		Engine.Step();
		Assert.Equal("New game", Play.Get<TitleScreen>("TitleScreen").newGameText.text);
		Application.systemLanguage = SystemLanguage.English;
	}

	[Fact]
	public void BootSignsInAndAnAchievementIsReportedOnceAtItsGoal() {
		LocalUser user = (LocalUser)Social.localUser;
		// Starting signed out shows that Boot itself signs the user in.
		user.authenticated = false;
		Play.Start(Scenes.Boot);
		Assert.True(user.authenticated);
		GCAchievements.KICKS.id = "kicks";
		int before = Social.reports.Count;
		GCAchievements.report(GCAchievements.KICKS, 9);
		user.authenticated = false;
		// Neither 9, below the goal, nor 10 while signed out is reported.
		GCAchievements.report(GCAchievements.KICKS, 10);
		Assert.Equal(before, Social.reports.Count);
		user.authenticated = true;
		GCAchievements.report(GCAchievements.KICKS, 10);
		// Signed in, 10 reports once as 100 percent and 11 adds nothing, so the goal is 10 and
		// repeats are dropped.
		GCAchievements.report(GCAchievements.KICKS, 11);
		Assert.Equal(before + 1, Social.reports.Count);
		Assert.Equal("progress kicks 100", Social.reports[before].ToString());
	}
}
