// Stand-in for the iTween plug-in: MoveTo and FadeTo, run over scaled time by a component on the target.
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour {
  private float moveTime, moveElapsed, fadeTime, fadeElapsed;
  private bool moving, fading;
  private Vector3 moveFrom, moveTo;
  private float fadeTo;
  private List<Renderer> fadeRenderers = new List<Renderer>();
  private List<float> fadeFrom = new List<float>();

  /// <summary>
  /// One component per object is reused, so a new MoveTo or FadeTo restarts that tween from the
  /// current state; iTween itself adds a separate component for each tween.
  /// </summary>
  private static iTween For(GameObject target) {
    iTween tween = target.GetComponent<iTween>();
    return tween ? tween : target.AddComponent<iTween>();
  }

  public static void MoveTo(GameObject target, Vector3 position, float time) {
    iTween tween = For(target);
    tween.moving = true;
    tween.moveFrom = target.transform.position;
    tween.moveTo = position;
    tween.moveTime = time;
    tween.moveElapsed = 0f;
  }

  public static void FadeTo(GameObject target, float alpha, float time) {
    iTween tween = For(target);
    tween.fading = true;
    tween.fadeTo = alpha;
    tween.fadeTime = time;
    tween.fadeElapsed = 0f;
    tween.fadeRenderers.Clear();
    tween.fadeFrom.Clear();
    Collect(target.transform, tween);
  }

  private static void Collect(Transform t, iTween tween) {
    Renderer r = t.GetComponent<Renderer>();
    if (r) {
      tween.fadeRenderers.Add(r);
      tween.fadeFrom.Add(r.material.color.a);
    }
    for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), tween);
  }

  private static float Ease(float elapsed, float time) {
    if (time <= 0f || elapsed >= time) return 1f;
    return 1f - Mathf.Pow(2f, -10f * elapsed / time);
  }

  void Update() {
    float dt = Time.deltaTime;
    if (moving) {
      moveElapsed += dt;
      transform.position = Vector3.Lerp(moveFrom, moveTo, Ease(moveElapsed, moveTime));
      moving = moveElapsed < moveTime;
    }
    if (fading) {
      fadeElapsed += dt;
      float k = Ease(fadeElapsed, fadeTime);
      for (int i = 0; i < fadeRenderers.Count; i++) {
        if (!fadeRenderers[i]) continue;
        Color c = fadeRenderers[i].material.color;
        c.a = Mathf.Lerp(fadeFrom[i], fadeTo, k);
        fadeRenderers[i].material.color = c;
      }
      fading = fadeElapsed < fadeTime;
    }
    if (!moving && !fading) Destroy(this);
  }
}
