/*
 * On enable it plays the explosion animation and matches the player's velocity. After 1 second it
 * switches to limbo, which deactivates the enemy.
 */
using UnityEngine;

public class EnemyDeath : MonoBehaviour {
	
	private static float MAX_TIME = 1.0f;
	
	private float _currentTime;
	
	void OnEnable() {
		
		this.BroadcastMessage("Change",gameObject.GetComponent<EnemyAI>().explosionAnim);
		
		_currentTime = 0.0f;

		rigidbody.velocity = gameObject.GetComponent<EnemyAI>().player.rigidbody.velocity;
	}
	
	void Update () {
		_currentTime += Time.deltaTime;
		if(_currentTime > MAX_TIME) {
			gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.LIMBO_STATE);
		}
	}
}
