/*
 * Replaces this mesh's main texture with a localized one, loaded from Resources using the folder,
 * the image name and the system language, when localization is available.
 */
using UnityEngine;

public class ImageTranslator : MonoBehaviour {

  public static string IMGS_FOLDER = "TitleScreen/";

  void Start() {
    if (!AvailableFeature.isLocalizable()) return;
    string resourceFolder = Camera.main.GetComponent<CameraSizeAdapter>().getResourceFolder();
    if (resourceFolder!=string.Empty)resourceFolder+="/";
    string language = Application.systemLanguage.ToString();
    string image = GetComponent<MeshRenderer>().material.mainTexture.name;
    Texture translatedTexture = (Texture) Resources.Load(resourceFolder+IMGS_FOLDER+image+language);
    print (resourceFolder+IMGS_FOLDER+image+language);
    // If no matching resource exists, the original texture stays.
    if (translatedTexture!=null) {
      GetComponent<MeshRenderer>().material.mainTexture = translatedTexture;
    }
  }

}
