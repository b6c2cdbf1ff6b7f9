using UnityEngine;
using System.Collections;

public class TutorialPopup : MonoBehaviour {
	public float delayTime;
	public bool stopsGameplay;
	public string tutorialKey;
	public AudioSource audioSource;
	public bool hasStarted;
	private bool placed;

	public void setIcon(string name) {
		exSprite icon = transform.FindChild("Icon").GetComponent<exSprite>();
		icon.SetSprite(icon.atlas, icon.atlas.GetIndexByName(name), false);
	}

	// moves the popup onto the anchor of that name in its container
	public void setPosition(string name) {
		transform.position = transform.parent.FindChild(name).position;
		placed = true;
	}

	private void show(bool visible) {
		foreach (Renderer r in GetComponentsInChildren<Renderer>()) r.enabled = visible;
		collider.enabled = visible;
	}

	// the delay runs on real time, as a stopping tutorial may follow another one
	// a tip that setPosition did not place stands at its container
	private IEnumerator Start() {
		if (!placed) transform.localPosition = Vector3.zero;
		show(false);
		float showTime = Time.realtimeSinceStartup + delayTime;
		while (Time.realtimeSinceStartup < showTime) yield return null;
		show(true);
		hasStarted = true;
		if (stopsGameplay) Time.timeScale = 0;
		SoundManager.Instance.playSound("tutorial", audioSource);
	}

	private void OnMouseDown() {
		if (hasStarted) exit();
	}

	public void exit() {
		if (hasStarted && stopsGameplay) Time.timeScale = 1;
		PlayerPrefs.SetString(tutorialKey + "_ready", "true");
		PlayerPrefs.Save();
		Destroy(gameObject);
	}
}
