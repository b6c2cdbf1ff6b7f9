using UnityEngine;

public class BounceController : MonoBehaviour {
	public FinnScript player;
	private bool inside;

	private void Update() {
		transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
	}

	private void OnTriggerEnter(Collider other) {
		if (other.gameObject == player.gameObject) inside = true;
	}

	private void OnTriggerExit(Collider other) {
		if (other.gameObject == player.gameObject) inside = false;
	}

	public bool isInsideTheCollider() {
		return inside;
	}

	public void prepare() {
		if (inside && player.canBounce()) player.bounce(transform);
	}
}
