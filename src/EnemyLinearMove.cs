/*
 * Straight-line move. On enable it fixes a unit direction from the enemy toward the player and
 * tilts the sprite along it. Each frame it adds direction × currentSpeed × deltaTime to
 * currentPosition.
 */
using UnityEngine;

public class EnemyLinearMove : MonoBehaviour {
	
	private Vector3 _vector;
	
	void OnEnable() {
        _vector = gameObject.GetComponent<EnemyAI>().player.transform.position- transform.position;
		_vector.Normalize();
		
		// The angle is converted to degrees and 180 is added. For example, direction (1,0) gives 0
		// + 180 = 180, and a mirrored sprite (scale x of −1) gets 360.
		float angle = Mathf.Atan2(_vector.y, _vector.x) * 180 / Mathf.PI + 180;
		
		if(transform.localScale.x == -1) {
			angle += 180;
		}
		
		transform.eulerAngles = new Vector3(	0,
												0,
												angle
											);
	}
	
	void Update () 
	{
        gameObject.GetComponent<EnemyAI>().currentPosition += _vector * 
            gameObject.GetComponent<EnemyAI>().currentSpeed * Time.deltaTime;
    }
}
