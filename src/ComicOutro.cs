/*
 * Ends the comic by stopping recording and loading the title scene.
 */
using UnityEngine;

public class ComicOutro : ComicIntro {

  public override void onAnimationEnd() {
    Kamcord.StopRecording();
    Application.LoadLevel(TitleScreen.getSceneName());
    Resources.UnloadUnusedAssets();
  }

}
