using UnityEngine;

/// <summary>
/// Listens for position swaps and sets the sprite frame from how far along x the object now sits,
/// one frame per threshold from DataContainer.
/// </summary>
public class OutScreenTextureSwaper : MonoBehaviour {

	private float[] _distances = new float[3];
    public DataContainer dataContainer;

	void Start () {
		_distances[0] = dataContainer.getVariable("launch_point");
		_distances[1] = dataContainer.getVariable("grass_land_limit");
		_distances[2] = dataContainer.getVariable("candy_kindom_limit");
		
		GetComponent<OutScreenPositionSwaper>().positionSwapSignal += _onPositionSwap;
	}

	void _onPositionSwap() {
		// Scans from the highest threshold down and takes the first one passed. An x past
		// grass_land_limit but short of candy_kindom_limit gives frame 1. An x below launch_point
		// leaves the frame unchanged.
		for (int i = _distances.Length - 1; i >= 0; i--) {
			if (transform.position.x > _distances[i]) {
                exSpriteAnimation anim = GetComponent<exSpriteAnimation>();
                anim.SetFrame(anim.GetCurrentAnimation().name, i);
				break;
			}
		}
    }
}
