/*
 * On every OnGUI call, adds up the runtime memory of all loaded textures and draws it in red as
 * megabytes, along with the device model and screen resolution.
 */
using UnityEngine;

public class TextureRamWatcher : MonoBehaviour {

	private void OnGUI() {
		GUI.contentColor = Color.red;
		
		int num = 0;
		Object[] tex = Resources.FindObjectsOfTypeAll(typeof(Texture));
		for (int i = 0; i < tex.Length; i++)
			num += Profiler.GetRuntimeMemorySize(tex[i]);
		
		GUILayout.Label("Device " + SystemInfo.deviceModel + " - Textures " + num/1024.0f/1024.0f + " - R: " + Screen.currentResolution.width + " "  + Screen.currentResolution.height);
	}
}
