/*
 * In Awake, picks a logical screen size from the aspect ratio, along with a resource folder name.
 * Other scripts read these values in Start, and the camera's orthographic size is set so that one
 * world unit is one logical pixel.
 */
using UnityEngine;

public class CameraSizeAdapter : MonoBehaviour {

    private Vector2 sourceSize;
    private Vector2 currentSize;
    private Vector2 sizeRatio;

    private string _resourceFolder;

	void Awake() {
        sourceSize = new Vector2(960, 640);

        float width = Screen.width;
        float height = Screen.height;
        _resourceFolder = string.Empty;
        // 4:3 (1.333) gives 1024×768 and "iPad". A 1136×640 screen (1.775) gives 1136 × (640/640)
        // + 1 = 1137 wide and "iPhone5". A 3:2 screen (1.5) keeps 960×640 with an empty folder.
        if (width/height < 1.48f) {
            currentSize = new Vector2(1024, 768);
            _resourceFolder = "iPad";
        }
        else if (width/height > 1.52f) {
            currentSize = new Vector2((int)(width*(640/height)) + 1, 640);
            _resourceFolder = "iPhone5";
        }
        else {
            currentSize = new Vector2(960, 640);
        }

        sizeRatio = new Vector2(currentSize.x / sourceSize.x, currentSize.y / sourceSize.y);

        camera.orthographicSize = currentSize.y / 2.0f;
    }

    public Vector2 getCurrentSize() {
        return currentSize;
    }

    public Vector2 getSizeRatio() {
        return sizeRatio;
    }

    public string getResourceFolder() {
        return _resourceFolder;
    }
}
