using UnityEngine;

public class Comet : MonoBehaviour {
	public GameObject player;
	public float lifeTime = 3;

	// rides along with the player while the comet ride lasts, then flies on and is removed
	private void FixedUpdate() {
		if (player.GetComponent<CometRider>().enabled) {
			transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
			rigidbody.velocity = player.rigidbody.velocity;
		} else {
			Destroy(gameObject, lifeTime);
			enabled = false;
		}
	}
}
