/*
 * Keeps an indicator sprite 75 units below its parent and unrotated, and shows it only while the
 * bounce controller reports being inside its collider and the player can bounce; with no
 * controller it stays hidden.
 */
using UnityEngine;

public class BounceChecker : MonoBehaviour {
    
    public BounceController bounceController;
    public FinnScript playerScript;

	// Use this for initialization
	void Start () {
        gameObject.renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.rotation = Quaternion.identity;
        gameObject.transform.position = gameObject.transform.parent.position + new Vector3(0, -75, 0);

        if (bounceController != null)
        {
            gameObject.renderer.enabled = bounceController.isInsideTheCollider() && playerScript.canBounce();
        }
        else
        {
            gameObject.renderer.enabled = false;
        }
        
	}
}
