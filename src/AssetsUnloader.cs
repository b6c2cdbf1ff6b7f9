/*
 * Waits until unused assets have been unloaded, then loads the scene named in nextScreen.
 */
using System.Collections;
using UnityEngine;

public class AssetsUnloader : MonoBehaviour {
	public string nextScreen;
	IEnumerator Start () {
		yield return Resources.UnloadUnusedAssets();
		print ("UNLOADER");
		Application.LoadLevel(nextScreen);
	}
}
