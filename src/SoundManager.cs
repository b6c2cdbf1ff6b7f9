/*
 * Keeps one instance alive across scene loads and plays clips found by name, either on a given
 * AudioSource or once at a world position, doing nothing while the listener volume is zero.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

  public AudioClip[] clips;
  private static SoundManager instance = null;

  public static SoundManager Instance {
    get { return instance; }
  }

  void Awake() {
    // A later copy, such as one from a reloaded scene, destroys itself and the first instance
    // keeps serving.
    if (instance != null && instance != this) {
      Destroy(gameObject);
      return;
    }
    instance = this;
    DontDestroyOnLoad(gameObject);
  }

  private AudioClip getClip(string id) {
    if (clips != null) {
      foreach (AudioClip clip in clips) {
        // The first clip with the name wins.
        if (clip != null && clip.name == id) return clip;
      }
    }
    return null;
  }

  // MuteButton mutes through AudioListener.volume
  private bool isMuted() {
    return AudioListener.volume == 0;
  }

  public void playSound(string id, AudioSource source) {
    AudioClip clip = getClip(id);
    if (clip == null || source == null || isMuted()) return;
    source.clip = clip;
    source.Play();
  }

  public void playFreeSound(string id, Vector3 position) {
    AudioClip clip = getClip(id);
    if (clip == null || isMuted()) return;
    AudioSource.PlayClipAtPoint(clip, position);
  }
}
