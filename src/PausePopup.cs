/*
 * Pauses by saving the current time scale and setting it to 0, and resumes by restoring it.
 * Pausing, resuming and resetting do nothing while the UnstopableAnimation is playing.
 */
using UnityEngine;

public class PausePopup : MonoBehaviour {

  public CommonButton resumeButton;
  public CommonButton resetButton;
  private float _timeScale;
  private bool paused;

  void Start() {
    resumeButton.clickSignal += new CommonButton.ClickDelegator(_onResumeButtonClick);
    resetButton.clickSignal += new CommonButton.ClickDelegator(_onResetButtonClick);
  }

  public void pause() {
    // Pausing is refused while the first popup tagged TutorialPopup has started.
    if (GameObject.FindGameObjectsWithTag("TutorialPopup").Length > 0 && GameObject.FindGameObjectsWithTag("TutorialPopup")[0].GetComponent<TutorialPopup>().hasStarted) {
      return;
    }
    if (GetComponent<UnstopableAnimation>().isPlaying) {
      return;
    }
    if (isPaused()) {
      return;
    }
    _timeScale = Time.timeScale;
    Time.timeScale = 0f;
    paused = true;
    GetComponent<UnstopableAnimation>().PlayAnimation("PauseIn");
  }

  public void Update() {
    // Escape resumes only once the UnstopableAnimation reports animationEnded.
    if (Input.GetKeyUp(KeyCode.Escape) && isPaused() && GetComponent<UnstopableAnimation>().animationEnded) {
      _onResumeButtonClick(resumeButton);
    }
  }

  private void _onResumeButtonClick(CommonButton target) {
    if (GetComponent<UnstopableAnimation>().isPlaying) {
      return;
    }
    Time.timeScale = _timeScale;
    paused = false;
    GetComponent<UnstopableAnimation>().PlayAnimation("PauseOut");
  }

  private void _onResetButtonClick(CommonButton target) {
    if (GetComponent<UnstopableAnimation>().isPlaying) {
      return;
    }
    // Reset forces the time scale to 1, not the saved value, before reloading the scene.
    Time.timeScale = 1f;
    Kamcord.StopRecording();
    Application.LoadLevel(Application.loadedLevelName);
  }

  public bool isPaused() {
    // Both checks matter: paused stays true even if other code changes timeScale, and a timeScale
    // of 0 can be set elsewhere.
    return Time.timeScale==0f && paused;
  }

}
