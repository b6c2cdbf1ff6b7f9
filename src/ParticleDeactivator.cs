/*
 * Deactivates a pooled particle once its sprite animation stops; reset reactivates it and restarts
 * the default animation.
 */
using UnityEngine;

public class ParticleDeactivator : MonoBehaviour {

  private exSpriteAnimation _esa;

  void Start() {
    _esa = GetComponent<exSpriteAnimation>();
  }

  void Update() {
    if (!_esa.IsPlaying()) {
      gameObject.SetActive(false);
    }
  }

  public void reset() {
    gameObject.SetActive(true);
    GetComponent<MeshRenderer>().enabled = true;
    GetComponent<exSprite>().enabled = true;
    GetComponent<exSpriteAnimation>().PlayDefault();
  }

}
