/*
 * Shows an action's cooldown. setRatio slides the mask and its child in opposite directions by 110
 * times the ratio and sets target alphas, and Update eases each renderer's alpha toward its
 * target. Reaching 1 from a not-ready state plays the cooldown sound, flashes the bright overlay
 * and enables the CommonButton; dropping below 1 disables the button.
 */
using UnityEngine;

public class ActionIcon : MonoBehaviour {

  public exSoftClip mask;
  public exSprite maskChild;
  public exSprite off;
  public GameObject bright;
  private bool isReady=true;

  private float _brightAlpha;
  private float _maskChildAlpha;
  private float _offAlpha;

  public void Start() {
    _changeRendererAlpha(bright.renderer, _brightAlpha);
    _changeRendererAlpha(maskChild.renderer, _maskChildAlpha);
    _changeRendererAlpha(off.renderer, _offAlpha);
  }

  public void setRatio(float value) {
    mask.transform.localPosition = new Vector3(0,110*value,0);
    maskChild.transform.localPosition = new Vector3(0,-110*value, -1);

    if (value == 1) {
      if (!isReady) {
        SoundManager.Instance.playSound("cooldown", audio);
        // Bright alpha jumps to 1 while its target stays 0, so Update fades it back out at rate
        // deltaTime*2.
        _changeRendererAlpha(bright.renderer, 1f);
        _maskChildAlpha = 0f;
        _offAlpha = 0f;
        isReady = true;
        GetComponent<CommonButton>().enabled = true;
      }
    } else {
      // Only a value of exactly 0 raises the mask child's target; values between 0 and 1 leave it
      // unchanged.
      if (value == 0) _maskChildAlpha = 1f;
      if (isReady) {
        isReady = false;
        _offAlpha = 1f;
        GetComponent<CommonButton>().enabled = false;
      }
    }

  }

  void Update() {
    _changeRendererAlpha(bright.renderer, bright.renderer.material.color.a + (_brightAlpha - bright.renderer.material.color.a) * (Time.deltaTime*2f));
    _changeRendererAlpha(maskChild.renderer, maskChild.renderer.material.color.a + (_maskChildAlpha - maskChild.renderer.material.color.a) * (Time.deltaTime*4f));
    if (off) _changeRendererAlpha(off.renderer, off.renderer.material.color.a + (_offAlpha - off.renderer.material.color.a) * (Time.deltaTime*4f));
  }

  private void _changeRendererAlpha(Renderer renderer, float alpha) {
    Color newColor = renderer.material.color;
    newColor.a = alpha;
    renderer.material.color = newColor;
  }

}
