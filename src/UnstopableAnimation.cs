/*
 * Drives a legacy animation clip by hand using real time, so the clip advances regardless of
 * Time.timeScale. PlayAnimation sets up the clip state and Update measures the real gap between
 * frames. AnimationUpdate then sets the normalized time until the clip length is reached, and at
 * that point flags animationEnded.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class UnstopableAnimation : MonoBehaviour {
	private float _timeAtLastFrame;
	private float _timeAtCurrentFrame;
	private float deltaTime;
	private AnimationState _currState;
	public bool isPlaying;
	private float _accumTime;
	
	public bool animationEnded = true;
	private void Update() {
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		// Gaps are capped at 0.05 s, so a long hitch advances the clip by at most 0.05 s. The
		// first gap is measured from 0 and is capped too.
		deltaTime = Mathf.Clamp(_timeAtCurrentFrame - _timeAtLastFrame, 0, 0.05f);
		
		_timeAtLastFrame = _timeAtCurrentFrame;
		
		if (isPlaying) {
			AnimationUpdate();
		}
	}
	
	private void AnimationUpdate() {
		_accumTime += deltaTime;
		// For example, 0.6 s accumulated on a 1.2 s clip gives a normalizedTime of 0.5.
		_currState.normalizedTime = _accumTime / _currState.length;
		Debug.Log("Pause: " + deltaTime + " " +  _accumTime + " / " + _currState.length + " = " + _currState.normalizedTime);
		// At the end the state is disabled and isPlaying goes false, after animationEnded is set.
		if (_accumTime >= _currState.length) {
			OnAnimationCompleted();
			_currState.enabled = false;
			isPlaying = false;
			Debug.Log("Pause: End");
		}
	}
	
	public void PlayAnimation(string animationName) {
		Debug.Log("Pause: " + animationName);
		_accumTime = 0;
		// animationName must name a clip on the required Animation component.
		_currState = animation[animationName];
		_currState.weight = 1.0f;
		_currState.blendMode = AnimationBlendMode.Blend;
		// WrapMode.Once together with a normalizedTime of 0 starts the clip from its beginning.
		_currState.wrapMode = WrapMode.Once;
		_currState.normalizedTime = 0f;
		_currState.enabled = true;
		isPlaying = true;
		animationEnded = false;
	}
	
	internal void OnAnimationCompleted() {
		animationEnded = true;
	}
}
