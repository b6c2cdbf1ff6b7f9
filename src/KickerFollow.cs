using UnityEngine;

public class KickerFollow : MonoBehaviour {
	public GameObject player;
	public DataContainer dataContainer;
	// seconds until the next kick is ready
	public float kickTime = 3;
	public Vector3 kickVelocity = new Vector3(400, 800, 0);
	public float offsetX;

	public int reboundsAmount;
	public float kickTimeRatio = 1;
	private int kicks;

	private void Update() {
		FinnScript finn = player.GetComponent<FinnScript>();
		if (!finn.isFlying()) return;
		transform.position = new Vector3(player.transform.position.x + offsetX, transform.position.y, transform.position.z);
		kickTimeRatio = Mathf.Min(1, kickTimeRatio + Time.deltaTime / kickTime);
	}

	public bool canRebound() {
		return reboundsAmount < dataContainer.getUpgrade("JakeBounceUpgrade")["rebounds"];
	}

	public void kick() {
		if (kickTimeRatio < 1) return;
		kickTimeRatio = 0;
		Vector3 velocity = player.rigidbody.velocity;
		player.rigidbody.velocity = new Vector3(Mathf.Max(velocity.x, 0) + kickVelocity.x, Mathf.Max(velocity.y, 0) + kickVelocity.y, 0);
		player.SendMessage("Fly");
		kicks++;
		GCAchievements.report(GCAchievements.KICKS, kicks);
	}

	// a falling player that lands on Jake is rebounded while rebounds are left, else crashes into him;
	// a burning or frozen player falls past him to the floor
	private void OnTriggerEnter(Collider other) {
		FinnScript finn = other.GetComponent<FinnScript>();
		if (finn == null || !finn.canBounce() || player.rigidbody.velocity.y > 0) return;
		if (canRebound()) {
			reboundsAmount++;
			finn.bounce(transform);
		} else {
			finn.crashWithKicker();
		}
	}
}
