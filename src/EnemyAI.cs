/*
 * Holds shared state for a flying enemy and drives it through a SimpleFSM of named groups, each
 * listing behaviour components on the same GameObject. The behaviours reset themselves in OnEnable
 * and move between groups by calling fsm.changeToGroup. They share state through the public fields
 * here: currentPosition is an offset from the player, targetPosition is the point the enemy steers
 * toward, and currentSpeed is used by the move behaviours. Update places the enemy at the player
 * position plus currentPosition and copies the player's velocity, so all motion happens in the
 * player's frame.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {
	
	/// <summary>
	/// These strings are the group keys passed to changeToGroup; the same string must be used when
	/// adding behaviours and when switching.
	/// </summary>
	public static string APPEAR_STATE = "appear";
	public static string WAIT_STATE = "wait";
	public static string ATTACK_STATE = "attack";
	public static string GO_STATE = "go";
	public static string GO_BACK_STATE = "goback";
	public static string STOP_STATE = "stop";
	public static string DIE_STATE = "die";
	public static string LIMBO_STATE = "limbo";
	
    public float speed;
    public float attackSpeed;
	
	public float minVerticalAttackLimit;
	public float maxVerticalAttackLimit;
	
	public string flyAnim;
	public string explosionAnim;
	public string attackAnim;
	
	/// <summary>
	/// This must be assigned before the enemy runs, because Update and most behaviours dereference
	/// player without a check.
	/// </summary>
	[HideInInspector]
	public PlayerAI player;
	
	[HideInInspector]
	public Vector3 currentPosition;
	
	[HideInInspector]
	public Vector3 targetPosition;
	
	[HideInInspector]
	public float currentSpeed;
	
	private SimpleFSM _fsm;
	
	public SimpleFSM fsm {
		get {
			return _fsm;
		}
	}
	
	/**
	 * Lifecycle
	 */
	void Start () 
	{		
		_fsm = new SimpleFSM();
		
		_fsm.addBehaviour(LIMBO_STATE, 	gameObject.GetComponent<EnemyLimbo>() 	);
		
		_fsm.addBehaviour(APPEAR_STATE, gameObject.GetComponent<EnemyAppearance>() 	);
		_fsm.addBehaviour(APPEAR_STATE, gameObject.GetComponent<EnemyCircularMove>() 	);
		_fsm.addBehaviour(APPEAR_STATE, gameObject.GetComponent<EnemyLimitsChecker>() 	);
		_fsm.addBehaviour(APPEAR_STATE, gameObject.GetComponent<EnemyLifeChecker>() 	);
		
		_fsm.addBehaviour(WAIT_STATE, 	 gameObject.GetComponent<EnemyWait>()		 		);
		_fsm.addBehaviour(WAIT_STATE,    gameObject.GetComponent<EnemyCircularMove>() 		);
		_fsm.addBehaviour(WAIT_STATE, gameObject.GetComponent<EnemyLimitsChecker>() 	);
		_fsm.addBehaviour(WAIT_STATE, gameObject.GetComponent<EnemyLifeChecker>() 	);
		
		_fsm.addBehaviour(ATTACK_STATE, gameObject.GetComponent<EnemyAttack>() 			);
		_fsm.addBehaviour(ATTACK_STATE, gameObject.GetComponent<EnemyLinearMove>() 		);
		_fsm.addBehaviour(ATTACK_STATE, gameObject.GetComponent<EnemyLimitsChecker>() 	);
		_fsm.addBehaviour(ATTACK_STATE, gameObject.GetComponent<EnemyLifeChecker>() 	);
		
		// The GO and GO_BACK groups list no EnemyLimitsChecker or EnemyLifeChecker, unlike the
		// appear, wait and attack groups.
		_fsm.addBehaviour(GO_STATE, gameObject.GetComponent<EnemyGo>() 			);
		_fsm.addBehaviour(GO_STATE, gameObject.GetComponent<EnemyLinearMove>() 		);
		
		_fsm.addBehaviour(GO_BACK_STATE, 	gameObject.GetComponent<EnemyGoBack>() 			);
		_fsm.addBehaviour(GO_BACK_STATE, 	gameObject.GetComponent<EnemyCircularMove>() 		);
		
		_fsm.addBehaviour(DIE_STATE, gameObject.GetComponent<EnemyDeath>()  	);
		
		// The enemy starts in limbo, and EnemyLimbo's OnEnable deactivates the whole GameObject.
		_fsm.changeToGroup(LIMBO_STATE);
	}
	
	void Update () 
	{
		// currentPosition is relative, so an offset of (650,0,0) keeps the enemy 650 units to the
		// player's right while the player moves.
		transform.position = player.transform.position + currentPosition;
		rigidbody.velocity = player.rigidbody.velocity;
	}
}
