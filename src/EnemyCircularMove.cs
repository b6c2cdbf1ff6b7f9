/*
 * Steering used while appearing, waiting and going back. Each frame it turns the heading toward
 * targetPosition at a fixed angular rate, then advances currentPosition along that heading at
 * currentSpeed.
 */
using UnityEngine;

public class EnemyCircularMove : MonoBehaviour {
	
	private float _rotation;
	private float _currentRotation;
	
	void Start () 
	{
		Vector3 targetPosition = gameObject.GetComponent<EnemyAI>().targetPosition;
		
		// The turn rate is chosen once per enemy in Start and lies between π and 2π radians per
		// second.
		_rotation = Mathf.PI * ( 1.0f + Random.value );
		
		// The initial heading points from the origin toward the targetPosition that is set when
		// Start runs.
		_currentRotation = Mathf.Atan2(targetPosition.y,targetPosition.x);
	}
	
	void OnEnable()
	{
		// This clears the tilt that EnemyLinearMove sets, so circling always starts upright.
		transform.eulerAngles = new Vector3(	0,
												0,
												0
											);
	}
	
	
    void Update () 
	{
		float currentSpeed = gameObject.GetComponent<EnemyAI>().currentSpeed;
		Vector3 currentPosition = gameObject.GetComponent<EnemyAI>().currentPosition;
		Vector3 targetPosition = gameObject.GetComponent<EnemyAI>().targetPosition;
		
		Vector2 path = new Vector2( 	Mathf.Cos(_currentRotation) * currentSpeed,   
										Mathf.Sin(_currentRotation) * currentSpeed
									);
									
		Vector2 target = new Vector2(	currentPosition.x - targetPosition.x,   
										currentPosition.y - targetPosition.y
									);
		
		// This is the 2D cross product of the heading and (current − target), and its sign decides
		// the turn direction. For example, with heading (1,0), current (0,0) and target (0,10),
		// the target vector is (0,−10). The cross product is 1·(−10) − 0 = −10, so the rotation
		// grows and the heading turns toward +y.
		float cross = path.x*target.y - target.x*path.y;
		
		if (cross < 0)
		{
			_currentRotation += _rotation * Time.deltaTime;
		}else{
			_currentRotation -= _rotation * Time.deltaTime;
		}
		
		float cos = Mathf.Cos(_currentRotation);
		float sin = Mathf.Sin(_currentRotation);

		// The x step uses the cosine and the y step uses the sine of _currentRotation, so the move
		// follows the updated heading.
		gameObject.GetComponent<EnemyAI>().currentPosition += new Vector3(cos,sin,0) * currentSpeed * Time.deltaTime;
    }
}
