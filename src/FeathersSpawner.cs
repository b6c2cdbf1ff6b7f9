/*
 * Particle pool. Start creates ten inactive copies of each prefab in particlesGO under this
 * transform, keyed by prefab. getAvailableParticle hands out the first inactive copy after calling
 * its ParticleDeactivator.reset(), and returns null when all ten copies are active.
 */
using UnityEngine;
using System.Collections.Generic;

public class FeathersSpawner : MonoBehaviour {
	
	public GameObject[] particlesGO;
	private Dictionary<GameObject, GameObject[]> _particles;
	
	void Start () {
		
		_particles = new Dictionary<GameObject, GameObject[]>();
		
		for(int i = 0; i < particlesGO.Length; i++) {
			_particles[particlesGO[i]] = new GameObject[10];
			
			for(int j = 0; j < _particles[particlesGO[i]].Length; j++) {
				_particles[particlesGO[i]][j] = (GameObject) Instantiate(particlesGO[i]);
				_particles[particlesGO[i]][j].transform.parent = transform;
				_particles[particlesGO[i]][j].SetActive(false);
			}	
		}
	}
	
	public GameObject getAvailableParticle(GameObject type) {
		// The type must be one of the particlesGO prefabs, because any other key throws
		// KeyNotFoundException. Calling this before Start runs fails because the dictionary is
		// still null.
		GameObject[] batch = _particles[type];
		
		for(int i = 0; i < batch.Length; i++) {
			// A copy counts as free only while it is inactive in the hierarchy, so callers are
			// expected to activate the copy they receive.
			if(!batch[i].activeInHierarchy) {
				batch[i].GetComponent<ParticleDeactivator>().reset();
				return batch[i];
			}
		}
		
		return null;
	}
}
