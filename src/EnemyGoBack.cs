/*
 * Retreat behaviour. On enable it restores the fly animation, sets the speed to half of
 * attackSpeed, targets a point 10000 units out on the current facing side with y between −200 and
 * 200, and flips the sprite. After 1 second it switches to limbo.
 */
using UnityEngine;

public class EnemyGoBack : MonoBehaviour {
	
	private static float MAX_TIME = 1.0f;
	
	private float _currentTime;
	
	void OnEnable() {
		
		this.BroadcastMessage("Change",gameObject.GetComponent<EnemyAI>().flyAnim);
		
		_currentTime = 0.0f;
		gameObject.GetComponent<EnemyAI>().currentSpeed = gameObject.GetComponent<EnemyAI>().attackSpeed / 2.0f;
		gameObject.GetComponent<EnemyAI>().targetPosition = new Vector3(	
										10000 * transform.localScale.x,
										Random.value * 400.0f - 200.0f,
										0
										);
		
		// The flip comes after the target is computed, so the target's x sign follows the facing
		// from before the flip.
		transform.localScale = new Vector3(	-1 * transform.localScale.x,
                                    1,
                                    1
                                    );
	}
	
	void Update () {
		_currentTime += Time.deltaTime;
		if(_currentTime > MAX_TIME) {
			gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.LIMBO_STATE);
		}
	}
}
