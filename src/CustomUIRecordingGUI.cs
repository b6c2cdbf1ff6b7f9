/*
 * Declares a MonoBehaviour that names Kamcord's custom UI callback interface and has an empty
 * body.
 */
using UnityEngine;


public class CustomUIRecordingGUI : MonoBehaviour, KamcordCustomUICallbackInterface {
}
