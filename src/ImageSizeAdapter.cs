/*
 * In Start, optionally swaps the material texture for a same-named one under the device folder in
 * Resources, then stretches the exSprite to the full logical screen size.
 */
using UnityEngine;

public class ImageSizeAdapter : MonoBehaviour {

    public bool changeTexture;

	// Use this for initialization
	void Start () {
		string resourceFolder = Camera.main.GetComponent<CameraSizeAdapter>().getResourceFolder();
        // An empty folder (the 960×640 case) or a missing resource keeps the original texture.
        if (changeTexture && resourceFolder != string.Empty) {
            string textureName = GetComponent<MeshRenderer>().material.mainTexture.name;
            Texture texture = (Texture) Resources.Load(resourceFolder + "/" + textureName);

            if (texture != null) {
                GetComponent<MeshRenderer>().material.mainTexture = texture;
            }
        }
        Vector2 currentSize = Camera.main.GetComponent<CameraSizeAdapter>().getCurrentSize();
        GetComponent<exSprite>().width = currentSize.x;
        GetComponent<exSprite>().height = currentSize.y;
	}
}
