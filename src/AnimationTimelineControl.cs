/*
 * Plays a named clip on the object's legacy Animation component whenever Change is called.
 */
using UnityEngine;

public class AnimationTimelineControl : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	
	}

	public void Change(string animationName) {
		GetComponent<Animation>().Play(animationName);
	}
}
