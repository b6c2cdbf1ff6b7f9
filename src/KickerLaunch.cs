/*
 * Launches the player: launch maps a power ratio to a speed between two configured limits at a
 * configured angle and starts the camera following. A full-power ratio also fires kickSignal and
 * reports MAX_PUNT. Start counts turns in PlayerPrefs and shows a tutorial on each of the first
 * two.
 */
using UnityEngine;

public class KickerLaunch : MonoBehaviour {
	public delegate void KickDelegator();
	public KickDelegator kickSignal;

	public DataContainer dataContainer;
	public TutorialsManager tutorialsManager;
	public GameObject player;
	public TargetFollower cameraFollower;

	// a new turn starts with the scene; PowerCharger waits for the first two turns' tutorials
	private void Start() {
		int turnNum = PlayerPrefs.GetInt("turnNum") + 1;
		PlayerPrefs.SetInt("turnNum", turnNum);
		if (turnNum == 1) {
			tutorialsManager.showTutorial("tutorial_punt");
		} else if (turnNum == 2) {
			tutorialsManager.showTutorial("tutorial_mission");
		}
	}

	public void launch(float ratio) {
		float minSpeed = dataContainer.getVariable("launch_min_speed");
		// Linear and unclamped, e.g. min 500, max 1500 and ratio 0.25 give 750.
		float speed = minSpeed + (dataContainer.getVariable("launch_max_speed") - minSpeed) * ratio;
		float angle = dataContainer.getVariable("launch_angle") * Mathf.Deg2Rad;
		player.rigidbody.velocity = new Vector3(Mathf.Cos(angle) * speed, Mathf.Sin(angle) * speed, 0);
		player.GetComponent<FinnScript>().Launch();
		cameraFollower.target = player;
		cameraFollower.StartFollow();
		if (animation) animation.Play();
		if (ratio >= 1) {
			if (kickSignal != null) kickSignal();
			GCAchievements.report(GCAchievements.MAX_PUNT);
		}
	}

	void OnDestroy() {
		kickSignal = null;
	}
}
