/*
 * Short pause before the dive. It plays the attack animation and the dive sound, moves the target
 * 50 units toward the facing side, and after 0.25 seconds switches to the attack group.
 */
using UnityEngine;

public class EnemyWait : MonoBehaviour {
	
	private static float MAX_TIME = 0.25f;
	
	private float _currentTime;
	
	void OnEnable() {
		
		this.BroadcastMessage("Change",gameObject.GetComponent<EnemyAI>().attackAnim);
		
		_currentTime = 0.0f;
		gameObject.GetComponent<EnemyAI>().targetPosition += new Vector3(50 * transform.localScale.x,0,0);
		
		SoundManager.Instance.playFreeSound("penguinDive", transform.position);
	}
	
	void Update () {

		_currentTime += Time.deltaTime;
		
		// This multiplies the shared speed by ten times the frame time on every frame. At 60 fps
		// that factor is about 0.17 per frame, so the circling slows sharply during the wait.
		gameObject.GetComponent<EnemyAI>().currentSpeed *= Time.deltaTime*10;

		if(_currentTime > MAX_TIME) {
			gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.ATTACK_STATE);
		}
	}
}
