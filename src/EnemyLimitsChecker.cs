/*
 * Each frame, this sends the enemy to go-back when its world y falls outside the EnemyAI vertical
 * limits, or when the player's FinnScript reports that it cannot collide with helpers.
 */
using UnityEngine;

public class EnemyLimitsChecker : MonoBehaviour {
	
	void Update () 
	{
		if (transform.position.y < gameObject.GetComponent<EnemyAI>().minVerticalAttackLimit ||
			transform.position.y > gameObject.GetComponent<EnemyAI>().maxVerticalAttackLimit ||
			!gameObject.GetComponent<EnemyAI>().player.GetComponent<FinnScript>().canCollideWithHelpers())
		{
			gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.GO_BACK_STATE);
		}
    }
}
