/*
 * Spawns helpers ahead of the flying player, choosing which one by walking a shuffled table of 100
 * slots. Only one instance of each helper exists. Start fills the table with each helper's index
 * as many times as its prob upgrade value, marks the remaining slots 9999 as empty, shuffles the
 * table, and replaces each prefab with a hidden instance. Update advances a velocity-scaled timer,
 * and at each interval it tries the next slot.
 */
using UnityEngine;

public class HelpersSpawner : MonoBehaviour {
	public DataContainer dataContainer;
	public PlayerAI player;
	public GameObject[] gameObjects;
	public float min;
	public float max;
	private float[] _ratios;
	/// <summary>
	/// The prob values must sum to at most 100, or the fill loop in Start runs past this array.
	/// </summary>
	private int[] _alocatedGOIndex = new int[100];
	private int _index = 0;
	private float _currentTime = 0;
	public float seconds = 1.0f;

	void Start () {
		int alocatedIndex = 0;
		_ratios = new float[gameObjects.Length];

		for (int i=0;i< _alocatedGOIndex.Length;i++) { _alocatedGOIndex[i] = 9999; }

		for (int i=0; i<gameObjects.Length; i++) {
			// prob is truncated to an int. For example, probs 30 and 20 fill slots 0–29 with 0 and
			// 30–49 with 1, leaving 50 empty slots.
			_ratios[i] = dataContainer.getUpgrade(gameObjects[i].name + "Upgrade")["prob"];

			for (int j=alocatedIndex; j<alocatedIndex+(int)_ratios[i]; j++) { _alocatedGOIndex[j] = i; }
			alocatedIndex += (int)_ratios[i];
		}

		for (int i=0;i< _alocatedGOIndex.Length;i++) { 
			// Swaps each slot with a random slot. This changes the order, but each helper keeps
			// its number of slots.
			int newPlace = Random.Range(0, _alocatedGOIndex.Length);
			int aux = _alocatedGOIndex[i];
			_alocatedGOIndex[i] = _alocatedGOIndex[newPlace];
			_alocatedGOIndex[newPlace] = aux;
		}
		
		for (int i=0;i< gameObjects.Length;i++) {
			// Prefab entries are overwritten by their instances, parked at x = -1000 and hidden,
			// so later lookups use the instances.
			gameObjects[i] = (GameObject) Instantiate(gameObjects[i], new Vector3(-1000, 0, 0), Quaternion.identity);
			gameObjects[i].transform.parent = gameObject.transform;
			gameObjects[i].SetActive(false);
		}
	}
	
	void Update () {
		if(!player.GetComponent<FinnScript>().canCollideWithHelpers()) return;
		if(!player.GetComponent<FinnScript>().isFlying()) return;
		if(player.GetComponent<FinnScript>().isOnFire() || player.GetComponent<FinnScript>().isFrozen()) return;
				
		// Uses the same velocity-scaled timer and 1024-unit placement ahead of the player as the
		// cloud spawner.
		_currentTime += Time.deltaTime * player.GetComponent<FinnScript>().getVelocityRatio();
		if (_currentTime > seconds) {
			_currentTime = 0;
			Vector3 dir = player.rigidbody.velocity;
			dir.Normalize();
			dir = Quaternion.Euler(0, 0, -45 + Random.value * 90) * dir;
			Vector3 target = player.transform.position + Vector3.Scale(dir, new Vector3(1024, 1024, 0));
			target += new Vector3(0, 0, this.transform.position.z);
			if (target.y > min && target.y < max) {
				// Empty slots (9999) are passed over without spawning. A slot whose helper is
				// still active keeps the index where it is, so the slot is retried at the next
				// interval.
				int goIndex = _alocatedGOIndex[_index];
				if (goIndex < gameObjects.Length) {
					if (!gameObjects[goIndex].activeInHierarchy) {
						gameObjects[goIndex].GetComponent<ActionContainer>().reset();
						gameObjects[goIndex].transform.position = target;
						_incrementIndex();
					}
				} else {
					_incrementIndex();
				}
			}
		}
	}

	/// <summary>
	/// Wraps back to slot 0 after slot 99.
	/// </summary>
	void _incrementIndex() {
		_index++;
		if (_index == _alocatedGOIndex.Length) { _index = 0; }
	}
}
