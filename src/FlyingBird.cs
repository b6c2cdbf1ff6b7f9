/*
 * Steers a bird along with the player. After reset it holds positionTarget from the player for
 * gatherTime seconds, then closes on the player. Once it is within reach while BirdsRider is
 * enabled, it drops feathers and joins the rider. stop sends it off with leaveVelocity and hides
 * it two seconds later.
 */
using UnityEngine;
using System.Collections;

public class FlyingBird : MonoBehaviour {
	public PlayerAI player;
	public FeathersSpawner featherSpawner;
	public GameObject feathers;
	public Vector3 positionTarget;
	public Vector3 force;
	// seconds spent at positionTarget around the player before closing in
	public float gatherTime = 0.5f;
	public float approach = 4;
	public float reach = 30;
	public Vector3 leaveVelocity = new Vector3(200, 300, 0);
	private float _joinTime;
	private bool _stopped;

	public void reset() {
		gameObject.SetActive(true);
		_stopped = false;
		_joinTime = Time.time + gatherTime;
	}

	private void FixedUpdate() {
		if (_stopped) return;
		Vector3 target = player.transform.position + (Time.time < _joinTime ? positionTarget : Vector3.zero);
		// Matches the player's velocity plus a pull on the gap, e.g. 10 units off with approach 4
		// adds 40.
		rigidbody.velocity = player.rigidbody.velocity + (target - transform.position) * approach;
		BirdsRider rider = player.GetComponent<BirdsRider>();
		if (Time.time >= _joinTime && rider.enabled && (target - transform.position).magnitude < reach) {
			GameObject feather = featherSpawner.getAvailableParticle(feathers);
			if (feather) feather.transform.position = transform.position;
			rider.addBird(gameObject);
		}
	}

	public void stop() {
		_stopped = true;
		rigidbody.velocity = player.rigidbody.velocity + leaveVelocity;
		StartCoroutine(leave());
	}

	private IEnumerator leave() {
		yield return new WaitForSeconds(2);
		gameObject.SetActive(false);
	}
}
