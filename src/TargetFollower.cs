/*
 * After StartFollow, moves this object toward the target each physics step. Along each axis it
 * stays inside the current band bounded by consecutive widths or heights entries. A band change
 * resets the step fraction so the object eases into the new band.
 */
using UnityEngine;

public class TargetFollower : MonoBehaviour {
	public int[] widths;
	public int[] heights;
	public GameObject target;
	private int widthIndex = 0;
	private int heightIndex = 0;
	private bool follow = false;
	private float xInc = 1;
	private float yInc = 1;

	void Awake() {
		// The last boundary is forced to int.MaxValue, so the highest band has no upper limit.
		widths[widths.Length-1] = int.MaxValue;
		heights[heights.Length-1] = int.MaxValue;
	}

	void FixedUpdate() {
		// Following pauses while the target's LevelWiner is enabled.
		if(target.GetComponent<LevelWiner>().enabled) return;
		if(!follow) return;
		// The target position is clamped to 512 units inside the band edges (384 vertically),
		// except at the lower edge of band 0. The object then moves xInc of the way there, plus
		// 100 units horizontally.
		float x = transform.position.x  + (Mathf.Clamp(target.transform.position.x, widths[widthIndex] + 512 * (widthIndex ==0 ? 0 : 1), widths[widthIndex+1]-512) - transform.position.x) * xInc + 100;
		float y = transform.position.y  +  (Mathf.Clamp(target.transform.position.y, heights[heightIndex] + 384 * (heightIndex ==0 ? 0 : 1), heights[heightIndex+1]-384) - transform.position.y) * yInc;
		transform.position = new Vector3(x, y, transform.position.z);
		// After a band change the fraction restarts at 0 and grows by deltaTime each step until it
		// reaches 1.
		xInc = Mathf.Min(1, xInc + Time.deltaTime);
		yInc = Mathf.Min(1, yInc + Time.deltaTime);
		// Picks the highest boundary the target is past. For example, widths {0, 2000, max} and x
		// = 2500 select band 1.
		for (int i=widths.Length-1; i>=0; i--) {
			if (target.transform.position.x > widths[i]) {
				if (widthIndex != i) {
					widthIndex = i;
					xInc = 0;
				}
				break;
			}
		}
		for (int i=heights.Length-1; i>=0; i--) {
			if (target.transform.position.y > heights[i]) {
				if (heightIndex != i) {
					heightIndex = i;
					yInc = 0;
				}
				break;
			}
		}
	}

	public void StartFollow() {
		follow = true;
	}
}
