/*
 * Base for timed rides. Enabling it turns off helper collisions and the spawner, resets the timer,
 * calls the camera hook and broadcasts the ride animation. Each physics step counts the timer down
 * and calls the subclass's applyForce. When time runs out or the hero drops below verticalLimit,
 * it restores the earlier state, sends Fly, spawns the outro at 75% of the current velocity, calls
 * rideEnd and disables itself. A Fire1 press is caught each frame and kept in pressed until a
 * physics step takes it.
 */
using UnityEngine;

public class Rider : MonoBehaviour {

	public float time;
	public string anim;
	public GameObject outro;
    public GameObject spawner;
    
	public float currentTime;
	public float verticalLimit;
    protected bool pressed;
    public Vector3 force;

	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		if (Input.GetButtonDown("Fire1")) pressed = true;
	}

    protected virtual void OnEnable() {
		GetComponent<FinnScript>().collideWithHelpers = false;
		spawner.SetActive(false);
		currentTime = time;
		changeCameraPosition();
		BroadcastMessage("Change", anim);
	}

    protected virtual void changeCameraPosition() {
    }

	protected virtual void FixedUpdate() {
        // While the game is paused the step does nothing, so the timer does not run down.
        if (Time.timeScale == 0) return;

		currentTime -= Time.deltaTime;
        applyForce();

		if (currentTime < 0 || transform.position.y < verticalLimit) {
            pressed = false;
			GetComponent<FinnScript>().collideWithHelpers = true;
			spawner.SetActive(true);			
			SendMessage("Fly");
			
            if (outro) {
                GameObject g = (GameObject) Instantiate(outro, transform.position, transform.rotation);
                g.rigidbody.velocity = rigidbody.velocity * 0.75f;
            }
			
			rideEnd();
			// Disabling stops further FixedUpdate calls, so the end runs once. Enabling the
			// component again goes through OnEnable, which resets currentTime.
			enabled = false;	
		}
	}

    public float getCurrentTime() {
        return currentTime;
    }

    protected virtual void rideEnd() {
        
    }

    protected virtual void applyForce() {
    
    }
}
