/*
 * Steps a container one line up or down per button click and eases it toward the chosen line every
 * frame. lines is filled in from outside. Each button is hidden and its collider disabled once
 * line reaches that button's end of the range.
 */
using UnityEngine;

public class AchievementsScroller : MonoBehaviour {

  public Transform container;
  public int lines;
  public float lineHeight;
  public CommonButton upButton;
  public CommonButton downButton;
  private int line;
  private Vector3 initialPosition;

  void Start () {
    initialPosition = container.localPosition-new Vector3(0,12.5f,0);
    upButton.clickSignal += new CommonButton.ClickDelegator(onUpClick);
    downButton.clickSignal += new CommonButton.ClickDelegator(onDownClick);
    // line starts at 0, so the down button begins hidden.
    downButton.GetComponent<Renderer>().enabled = false;
    downButton.GetComponent<BoxCollider>().enabled = false;
  }

  void Update () {
    Vector3 newPosition = new Vector3(container.localPosition.x, initialPosition.y+line*lineHeight, container.localPosition.z);
    Vector3 movement = (newPosition-container.localPosition)*(Time.deltaTime*4f);
    // The ease covers deltaTime*4 of the gap each frame, but a single frame's step is capped at 20
    // units, so long jumps start at constant speed.
    movement = new Vector3(0, Mathf.Clamp(movement.y, -20, 20), 0);
    container.localPosition += movement;
  }

  private void onUpClick(CommonButton target) {
    line++;
    checkButtonsState();
  }

  private void onDownClick(CommonButton target) {
    line--;
    checkButtonsState();
  }

  private void checkButtonsState() {
    upButton.GetComponent<Renderer>().enabled = line < lines;
    upButton.GetComponent<BoxCollider>().enabled = line < lines;
    downButton.GetComponent<Renderer>().enabled = line > 0;
    downButton.GetComponent<BoxCollider>().enabled = line > 0;
  }

}
