/*
 * Drives the in-game HUD. Start wires the pause, kick and bounce buttons and places the
 * record-distance mark. Update refreshes the progress mark and the distance, height, speed and
 * star texts from the player. While jake exists, Update also feeds both action icons their ratios.
 * Escape opens the pause popup only when the intro blackout is hidden and the player has not
 * crashed.
 */
using UnityEngine;

public class InGameGUI : MonoBehaviour {

  public LanguageManager languageManager;
  public DataContainer dataContainer;
  public GameObject player;
  public GameObject jake;
  public BounceController bounceController;
  public BeesCounter enemiesCounter;
  public AchievementsManager achievementsManager;
  public Transform finnMark;
  public Transform maxDistanceMark;
  public TextMesh distance;
  public TextMesh high;
  public TextMesh velocity;
  public TextMesh stars;
  public CommonButton pauseButton;
  public PausePopup pausePopup;
  public GameObject introBlackOut;
  public ActionIcon kickIcon;
  public ActionIcon bounceIcon;
  private float finnMarkInitialPos;
  private float _finishLine;

  void Start () {
    finnMarkInitialPos = finnMark.localPosition.x;
    pauseButton.clickSignal += new CommonButton.ClickDelegator(onPauseClick);
    float maxDistance = 0;
    if (PlayerPrefs.HasKey("recordDistance")) maxDistance = PlayerPrefs.GetFloat("recordDistance");
    _finishLine = dataContainer.getVariable("ice_king_castle");
    // Marks map distance onto a 622-unit track capped at x 388. For example, a record equal to
    // half the ice_king_castle distance shifts the mark 311 units.
    maxDistanceMark.localPosition = new Vector3(Mathf.Min(maxDistanceMark.localPosition.x + 622f*(maxDistance/_finishLine), 388f), maxDistanceMark.localPosition.y, maxDistanceMark.localPosition.z);
    kickIcon.GetComponent<CommonButton>().clickSignal += new CommonButton.ClickDelegator(onKickClick);
    bounceIcon.GetComponent<CommonButton>().clickSignal += new CommonButton.ClickDelegator(onBounceClick);
    languageManager.changeFont(distance);
    languageManager.changeFont(high);
    languageManager.changeFont(velocity);
    languageManager.changeFont(stars);
  }

  // On pause click
  private void onPauseClick(CommonButton target) {
    if (!pausePopup.isPaused()) {
      pausePopup.pause();
    }
  }

  private void onKickClick(CommonButton target) {
    player.GetComponent<FinnScript>().kick();
  }

  private void onBounceClick(CommonButton target) {
    bounceController.prepare();
  }

  void Update () {
    // Skips the whole update once the player has no rigidbody, since speed is read from it.
    if (!player.rigidbody) {
      return;
    }
    finnMark.localPosition = new Vector3(Mathf.Min(finnMarkInitialPos + 622f*(player.transform.position.x/_finishLine), 388f), finnMark.localPosition.y, finnMark.localPosition.z);
    // World units are divided by 10, rounded and floored at 0, so x 1234 shows 123.
    distance.text = Mathf.Max(Mathf.Round(player.transform.position.x/10),0).ToString();
    high.text = Mathf.Max(Mathf.Round(player.transform.position.y/10),0).ToString();
    velocity.text = Mathf.Max(Mathf.Round(player.rigidbody.velocity.x/10),0).ToString();
    stars.text = (achievementsManager.achievementScore + enemiesCounter.count).ToString();

    if (jake) {
      kickIcon.setRatio(jake.GetComponent<KickerFollow>().kickTimeRatio);
      bounceIcon.setRatio(jake.GetComponent<KickerFollow>().reboundsAmount);
      float yy = jake.GetComponent<KickerFollow>().canRebound()?60:-60;
      // Closes 20% of the gap to y 60 or -60 each frame, raising the bounce icon only while a
      // rebound is possible.
      bounceIcon.transform.localPosition += new Vector3(0,yy-bounceIcon.transform.localPosition.y,0) * .2f;
    }

    if (!introBlackOut.GetComponent<MeshRenderer>().enabled && !player.GetComponent<FinnScript>().crashed) {
      if (Input.GetKeyUp(KeyCode.Escape) && !pausePopup.isPaused()) {
        pausePopup.pause();
      }
    }
  }
}
