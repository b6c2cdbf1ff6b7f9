/*
 * When Game Center is available, enables the built-in achievement completion banner, starts
 * authenticating the local user and logs the result. GCAchievements.report sends nothing until
 * this authentication has succeeded.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GCLoger : MonoBehaviour {
	public static bool amazonGCReady = false;
	void Start () {
		if(AvailableFeature.hasGameCenter()) {
			GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
			Social.localUser.Authenticate(ProcessAuthentication);
			
		}
	}
	
	void ProcessAuthentication (bool success) {
		if (success) {
			print ("Authenticated, checking achievements");
		}
		else
			print ("Failed to authenticate");
	}
}
