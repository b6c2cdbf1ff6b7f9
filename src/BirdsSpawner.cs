/*
 * Keeps a fixed pool of ten inactive bird copies. Start wires each copy to the player and the
 * feather spawner. On request it hands out the first inactive bird.
 */
using UnityEngine;

public class BirdsSpawner : MonoBehaviour {
	public PlayerAI player;
	public FeathersSpawner featherSpawner;
	public GameObject bird;
	private GameObject[] _birds;

	void Start () {
		_birds = new GameObject[10];
		for (int i=0; i<_birds.Length; i++) {
			_birds[i] = (GameObject) Instantiate(bird);
			_birds[i].transform.parent = gameObject.transform;
			_birds[i].GetComponent<FlyingBird>().player = player;
			_birds[i].GetComponent<FlyingBird>().featherSpawner = featherSpawner;
			_birds[i].SetActive(false);
		}
	}
	
	/// <summary>
	/// Returns null when all ten birds are active, so at most ten can be out at once.
	/// </summary>
	public GameObject getAvailableBird() {
		for (int i=0; i<_birds.Length; i++) {
			if (!_birds[i].activeInHierarchy) {
				return _birds[i];
			}
		}
		return null;
	}
}
