/*
 * Reloads the current scene when clicked or when Escape is released.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour {

  void Update() {
    if (Input.GetKeyUp(KeyCode.Escape)) {
      OnMouseDown();
    }
  }

  void OnMouseDown() {
    Application.LoadLevel(Application.loadedLevelName);
  }

}
