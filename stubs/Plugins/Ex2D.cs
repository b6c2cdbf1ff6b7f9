// Stand-in for the ex2D sprite plug-in: atlas, sprite, sprite animation, soft clip, sprite font.
using System.Collections.Generic;
using UnityEngine;

public class exAtlas : ScriptableObject {
  public List<string> elementNames = new List<string>();

  public int GetIndexByName(string name) {
    return elementNames.IndexOf(name);
  }
}

public class exSprite : MonoBehaviour {
  public exAtlas atlas;
  public int index = -1;
  public float width;
  public float height;

  void Awake() {
    if (gameObject.GetComponent<Renderer>() == null) gameObject.AddComponent<MeshRenderer>();
  }

  /// <summary>
  /// In this stub SetSprite only stores the atlas and index and ignores useTextureOffset, while
  /// ex2D's sprite also updates its mesh to show the new element.
  /// </summary>
  public void SetSprite(exAtlas atlas, int index, bool useTextureOffset) {
    this.atlas = atlas;
    this.index = index;
  }
}

public class exSpriteAnimClip {
  public string name;
  public List<float> frameTimes = new List<float>();
  public List<int> frames = new List<int>();
  public WrapMode wrapMode = WrapMode.Once;
  public List<AnimationEvent> events = new List<AnimationEvent>();

  public float length { get { return frameTimes.Count > 0 ? frameTimes[frameTimes.Count - 1] : 0f; } }
}

[RequireComponent(typeof(exSprite))]
public class exSpriteAnimation : MonoBehaviour {
  public List<exSpriteAnimClip> animations = new List<exSpriteAnimClip>();
  public exSpriteAnimClip defaultAnimation;
  public bool playAutomatically = true;

  public int frame { get; private set; }
  public float time { get; private set; }
  private exSpriteAnimClip current;
  private bool playing;
  private bool hasDefaultSprite;
  private exAtlas defaultAtlas;
  private int defaultIndex;

  void Awake() {
    if (playAutomatically) PlayDefault();
  }

  void Start() {
    if (current == null && playAutomatically) PlayDefault();
  }

  private exSpriteAnimClip Find(string name) {
    return animations.Find(a => a.name == name);
  }

  public exSpriteAnimClip GetCurrentAnimation() {
    return current;
  }

  public bool IsPlaying() {
    return playing;
  }

  public void PlayDefault() {
    exSpriteAnimClip clip = defaultAnimation ?? (animations.Count > 0 ? animations[0] : null);
    if (clip != null) Play(clip.name);
  }

  public void Play(string name) {
    exSpriteAnimClip clip = Find(name);
    if (clip == null) return;
    current = clip;
    playing = true;
    time = 0f;
    ShowFrame(0);
  }

  public void Stop() {
    playing = false;
  }

  public void SetFrame(string name, int index) {
    exSpriteAnimClip clip = Find(name);
    if (clip == null || clip.frameTimes.Count == 0) return;
    current = clip;
    index = Mathf.Clamp(index, 0, clip.frameTimes.Count - 1);
    time = index > 0 ? clip.frameTimes[index - 1] : 0f;
    ShowFrame(index);
  }

  public void SetDefaultSprite() {
    playing = false;
    exSprite sprite = GetComponent<exSprite>();
    if (hasDefaultSprite && sprite) sprite.SetSprite(defaultAtlas, defaultIndex, false);
  }

  private void ShowFrame(int i) {
    frame = i;
    exSprite sprite = GetComponent<exSprite>();
    if (!sprite) return;
    if (!hasDefaultSprite) {
      hasDefaultSprite = true;
      defaultAtlas = sprite.atlas;
      defaultIndex = sprite.index;
    }
    if (i < current.frames.Count) sprite.SetSprite(sprite.atlas, current.frames[i], false);
  }

  void Update() {
    if (!playing || current == null || current.length <= 0f) return;
    exSpriteAnimClip clip = current;
    float from = time, length = clip.length;
    time += Time.deltaTime;
    FireEvents(clip, from, Mathf.Min(time, length));
    while (time >= length && clip.wrapMode == WrapMode.Loop) {
      time -= length;
      FireEvents(clip, -1f, Mathf.Min(time, length));
    }
    if (current != clip || !playing) return;
    if (time >= length) {
      time = length;
      playing = false;
    }
    int i = 0;
    while (i < clip.frameTimes.Count - 1 && time >= clip.frameTimes[i]) i++;
    if (i != frame) ShowFrame(i);
  }

  private void FireEvents(exSpriteAnimClip clip, float from, float to) {
    foreach (AnimationEvent e in clip.events.ToArray()) {
      if (e.time <= from || e.time > to) continue;
      if (e.stringParameter == null) SendMessage(e.functionName);
      else SendMessage(e.functionName, e.stringParameter);
    }
  }
}

public class exSoftClip : MonoBehaviour {
  public float width;
  public float height;
  public List<Renderer> clipList = new List<Renderer>();
  private HashSet<Renderer> hidden = new HashSet<Renderer>();

  void Start() {
    UpdateClipList();
  }

  public void UpdateClipList() {
    clipList.Clear();
    AddChildren(transform);
  }

  private void AddChildren(Transform parent) {
    for (int i = 0; i < parent.childCount; i++) {
      Transform child = parent.GetChild(i);
      Renderer r = child.GetComponent<Renderer>();
      if (r) clipList.Add(r);
      AddChildren(child);
    }
  }

  /// <summary>
  /// Here soft clipping hides and shows whole renderers by whether their position lies in the
  /// rectangle, while ex2D clips the sprite meshes to it.
  /// </summary>
  void LateUpdate() {
    if (width <= 0f || height <= 0f) return;
    Vector3 c = transform.position;
    foreach (Renderer r in clipList) {
      if (!r) continue;
      Vector3 p = r.transform.position;
      bool inside = Mathf.Abs(p.x - c.x) <= width / 2f && Mathf.Abs(p.y - c.y) <= height / 2f;
      if (!inside && r.enabled) { r.enabled = false; hidden.Add(r); }
      else if (inside && hidden.Remove(r)) r.enabled = true;
    }
  }
}

public class exSpriteFont : MonoBehaviour {
}
