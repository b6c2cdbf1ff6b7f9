/*
 * Restores normal time scale and loads the title scene when clicked.
 */
using UnityEngine;

public class ExitButton : CommonButton {

  protected override void _onClick(CommonButton target) {
    Time.timeScale = 1f;
    Application.LoadLevel(TitleScreen.getSceneName());
  }

}
