/*
 * Clickable achievement icon: a mouse press passes the stored tip string to the clickSignal
 * listeners, then plays the click sound.
 */
using UnityEngine;

public class AchievementButton : MonoBehaviour {

  public delegate void ClickDelegator(string tip);
  public ClickDelegator clickSignal;
  public string tip;
  public string clickSound = "achievementButton";

  void OnMouseDown() {
    clickSignal(tip);
    SoundManager.Instance.playSound(clickSound, audio);
  }

  void OnDestroy() {
    clickSignal = null;
  }

}
