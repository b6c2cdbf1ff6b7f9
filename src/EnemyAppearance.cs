/*
 * Opening behaviour for an enemy. On enable it shows the penguin tutorial, picks a random side,
 * places the enemy 650 units to that side of the player and aims it at a random point. After 3
 * seconds it switches to the wait group.
 */
using UnityEngine;

public class EnemyAppearance : MonoBehaviour {

	private static float MAX_TIME = 3.0f;
	
	private float _currentTime;
	
	void OnEnable() {
		// GameObject.Find needs an object named TutorialsManager in the scene; without one, this
		// throws.
		GameObject.Find("TutorialsManager").GetComponent<TutorialsManager>().showTutorial("tutorial_penguin");
		
		this.BroadcastMessage("Change",gameObject.GetComponent<EnemyAI>().flyAnim);
		
		// The direction is −1 or 1 with equal odds, and it both mirrors the sprite and picks the
		// side. For example, −1 starts the enemy at x −650 and targets x −350 with y between −160
		// and 160.
		int horizontalDir = (Random.value > 0.5f ? -1 : 1);
		
		transform.localScale = new Vector3(horizontalDir,
											1,	
											1
											);
		
		_currentTime = 0.0f;
		
		gameObject.GetComponent<EnemyAI>().currentPosition = new Vector3(650 * horizontalDir, 0, 0);
		gameObject.GetComponent<EnemyAI>().targetPosition = new Vector3(horizontalDir > 0 ? 400 : -350 , Random.value * 320f - 160.0f, 0);
		gameObject.GetComponent<EnemyAI>().currentSpeed = gameObject.GetComponent<EnemyAI>().speed;
		
		transform.position = gameObject.GetComponent<EnemyAI>().player.transform.position + 
							gameObject.GetComponent<EnemyAI>().currentPosition;
		
		rigidbody.velocity = gameObject.GetComponent<EnemyAI>().player.rigidbody.velocity;	
			
		_turnOnSprite();
	}
	
	
	/// <summary>
	/// The child "Sprite" must carry a MeshRenderer, an exSprite and an exSpriteAnimation, or this
	/// throws.
	/// </summary>
	private void _turnOnSprite() {
		Transform sprite = transform.FindChild("Sprite");
		
		sprite.GetComponent<MeshRenderer>().enabled = true;
		sprite.GetComponent<exSprite>().enabled = true;
		sprite.GetComponent<exSpriteAnimation>().enabled = true;
	}
	
	void Update () {
		_currentTime += Time.deltaTime;
		if(_currentTime > MAX_TIME) {
			gameObject.GetComponent<EnemyAI>().fsm.changeToGroup(EnemyAI.WAIT_STATE);
		}
	}
}
