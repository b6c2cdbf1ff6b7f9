using UnityEngine;

/// <summary>
/// In Start, multiplies the local scale on each enabled axis by the camera adapter's size ratio.
/// </summary>
public class GameObjectScaler : MonoBehaviour {

    public bool constrainProportions;
    public bool scaleX = true;
    public bool scaleY = true;

	void Start () {
        Vector2 ratio = Camera.main.GetComponent<CameraSizeAdapter>().getSizeRatio();
        float targetX = scaleX ? gameObject.transform.localScale.x * ratio.x : gameObject.transform.localScale.x;
        float targetY = scaleY ? gameObject.transform.localScale.y * ratio.y : gameObject.transform.localScale.y;
        
        if (constrainProportions) {
            // This copies X into Y even when scaleY is off. With the iPad ratio (1.067, 1.2), both
            // axes get 1.067.
            targetY = targetX;
        }
        gameObject.transform.localScale = new Vector3(targetX, targetY, gameObject.transform.localScale.z);
	}
}
