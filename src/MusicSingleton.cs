/*
 * Keeps one music object alive across scene loads; a duplicate that arrives with a new scene
 * destroys itself in Awake. Start has SoundManager assign the four music tracks to the GameEnd,
 * Game, LevelEnd and Menu child AudioSources. It then mutes Game and LevelEnd and stops all four,
 * leaving them for other code to start.
 */
using UnityEngine;

public class MusicSingleton : MonoBehaviour {

    private static MusicSingleton instance = null;

    public static MusicSingleton Instance {
        get { return instance; } 
    }
    
    void Awake() { 
		// A copy that is not the registered instance destroys its GameObject, so only the first
		// instance is kept.
		if(instance != null && instance != this) {
			Destroy(this.gameObject); 
			return;
		} else {
			instance = this;
		}
		
		DontDestroyOnLoad(this.gameObject);
	}
	
    // Use this for initialization
    void Start () {
		SoundManager.Instance.playSound("gameEnd", transform.FindChild("GameEnd").audio);
		SoundManager.Instance.playSound("ingame", transform.FindChild("Game").audio);
		SoundManager.Instance.playSound("ingameB", transform.FindChild("LevelEnd").audio);
		SoundManager.Instance.playSound("menu", transform.FindChild("Menu").audio);
		
		transform.FindChild("Game").audio.volume = 0;
		transform.FindChild("LevelEnd").audio.volume = 0;
		
		transform.FindChild("Game").audio.Stop();
		transform.FindChild("GameEnd").audio.Stop();
		transform.FindChild("LevelEnd").audio.Stop();
		transform.FindChild("Menu").audio.Stop();
	}
}
