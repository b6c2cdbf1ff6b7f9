/*
 * At start, jumps the current sprite animation to a random frame. For example, 8 frames and a
 * Random.value of 0.6 give frame floor(4.8) = 4.
 */
using UnityEngine;

public class RandomFrame : MonoBehaviour {
	void Start () {
		exSpriteAnimation spAnim = GetComponent<exSpriteAnimation>();
		spAnim.SetFrame(spAnim.GetCurrentAnimation().name, (int) Mathf.Floor(spAnim.GetCurrentAnimation().frameTimes.Count * Random.value));
	}
	void Update () {

	}
}
