using UnityEngine;

/// <summary>
/// Start and Update are empty, so attaching it changes nothing.
/// </summary>
public class PlayerAI : MonoBehaviour {

    void Start()
    {

    }
    
    void Update()
    {

    }
}
