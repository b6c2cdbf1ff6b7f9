/*
 * Holds an effect prefab reference; Start and Update do nothing.
 */
using UnityEngine;

public class CollisionParticleEffect : MonoBehaviour {
    public GameObject effect;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
