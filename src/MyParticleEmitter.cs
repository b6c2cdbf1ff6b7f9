/*
 * Emits pooled particles behind a moving body after it leaves a ParticleContainer's trigger or
 * collider. Start makes ten inactive copies of each prefab in particlesGO. Leaving a container
 * copies its settings, and each FixedUpdate then activates one pooled copy until qty runs out.
 */
using UnityEngine;

public class MyParticleEmitter : MonoBehaviour {

  public GameObject[] particlesGO;
  public GameObject particle;
  public int qty;
  public float velocityRatio;
  private System.Collections.Generic.Dictionary<GameObject, GameObject[]> _particles;
  public int radius=20;

  void Start() {
    _particles = new System.Collections.Generic.Dictionary<GameObject, GameObject[]>();
    for (int i=0; i<particlesGO.Length; i++) {
      _particles[particlesGO[i]] = new GameObject[10];
      for (int j=0; j<_particles[particlesGO[i]].Length; j++) {
        _particles[particlesGO[i]][j] = (GameObject) Object.Instantiate(particlesGO[i]);
        _particles[particlesGO[i]][j].SetActive(false);
      }
    }
  }

  void FixedUpdate() {
    if (qty <= 0) return;
    // Below speed 10 nothing is emitted, but qty is kept, so emission resumes when the body speeds
    // up.
    if (rigidbody.velocity.magnitude<10) return;

    // particle must be one of particlesGO, or the lookup throws. qty%10 cycles the pool, so a
    // count above 10 reuses copies that may still be playing.
    GameObject newParticle = _particles[particle][qty%10];
    newParticle.transform.position = transform.position + new Vector3(Random.value * radius * 2 - radius, Random.value * radius * 2 - radius, Random.value - .5f);
    newParticle.transform.eulerAngles = new Vector3(0, 0, Random.value*360);
    newParticle.rigidbody.velocity = rigidbody.velocity * velocityRatio;
    newParticle.GetComponent<ParticleDeactivator>().reset();
    qty--;
  }

  void OnTriggerExit(Collider collider) {
    _setParticleEmitter(collider.gameObject.GetComponent<ParticleContainer>());
  }

  void OnCollisionExit(Collision collision) {
    _setParticleEmitter(collision.gameObject.GetComponent<ParticleContainer>());
  }

  private void _setParticleEmitter(ParticleContainer pc) {
    if (pc == null) return;
    particle = pc.particle;
    qty = pc.qty;
    radius = pc.radius;
    velocityRatio = pc.velocityRatio;
    if (pc.sound != string.Empty) {
      SoundManager.Instance.playFreeSound(pc.sound, transform.position);
    }
  }

}
