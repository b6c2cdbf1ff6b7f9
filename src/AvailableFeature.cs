/*
 * Static feature switches keyed on CURRENT_ZONE, which starts as USA. The USA zone enables
 * PlayHaven and Game Center (never on Android), and the other zones enable localization.
 */
using UnityEngine;


public class AvailableFeature : MonoBehaviour {
	public readonly static string USA = "com.example.jft"; 
	public readonly static string EUR = "com.example.jumpingfinn"; 
	public readonly static string LATAM = "com.example.la.jumpingfinn"; 

	public static string CURRENT_ZONE = USA;
	public readonly static bool amazonGameCircle = false;

	public static bool hasPlayHaven() {
		return CURRENT_ZONE == USA;
	}

	public static bool hasBango() {
		return false;
	}

	public static bool hasGameCenter() {
		if(Application.platform == RuntimePlatform.Android) return false;
		return CURRENT_ZONE == USA;
	}
	
	public static bool isLocalizable() {
		return CURRENT_ZONE != USA;
	}

    /// <summary>
    /// Returns the fixed amazonGameCircle flag, which is false here.
    /// </summary>
    public static bool hasGameCircle() {
        return amazonGameCircle;
    }
}
