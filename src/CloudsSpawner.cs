/*
 * While the player flies, places pooled cloud copies ahead of the player. A new cloud is placed
 * each time a velocity-scaled timer passes seconds. Clouds are reused round-robin, so once every
 * copy is in use the oldest one is moved.
 */
using UnityEngine;

public class CloudsSpawner : MonoBehaviour {
	public FinnScript player;
	public GameObject[] gameObjects;
	public float min;
	public float max;
	private GameObject[] _clouds;
	private int _cloudsIndex;
	private float _currentTime = 0;
	public float seconds = 1.0f;

	void Start () {
		// The pool size is ceil(1.1 / seconds). For example, seconds = 0.25 gives 5 clouds.
		_clouds = new GameObject[(int) Mathf.Ceil(1.1f / seconds)];
		for (int i=0; i<_clouds.Length; i++) {
			_clouds[i] = (GameObject) Instantiate(gameObjects[0]);
			_clouds[i].transform.parent = gameObject.transform;
			_clouds[i].SetActive(false);
		}
		_currentTime = 0;
	}
	
	void Update () {
		if(!player.isFlying()) return;
		// The timer advances by deltaTime scaled by the player's velocity ratio, so clouds appear
		// more often at higher speed.
		_currentTime += Time.deltaTime * player.getVelocityRatio();
		if (_currentTime > seconds) {
			_currentTime = 0;
			Vector3 dir = player.rigidbody.velocity;
			dir.Normalize();
			// The travel direction is turned by a random angle between -45 and 45 degrees and
			// projected 1024 units out. The spawner's own z is kept.
			dir = Quaternion.Euler(0, 0, -45 + Random.value * 90) * dir;
			Vector3 target = player.transform.position + Vector3.Scale(dir, new Vector3(1024, 1024, 0));
			target += new Vector3(0, 0, this.transform.position.z);
			// A target outside the min–max band skips this cycle without advancing the pool index,
			// but the timer has already reset.
			if (target.y > min && target.y < max) {
				_clouds[_cloudsIndex].transform.position = target;
				_clouds[_cloudsIndex].SetActive(true);
				if (++_cloudsIndex == _clouds.Length) {
					_cloudsIndex = 0;
				}
			}
		}
	}
}
