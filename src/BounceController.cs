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

	// as a landing on Jake: only while falling and while rebounds are left, and it counts one
	public void prepare() {
		KickerFollow kicker = player.kicker.GetComponent<KickerFollow>();
		if (!inside || !player.canBounce() || player.rigidbody.velocity.y > 0 || !kicker.canRebound()) return;
		kicker.reboundsAmount++;
		player.bounce(transform);
	}
}
