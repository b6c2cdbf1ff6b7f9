using UnityEngine;

/// <summary>
/// When the object's right edge passes the left edge of the viewport, moves it to 998 × scale x to
/// the right of its neighbor, then raises positionSwapSignal so listeners can react.
/// </summary>
public class OutScreenPositionSwaper : MonoBehaviour {

	public delegate void PositionSwapDelegator();
	public PositionSwapDelegator positionSwapSignal;
	public GameObject neighbor;
	
	void Start () {
		// The empty handler keeps the delegate non-null, so the invoke on swap succeeds even with
		// no other listeners.
		positionSwapSignal += _onPositionSwap;
	}

	void LateUpdate () {
		Bounds bounds = GetComponentInChildren<Renderer>().bounds;

        if (Camera.main.WorldToViewportPoint(bounds.max).x < 0) {
			float xPosition = neighbor.transform.position.x + 998 * transform.localScale.x;
			transform.position = new Vector3(xPosition, transform.position.y, transform.position.z);
			
			positionSwapSignal();
		}
	}

	void _onPositionSwap() {
    }

	void OnDestroy() {
		positionSwapSignal = null;
	}
}
