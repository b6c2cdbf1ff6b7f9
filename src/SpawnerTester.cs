using UnityEngine;

/// <summary>
/// Times how long 500 instantiations take and prints the start, end and elapsed real time in
/// seconds.
/// </summary>
public class SpawnerTester : MonoBehaviour {

    public GameObject go;

	// Use this for initialization
	void Start () {
	    float before = Time.realtimeSinceStartup;
        for (int i = 0; i < 500; i++) {
            // The copies form 20 columns at 50-unit spacing. Because i / 20 is integer division, i
            // = 47 lands at (350, 100).
            Instantiate(go, new Vector3(50 * (i % 20), 50 * Mathf.Floor(i / 20), 0), Quaternion.identity);
        }
        float after = Time.realtimeSinceStartup;

        print(before + " " + after + " " + (after - before));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
