/*
 * Logs a placement name. Outside the editor, and only when AvailableFeature.hasPlayHaven() is
 * true, it forwards the name to a static Java method through AndroidJavaObject.
 */
using UnityEngine;

public class PlacementSender : MonoBehaviour
{	
	static public void Send (string placement)
	{
		Debug.Log("Unity3D Placement " + placement);

		if (!Application.isEditor && AvailableFeature.hasPlayHaven()) {
			AndroidJavaObject sender = new AndroidJavaObject("com.turner.playhaven.PlacementSender");
			sender.CallStatic("SendPH", placement);
		}
	}
}
