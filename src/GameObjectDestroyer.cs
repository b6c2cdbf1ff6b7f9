/*
 * Exposes DestroyGO so that other code can destroy this component's GameObject.
 */
using UnityEngine;

public class GameObjectDestroyer : MonoBehaviour {
	public void DestroyGO() {
		Destroy(gameObject);
	}
}
