using UnityEngine;

/// <summary>
/// Deactivates the object once its renderer's right edge lies more than one viewport width left of
/// the camera view.
/// </summary>
public class OutScreenActivator : MonoBehaviour {

	void Update () {
		Bounds bounds = GetComponentInChildren<Renderer>().bounds;
        if (Camera.main.WorldToViewportPoint(bounds.max).x < -1 && gameObject.activeInHierarchy) {
            gameObject.SetActive(false);
		}
	}
}
