/*
 * Scrolls a container vertically with iTween while the mouse is held down on this object.
 */
using UnityEngine;

public class AchievementsDragger : MonoBehaviour {

  public Transform container;
  public float containerHeight=0f;
  private Vector3 initialPosition;
  private bool dragging;
  private float currentTime;
  private Vector3 limitPosition;

  void Start () {
    limitPosition = container.position;
  }

  void FixedUpdate () {
    if (dragging) {
      Vector3 diff = initialPosition - Input.mousePosition;
      // Moves at most once per 0.1 s and ignores vertical drags of 5 pixels or less; each move
      // resets the reference mouse position.
      if (currentTime < 0 && Mathf.Abs(diff.y)>5F) {
        // The pointer delta is doubled and clamped between the start y and start plus
        // containerHeight minus the clip height. For example, start 0, containerHeight 500 and
        // clip 300 keep y within 0..200. Dragging upward makes diff.y negative, which raises the
        // container.
        float destinationY = Mathf.Clamp(container.position.y - diff.y * 2F, limitPosition.y, limitPosition.y + containerHeight - GetComponent<exSoftClip>().height);
        Vector3 destination = new Vector3(container.position.x, destinationY, container.position.z);
        iTween.MoveTo(container.gameObject, destination, 1F);
        currentTime = 0.1f;
        initialPosition = Input.mousePosition;
      }
      currentTime-=Time.deltaTime;
    }
  }

  void OnMouseDown () {
    currentTime = 0.1f;
    initialPosition = Input.mousePosition;
    dragging = true;
  }

  void OnMouseUp () {
    dragging = false;
  }

}
