/*
 * Entering limbo deactivates the whole enemy and hides its Sprite and Star children until it is
 * activated again.
 */
using UnityEngine;

public class EnemyLimbo : MonoBehaviour {
		
	void OnEnable () 
	{
		gameObject.SetActive(false);

		transform.FindChild("Sprite").gameObject.SetActive(false);
		transform.FindChild("Star").gameObject.SetActive(false);
	}
}
