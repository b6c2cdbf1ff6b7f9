/*
 * Base clickable button. When enabled, a press plays clickSound unless it is empty and calls every
 * clickSignal listener; when disabled, a press only plays disabledClickSound. Subclasses react by
 * overriding _onClick, which Start subscribes.
 */
using UnityEngine;

public class CommonButton : MonoBehaviour {

  public delegate void ClickDelegator(CommonButton button);
  public ClickDelegator clickSignal;
  public string clickSound = "mouseClick";
  public string disabledClickSound = "disabledMouseClick";

  void Start() {
    clickSignal += new ClickDelegator(_onClick);
  }

  protected virtual void OnMouseDown() {
    // Unity still sends OnMouseDown while the component is disabled, which is why enabled is
    // checked here.
    if (enabled) {
      if (clickSound != string.Empty) {
        SoundManager.Instance.playSound(clickSound, audio);
      }
      clickSignal(this);
    } else if (disabledClickSound != string.Empty) {
      SoundManager.Instance.playSound(disabledClickSound, audio);
    }
  }

  protected virtual void _onClick(CommonButton target) {}

  void OnDestroy() {
    clickSignal = null;
  }

}
