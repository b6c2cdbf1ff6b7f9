using UnityEngine;

/// <summary>
/// Deactivates and destroys the object once its renderer's right edge is more than one viewport
/// width off the left of the screen.
/// </summary>
public class OutScreenDeleter : MonoBehaviour {

	void Update () {
		Bounds bounds = GetComponentInChildren<Renderer>().bounds;
        if (Camera.main.WorldToViewportPoint(bounds.max).x < -1) {
            gameObject.SetActive(false);
            Destroy(gameObject);
		}
	}
}
