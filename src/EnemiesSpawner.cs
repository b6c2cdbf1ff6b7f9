/*
 * Keeps twelve enemy copies and activates one free enemy when the spawn interval passes. This
 * happens only from turn 2 on, and only while the player is flying, can hit helpers, is neither on
 * fire nor frozen, and is inside the min–max height band. The interval shrinks from seconds toward
 * minSeconds as the player's distance ratio grows.
 */
using UnityEngine;

public class EnemiesSpawner : MonoBehaviour {
	public GameObject player;
	public GameObject[] gameObjects;
	public float min;
	public float max;
	public float minSeconds;
	private GameObject[] _enemies;
	private float _currentTime = 0;
	public float seconds = 1.0f;

	public virtual void Start () {
		_enemies = new GameObject[12];
		for (int i=0; i<_enemies.Length; i++) {
			_enemies[i] = (GameObject) Instantiate(gameObjects[0]);
			_enemies[i].transform.parent = gameObject.transform;
			_enemies[i].GetComponent<EnemyAI>().player = player.GetComponent<PlayerAI>();
		}
		_currentTime = 0;
	}
	
	void Update () {
		// A turnNum below 2 in PlayerPrefs disables spawning entirely.
		if(PlayerPrefs.GetInt("turnNum") < 2 )
			return;
		
		if(!player.GetComponent<FinnScript>().isFlying()) return;
		if(!player.GetComponent<FinnScript>().canCollideWithHelpers()) return;
		if(player.GetComponent<FinnScript>().isOnFire() || player.GetComponent<FinnScript>().isFrozen()) return;
		
		_currentTime += Time.deltaTime;
		// The interval is linear in the distance ratio. With seconds 3, minSeconds 1 and a ratio
		// of 0.5, it is 3 - 2 * 0.5 = 2.
		if (_currentTime > seconds - (seconds - minSeconds ) * player.GetComponent<FinnScript>().getDistanceRatio()) {
			if (player.transform.position.y > min && player.transform.position.y < max) {
				
				for (int i=0; i<_enemies.Length; i++) {
					if (!_enemies[i].activeInHierarchy) {
						_enemies[i].SetActive(true);
						_enemies[i].transform.FindChild("Sprite").gameObject.SetActive(true);
						// Puts the enemy's state machine into its appearing state group.
						_enemies[i].GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.APPEAR_STATE);
						// The timer resets only when an enemy is activated. If all twelve are
						// busy, it keeps growing and the spawn is retried next frame.
						_currentTime = 0;
						break;
					}
				}
			}
		}
	}
}
