/*
 * Logs the platform, then immediately loads the scene returned by TitleScreen.getSceneName.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour
{	
	void Start ()
	{
        print (Application.platform);
		Application.LoadLevel(TitleScreen.getSceneName());
	}
}
