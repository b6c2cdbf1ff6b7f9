/*
 * Shows one achievement notice. showAchievement fills the text and price and hides the completion
 * icon. complete removes the price group, shows that icon and plays the stars burst. The in/out
 * animation can be frozen with stopAnimation; after complete, the next Update resumes it and then
 * disables this component's Update.
 */
using UnityEngine;

public class AchievementPopup : MonoBehaviour {

  public LanguageManager languageManager;
  public GameObject starsBurst;
  public bool completed;
  public TextMesh textMesh;
  public GameObject priceGroup;
  private exSprite completeIcon;

  void Start() {
    languageManager.changeFont(textMesh);
    languageManager.changeFont(priceGroup.transform.FindChild("Price").GetComponent<TextMesh>());
  }

  public void showAchievement(string iconId, string text, string price) {
    textMesh.text = text;
    completeIcon = transform.FindChild("CompleteIcon").GetComponent<exSprite>();
    completeIcon.renderer.enabled = false;
    priceGroup.transform.FindChild("Price").GetComponent<TextMesh>().text = price;
  }

  public void updateText(string text) {
    textMesh.text = text;
  }

  void Update () {
    if (completed) {
      animation["AchievementInOut"].speed = 1f;
      enabled = false;
    }
  }

  public void stopAnimation() {
    animation["AchievementInOut"].speed = 0f;
  }

  public void complete() {
    SoundManager.Instance.playSound("achievement", audio);
    Destroy(priceGroup);
    // completeIcon is set only in showAchievement, so that method must run before complete.
    completeIcon.renderer.enabled = true;
    completed = true;
    starsBurst.animation.Play();
  }

}
