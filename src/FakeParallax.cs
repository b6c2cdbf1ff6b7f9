/*
 * Moves the object each frame by z/512 of the main camera's movement since the last frame, per
 * enabled axis, so depth sets how fast it drifts.
 */
using UnityEngine;

public class FakeParallax : MonoBehaviour {
    Vector3 oldCameraPosition;
    public bool parallaxInX = true;
    public bool parallaxInY = true;
    // Use this for initialization
	void Start () {
        oldCameraPosition = Camera.main.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // With the cap, z of 256 follows half the camera motion, z of 512 or more follows all of
        // it and looks fixed on screen, and negative z moves the opposite way.
        float z = Mathf.Min(transform.position.z, 512);
        float posX = parallaxInX ? transform.position.x + (Camera.main.transform.position.x - oldCameraPosition.x) * (z / 512) : transform.position.x;
        float posY = parallaxInY ? transform.position.y + (Camera.main.transform.position.y - oldCameraPosition.y) * (z / 512) : transform.position.y;

        transform.position = new Vector3( posX, posY, transform.position.z);

        oldCameraPosition = Camera.main.transform.position;
	}
}
