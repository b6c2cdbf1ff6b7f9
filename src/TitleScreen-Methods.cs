/*
 * Runs the title screen. Start localizes the labels, wires the button and confirmation handlers,
 * and hides Continue when there is no saved money. Buttons that start the game set nextScreen and
 * play the outro animation, and exitScreen loads that scene. buttonsEnable blocks the main buttons
 * and Escape while the new-game confirmation is open.
 */
using UnityEngine;

public partial class TitleScreen : MonoBehaviour {
	private void Start() {
		continueText.text = languageManager.getText("continue_button");
		languageManager.changeFont(continueText);
		
		newGameText.text = languageManager.getText("new_game_button");
		languageManager.changeFont(newGameText);
		
		continueButton.clickSignal += new CommonButton.ClickDelegator(onContinueButtonClick);
		musicButton.clickSignal += new CommonButton.ClickDelegator(onMusicButtonClick);
		newGameButton.clickSignal += new CommonButton.ClickDelegator(onNewGameButtonClick);	
		// The menu, more and privacy buttons are optional; each is hooked up only when assigned.
		if (menuButton) {
			menuButton.clickSignal += new CommonButton.ClickDelegator(onMenuClick);
		}
		if (moreButton) {
			moreButton.clickSignal += new CommonButton.ClickDelegator(onMoreClick);
		}
		if (ppButton) {
			ppButton.clickSignal += new CommonButton.ClickDelegator(onPPClick);
		}

		newGamePopup.yesSignal += new NewGamePopup.YesDelegator(onNewGameAccept);		
		newGamePopup.noSignal += new NewGamePopup.NoDelegator(onNewGameCancel);
		
		// No money key means no saved progress, so there is nothing to continue.
		if (!PlayerPrefs.HasKey("money")) {
			continueButton.gameObject.SetActive(false);
			continueButton.transform.FindChild("text").gameObject.SetActive(false);
		}
	}
	
	private void Update() {
		if (Input.GetKeyDown(KeyCode.R)) {
			// R wipes Game Center achievements and all saved data, then reloads this scene.
			UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ResetAllAchievements(delegate(bool result) {
			});
			PlayerPrefs.DeleteAll();
			Application.LoadLevel(Application.loadedLevelName);
		}
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (buttonsEnable) {
				Debug.Log("ESCAPE");
				Application.Quit();
			}
		}
	}
	
	/* CALLBACKS */
	
	private void onNewGameAccept() {
		// Clears all saved data, including the money key that the Continue button depends on.
		PlayerPrefs.DeleteAll();
		nextScreen = "GameIntroComic";
		animation.Play(outroAnimationName);
		PlacementSender.Send("game_newgame");
	}
	
	private void onNewGameCancel() {
		buttonsEnable = true;
	}
	
	private void onContinueButtonClick(CommonButton button) {
		if (!buttonsEnable) {
			return;
		}
		nextScreen = "GameWorldPreloader";
		animation.Play(outroAnimationName);
		PlacementSender.Send("game_play");
	}
	
	private void onMusicButtonClick(CommonButton button) {
		if (!buttonsEnable) {
			return;
		}
		
	}
	
	private void onNewGameButtonClick(CommonButton button) {
		if (!buttonsEnable) {
			return;
		}
		// With no save there is nothing to lose, so the game starts without asking.
		if (!PlayerPrefs.HasKey("money")) {
			onNewGameAccept();
		} else {
			// The buttons stay locked until the popup's no answer re-enables them.
			buttonsEnable = false;
			newGamePopup.show();
		}
	}
	
	private void onMenuClick(CommonButton button) {
		Application.LoadLevel(CNMenu.getSceneName());
		PlacementSender.Send("game_menu");
	}
	
	private void onPPClick(CommonButton button) {
		if(Application.internetReachability != NetworkReachability.NotReachable) { 	
			CNSingleWebPagePresenter.PresentPrivacyPolicy(); 
		}
	}
	
	private void onMoreClick(CommonButton button) {
		if (Application.internetReachability != NetworkReachability.NotReachable) { 
			// On Android only the USA zone acts, opening a store page when GameCircle is
			// available. On other platforms USA sends a placement and LATAM opens a web page.
			if(Application.platform == RuntimePlatform.Android) {
				if(AvailableFeature.CURRENT_ZONE == AvailableFeature.USA){
					if(AvailableFeature.hasGameCircle()) {
						Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?s=Example%20Studio%20Games");
					} else {
						PlacementSender.Send("game_moregames");
					}	
				}
			} else {
				if(AvailableFeature.CURRENT_ZONE == AvailableFeature.USA){
					PlacementSender.Send("game_moregames");
				} else if(AvailableFeature.CURRENT_ZONE == AvailableFeature.LATAM){
					Application.OpenURL("http://event.studio-latam.example/event/moregames/index.html");
				}
			}
		}
	}
	
	/* AUX */
	
	public void exitScreen() {
		// Loads the scene chosen by the last start button.
		Application.LoadLevel(nextScreen);
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Android uses GameIntro for USA and GameIntroAndroid for all other zones. Other platforms map
	/// USA, LATAM and EUR to their own intro scenes and leave the name unset for any other zone.
	/// </summary>
	public static string getSceneName() {
		string sceneName = string.Empty;
		if (Application.platform == RuntimePlatform.Android) {
			if (AvailableFeature.CURRENT_ZONE == AvailableFeature.USA) {
				sceneName = "GameIntro";
			} else {
				sceneName = "GameIntroAndroid";
			}
		} else {
			if (AvailableFeature.CURRENT_ZONE == AvailableFeature.USA) {
				sceneName = "GameIntro";
			} else if(AvailableFeature.CURRENT_ZONE == AvailableFeature.LATAM) {
				sceneName = "GameIntroLatam";
			} else if(AvailableFeature.CURRENT_ZONE == AvailableFeature.EUR) {
				sceneName = "GameIntroEur";
			}	
		}
		return sceneName;
	}
}
