using UnityEngine;

public class ActionContainer : MonoBehaviour {
	// name of the player's component that this helper enables
	public string action;

	public void reset() {
		gameObject.SetActive(true);
	}

	private void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag != "Finn" || !other.GetComponent<FinnScript>().canCollideWithHelpers()) return;
		((MonoBehaviour) other.gameObject.GetComponent(action)).enabled = true;
		gameObject.SetActive(false);
	}
}
