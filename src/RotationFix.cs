/*
 * Forces landscape when the device starts upright or flat, sets it again after half a second, then
 * plays the object's default animation.
 */
using UnityEngine;
using System.Collections;

public class RotationFix : MonoBehaviour {
	IEnumerator Start () {
		switch(Input.deviceOrientation){
		  case DeviceOrientation.Portrait:
		  case DeviceOrientation.PortraitUpsideDown:
		  case DeviceOrientation.FaceUp:
		  case DeviceOrientation.FaceDown:
  				Screen.orientation = ScreenOrientation.LandscapeLeft;
				yield return new WaitForSeconds(0.5f);
				Screen.orientation = ScreenOrientation.LandscapeLeft;
		  	break;
		}
		animation.Play();
		yield return null;
	}

	void Update () {
		
	}
}
