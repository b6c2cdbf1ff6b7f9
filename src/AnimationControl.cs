/*
 * Wraps the exSpriteAnimation on the same object so callers can switch sprite animations by label.
 * The last label is remembered so that replays can be skipped. Every call works even when that
 * component is missing.
 */
using UnityEngine;

[System.Serializable]
public class Zone {
	public int[] frames;
}

public class AnimationControl : MonoBehaviour {
	private exSpriteAnimation spAnim;
	private string lastAnim;
	private readonly bool logMissingSpAnim = false;

	void Start () {
		spAnim = GetComponent<exSpriteAnimation>();
	}

	/// <summary>
	/// Asking again for the running label returns early, so calling this every frame does not
	/// restart the animation.
	/// </summary>
	public void Change(string label) {
		if(lastAnim == label) {
			return;
        }
		if(spAnim) spAnim.Play(label);
		lastAnim = label;
	}

    /// <summary>
    /// Unlike Change, this always plays the clip and then stops it. It records the label, so a
    /// later Change with that label does nothing.
    /// </summary>
    public void ChangeAndStop(string label)
    {
        if (spAnim)
        {
            spAnim.Play(label);
            spAnim.Stop();
        }
        lastAnim = label;
    }

	public void PlayCurrent() {
		if(spAnim) {
			spAnim.Play(lastAnim);
		}
	}

	public void TellParent(string method) {
		this.SendMessageUpwards(method);
	}


	/// <summary>
	/// Clearing lastAnim lets the next Change play even a label that matches the previous one.
	/// </summary>
	public void ResetAnimation() {
		if(spAnim) {
			spAnim.SetDefaultSprite();
		} else if(logMissingSpAnim) {
			Debug.Log("spAnim not found on " + GetPath(this.transform));
		}
		lastAnim = string.Empty;
	}

	/// <summary>
	/// Builds the hierarchy path by recursion. For example, a child named Arm under a root named
	/// Finn gives "/Finn/Arm".
	/// </summary>
	static string GetPath(Transform current) {
		if (current.parent == null)
			return "/" + current.name;
		return GetPath(current.parent) + "/" + current.name;
	}
}
