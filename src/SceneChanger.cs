/*
 * Loads the scene named sceneName when OnFrameReached is called.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour {

	public string sceneName;

	public void OnFrameReached() {
		Application.LoadLevel(sceneName);
	}
}
