/*
 * Shows localized loading text, waits one second, unloads unused assets and then loads nextScreen.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

  public string nextScreen;
  public LanguageManager languageManager;
  public TextMesh loaderText;

  // Use this for initialization
  IEnumerator Start() {
    if (Camera.main.GetComponent<CameraSizeAdapter>().getCurrentSize().y == 768) {
      loaderText.transform.localPosition = new Vector3(loaderText.transform.localPosition.x, -320, loaderText.transform.localPosition.z);
    }
    loaderText.text = languageManager.getText("loading");
    languageManager.changeFont(loaderText);
    yield return new WaitForSeconds(1.0f);
    // Yielding the unload operation holds the coroutine until unloading finishes, before the level
    // load starts.
    yield return Resources.UnloadUnusedAssets();
    Application.LoadLevel(nextScreen);
  }

}
