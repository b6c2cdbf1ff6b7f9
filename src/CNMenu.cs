/*
 * Menu screen that hooks its buttons to handlers in Start. Some handlers load other scenes and
 * others open store pages, platform leaderboard and achievement views, web pages or the Kamcord
 * watch view. Releasing Escape returns to the title scene. Every online action first checks
 * Application.internetReachability and does nothing when offline. On Android,
 * AvailableFeature.hasGameCircle() chooses between two store variants, and getSceneName applies
 * the same test so other screens return to the matching menu scene.
 */
using UnityEngine;

public class CNMenu : MonoBehaviour
{
	public CommonButton btnIntructions;
	public CommonButton btnAchievements;
	public CommonButton btnRateThisGame;
	public CommonButton btnLeaderBoard;
	public CommonButton btnMoreTallaVex;
	public CommonButton btnCredits;
	public CommonButton btnPrivacyPolicy;
	public CommonButton btnTerms;
	public CommonButton btnClose;
	public CommonButton btnClose2;
	public CommonButton btnKamcord;

	void Start ()
	{		
		btnIntructions.clickSignal += onInstructionsClick;
		btnMoreTallaVex.clickSignal += onMoreTallaVexClick;
		btnCredits.clickSignal += onCreditsClick;
		btnPrivacyPolicy.clickSignal += onPrivacyPolicyClick;
		btnTerms.clickSignal += onTermsClick;
		btnClose.clickSignal += onCloseClick;
		btnClose2.clickSignal += onCloseClick;
		btnRateThisGame.clickSignal += onRateThisGameClick;
		// The achievements, leaderboard and Kamcord buttons may be left unassigned, and Unity's
		// object test skips wiring them. The buttons above must all be assigned, or Start throws
		// before the later buttons are wired.
		if(btnAchievements) {
			btnAchievements.clickSignal += onAchievementsClick;
		}
		if(btnLeaderBoard) {
			btnLeaderBoard.clickSignal += onLeaderBoardClick;
		}
		if(btnKamcord) {
			btnKamcord.clickSignal += onKamcordClick;
		}
	}
			
	/*
	 * Button events
	 */
	
	private void onInstructionsClick(CommonButton target)
	{
		// The scene is loaded by name, so it must be in the build's scene list.
		Application.LoadLevel("CNInstructions");
	}

	private void onAchievementsClick(CommonButton target)
	{
		// The platform achievements view opens only when the feature flag is set and the local
		// user is already authenticated. The placement is sent in every case.
		if(AvailableFeature.hasGameCenter() && Social.localUser.authenticated)
			Social.ShowAchievementsUI();

		PlacementSender.Send("game_gamecenter");
	}

	private void onRateThisGameClick(CommonButton target) {
		// With no network nothing happens. On Android, hasGameCircle() picks one of two store
		// links, and every non-Android platform opens a third store link.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (Application.platform == RuntimePlatform.Android) {
				if (AvailableFeature.hasGameCircle()) {
					Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.turner.jft");
				} else {
					Application.OpenURL("market://details?id=com.turner.jft");
				}
			} else {
				Application.OpenURL("http://itunes.apple.com/us/app/jumping-finn-turbo/id555641530?ls=1&mt=8");
			}
		}
	}
	
	private void onLeaderBoardClick(CommonButton target)
	{		
		// This follows the same rule as achievements: the view opens only for an authenticated
		// user, and the placement is always sent.
		if(AvailableFeature.hasGameCenter() && Social.localUser.authenticated)	
			Social.ShowLeaderboardUI();	
		
		PlacementSender.Send("game_gamecenter");
	}
	
	private void onMoreTallaVexClick(CommonButton target)
	{	
		// Offline, nothing happens. On Android with hasGameCircle() true this opens a store search
		// page, and in all other cases it sends the "game_moregames" placement through
		// PlacementSender.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (Application.platform == RuntimePlatform.Android) {
				if (AvailableFeature.hasGameCircle()) {
					Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?s=Cartoon%20Network%20Digital");
				} else {				
					PlacementSender.Send("game_moregames");
				}
			} else{
				PlacementSender.Send("game_moregames");
			}
		}
	}
	
	private void onCreditsClick(CommonButton target)
	{
		Application.LoadLevel("CNCredits");
	}
	
	private void onPrivacyPolicyClick(CommonButton target)
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) { 
			CNSingleWebPagePresenter.PresentPrivacyPolicy();
		}
	}

	private void onTermsClick(CommonButton target)
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			CNSingleWebPagePresenter.PresentTermsOfService();
		}
	}
	
	private void onCloseClick(CommonButton target)
	{
		// Update also calls this when Escape is released, so the back key and both close buttons
		// behave the same way.
		Application.LoadLevel (TitleScreen.getSceneName());
	}
	
	private void onKamcordClick(CommonButton target)
	{
		Kamcord.ShowWatchView();
	}
	
	void Update() {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			onCloseClick(btnClose);
		}
	}
	
	/// <summary>
	/// Returns the menu scene for this platform. For example, an Android build where
	/// hasGameCircle() is false gets "CNMenuAndroid". Non-Android platforms, including the editor,
	/// get "CNMenu". CNCredits uses this to return here.
	/// </summary>
	static public string getSceneName() {
		string sceneName = string.Empty;
		if (Application.platform == RuntimePlatform.Android) {
			if (AvailableFeature.hasGameCircle()) {
				sceneName = "CNMenuAmazon";
			} else {
				sceneName = "CNMenuAndroid";
			}
		} else {
			sceneName = "CNMenu";
		}
		return sceneName;
	}
	
	private void ProcessAuthentication (bool success) {
		if (success) {
			print ("Authenticated, checking achievements");
		} else {
			print ("Failed to authenticate");
		}
	}
}
