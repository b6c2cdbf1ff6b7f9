/*
 * Plays a comic animation that halts wherever onAnimationStop sets its speed to 0; the next button
 * sets it back to 1. onAnimationEnd loads nextScreen and unloads unused assets; subclasses can
 * change this end step.
 */
using UnityEngine;

public class ComicIntro : MonoBehaviour {

  public CommonButton nextButton;
  public string nextScreen;
  public TextMesh endText;
  public LanguageManager languageManager;

  void Start() {
    if (endText) {
      endText.text = languageManager.getText("theEnd");
      languageManager.changeFont(endText);
      // Only a screen size whose height is exactly 768 moves the end text; other sizes keep the
      // scene's placement.
      if (Camera.main.GetComponent<CameraSizeAdapter>().getCurrentSize().y == 768) {
        endText.transform.localPosition = new Vector3(endText.transform.localPosition.x, -315, endText.transform.localPosition.z);
      }
    }
    nextButton.clickSignal += new CommonButton.ClickDelegator(onNextClick);
  }

  void onNextClick(CommonButton target) {
    animation[animation.clip.name].speed = 1f;
  }

  public void onAnimationStop() {
    animation[animation.clip.name].speed = 0f;
  }

  public virtual void onAnimationEnd() {
    Application.LoadLevel(nextScreen);
    Resources.UnloadUnusedAssets();
  }

}
