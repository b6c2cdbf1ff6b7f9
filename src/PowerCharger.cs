/*
 * Drives the kick power meter: a first click sets the needle sweeping, a second click fixes the
 * power and passes it to the kicker's launch.
 */
using UnityEngine;

public class PowerCharger : MonoBehaviour {
	public enum StateID {
		Idle,
		Charging,
		Releasing
	}
	
	public GameObject kicker;
	public GameObject needle;
	public float speed;
	
	public StateID currentState;
	public float currentRatio;
	
	private float direction;
	private float delayTime;
	
	private void Start() {
		currentState = StateID.Idle;
		direction = 1.0f;
		currentRatio = 0.0f;
		needle.transform.eulerAngles = new Vector3 (0, 0, 360.0f);
	}
	
	private void Update() {
		if (Time.timeScale == 0) {
			return;
		}
		if (currentState == StateID.Charging) {
			// The direction flips whenever the ratio sits at 0 or 1, so the value bounces inside
			// that range.
			if (currentRatio <= 0 || currentRatio >= 1) {
				direction *= -1.0f;
			}
	
			currentRatio += speed * Time.deltaTime * direction;
			currentRatio = Mathf.Max (0, Mathf.Min(currentRatio, 1));
			// Ratio 0 puts the needle at 360 degrees and ratio 1 at 150; 0.5 gives 255.
			needle.transform.eulerAngles = new Vector3 (0, 0, 360.0f - (currentRatio * 210.0f));
			
		} else if (currentState == StateID.Releasing) {
			
			KickerLaunch kickerLaunch = kicker.GetComponent<KickerLaunch>();
			kickerLaunch.launch(currentRatio);
			iTween.FadeTo(gameObject, 0.0f, 0.5f);
			// Disabling the component stops Update, so launch runs only once.
			enabled = false;
			
		}
	}
	
	private void OnMouseDown() {
		// Clicks are ignored on turn 1 until tutorial_punt_ready exists, and on turn 2 until
		// tutorial_mission_ready exists.
		if ( (PlayerPrefs.GetInt("turnNum") == 1 && ! PlayerPrefs.HasKey("tutorial_punt_ready"))
			|| (PlayerPrefs.GetInt("turnNum") == 2 && ! PlayerPrefs.HasKey("tutorial_mission_ready")) ) {
			return;
		}
		
		if (currentState == StateID.Idle) {
			currentState = StateID.Charging;
			Kamcord.StartRecording();
		} else if (currentState == StateID.Charging) {
			currentState = StateID.Releasing;
		}
	}
}
