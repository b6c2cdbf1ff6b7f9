/*
 * Dive behaviour. On enable it aims at the player's origin (a zero target) at attackSpeed, and a
 * trigger hit with an object tagged "Finn" switches the enemy to the go group.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {
	
	void OnEnable() {
		gameObject.GetComponent<EnemyAI>().targetPosition = new Vector3();
		gameObject.GetComponent<EnemyAI>().currentSpeed = gameObject.GetComponent<EnemyAI>().attackSpeed;
	}
	
	void OnTriggerEnter(Collider collision) 
	{
		// Unity sends trigger messages to disabled components as well, so this check limits the
		// reaction to the attack group.
		if (!enabled)
		{
			return;
		}
		
        if (collision.gameObject.tag != "Finn")
 		{
			return;	
		}

        gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.GO_STATE);
    }
}
