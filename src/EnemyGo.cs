/*
 * Lets the enemy keep its straight flight for 1 second after hitting the player, then switches it
 * to the limbo group.
 */
using UnityEngine;

public class EnemyGo : MonoBehaviour {
	
	private static float MAX_TIME = 1.0f;
	
	private float _currentTime;
	
	void OnEnable() {
		_currentTime = 0.0f;
	}
	
	void Update () {
		_currentTime += Time.deltaTime;
		if(_currentTime > MAX_TIME) {
			gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.LIMBO_STATE);
		}
	}
}
