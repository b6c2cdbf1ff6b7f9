/*
 * Plays the win ending: on enable it puts a GameOut prefab 5 units in front of the main camera as
 * its child and fires the player's crashSignal a second later, while each frame it eases the
 * velocity toward (3500, 0) and turns the body along its heading.
 */
using UnityEngine;
using System.Collections;

public class LevelWiner : MonoBehaviour {

	public GameObject GameOut;
	
	void Start () {
	}
	
	void OnEnable () {
        GameObject currentGameOut = (GameObject) Instantiate(GameOut, new Vector3(0, 0, 0), Quaternion.identity);
        currentGameOut.transform.parent = Camera.main.transform;
        currentGameOut.transform.localPosition	= new Vector3(0, 0, 5);
        StartCoroutine("win");
	}

    IEnumerator win() {
        yield return new WaitForSeconds(1f);
        GetComponent<FinnScript>().crashSignal();
    }
	
	void Update () {
        // Each frame closes 10% of the gap to 3500 horizontally and 20% of the gap to zero
        // vertically: 2500 becomes 2600.
        float gVelocityX = rigidbody.velocity.x + (3500 - rigidbody.velocity.x) * 0.1f;
        float gVelocityY = rigidbody.velocity.y + ( 0 - rigidbody.velocity.y) * 0.2f;
        
        rigidbody.velocity = new Vector3(gVelocityX, gVelocityY, 0);
        
        float gRotation = Mathf.Atan2(rigidbody.velocity.y, rigidbody.velocity.x) * 180 / Mathf.PI;

        if(rigidbody.velocity.magnitude > 10) {
            transform.eulerAngles = new Vector3(0, 0, gRotation);
        }
	}
}
