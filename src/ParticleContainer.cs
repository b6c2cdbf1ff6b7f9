/*
 * Holds the particle settings that a MyParticleEmitter copies when it leaves this object.
 */
using UnityEngine;

public class ParticleContainer : MonoBehaviour {

  public GameObject particle;
  public int qty;
  public float velocityRatio;
  public int radius=20;
  public string sound;

}
