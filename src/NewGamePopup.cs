/*
 * Asks whether to start a new game. show plays the in animation; yes, no, or Escape while shown
 * raise yesSignal or noSignal and play the out animation.
 */
using UnityEngine;

public class NewGamePopup : MonoBehaviour {

  public delegate void YesDelegator();
  public delegate void NoDelegator();
  public YesDelegator yesSignal;
  public NoDelegator noSignal;
  public CommonButton yesButton;
  public CommonButton noButton;
  public TextMesh restartText;
  public LanguageManager languageManager;
  private string nextScreen;
  private bool onScreen;

  void Start() {
    restartText.text = languageManager.getText("restart");
    languageManager.changeFont(restartText);
    yesButton.clickSignal += new CommonButton.ClickDelegator(onYesButtonClick);
    noButton.clickSignal += new CommonButton.ClickDelegator(onNoButtonClick);
  }

  void Update() {
    // onScreen keeps Escape from raising noSignal while the popup is hidden.
    if (Input.GetKeyUp(KeyCode.Escape) && onScreen) {
      onNoButtonClick(noButton);
    }
  }

  public void show() {
    onScreen = true;
    animation.Play("NewGamePopupIn");
  }

  private void onYesButtonClick(CommonButton button) {
    onScreen = false;
    // The signals are called without a null check, so a listener must be attached before a button
    // is pressed.
    yesSignal();
    animation.Play("NewGamePopupOut");
  }

  private void onNoButtonClick(CommonButton button) {
    onScreen = false;
    noSignal();
    animation.Play("NewGamePopupOut");
  }

  void OnDestroy() {
    noSignal = null;
    yesSignal = null;
  }

}
