using UnityEngine;

/// <summary>
/// In Start, places the object at one of eight screen edges or corners. Each case sets an x and y
/// ratio of -1, 0 or 1, and the position is half the logical screen size times those ratios, taken
/// in local coordinates relative to the parent.
/// </summary>
public class ScreenAligner : MonoBehaviour {

    public enum Position {
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft
    }

    public Position position;
	// Use this for initialization
	void Start () {
        float xRatio = 0;
        float yRatio = 0;

        switch (position) {
            case Position.Top: {
                yRatio = 1;
                break;
            }

            case Position.TopRight: {
                yRatio = 1;
                xRatio = 1;
                break;
            }

            case Position.Right: {
                xRatio = 1;
                break;
            }

            case Position.BottomRight: {
                yRatio = -1;
                xRatio = 1;
                break;
            }

            case Position.Bottom: {
                yRatio = -1;
                break;
            }

            case Position.BottomLeft: {
                yRatio = -1;
                xRatio = -1;
                break;
            }

            case Position.Left: {
                xRatio = -1;
                break;
            }

            case Position.TopLeft: {
                yRatio = 1;
                xRatio = -1;
                break;
            }

            // Not reached by the eight named values. Both ratios would stay 0, which puts the
            // object at the parent's origin.
            default:
                break;
        }


        Vector2 currentSize = Camera.main.GetComponent<CameraSizeAdapter>().getCurrentSize();
        // TopRight on 960×640 gives (480, 320). On iPad it gives (512, 384). Z is left unchanged.
        gameObject.transform.localPosition = new Vector3(currentSize.x / 2 * xRatio, currentSize.y / 2 * yRatio, gameObject.transform.localPosition.z);
	}
	
}
