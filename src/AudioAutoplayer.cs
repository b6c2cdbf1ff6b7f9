/*
 * On start, asks the shared SoundManager to play audioID through the required AudioSource.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class AudioAutoplayer : MonoBehaviour {
	public string audioID;

	void Start() {
		SoundManager.Instance.playSound(audioID, audio);
	}
}
