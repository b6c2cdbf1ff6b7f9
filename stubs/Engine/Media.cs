// Stand-ins for Unity's camera, rendering, animation, audio and text components. Nothing is drawn:
// they keep the state that the scripts set and read; animations run their clips' events over time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        /// <summary>
        /// A new Unity camera starts in perspective with orthographicSize 5. Here it starts
        /// orthographic with size 384, so it views 768 world units vertically.
        /// </summary>
        public float orthographicSize = 384, depth, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
        public bool orthographic = true;
        public Color backgroundColor = Color.black;
        public Rect rect = new Rect(0, 0, 1, 1);
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main { get { return Engine.SceneObjects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
        /// <summary>
        /// Unity projects through the camera's rotation, projection mode and rect; this uses only
        /// the position offset and orthographic size. With size 384 and aspect 4:3, a point 512
        /// units to the right gives 0.5 + 512 / 1024 = 1.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(0.5f + d.x / (2 * orthographicSize * aspect), 0.5f + d.y / (2 * orthographicSize), d.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            return transform.position + new Vector3((v.x - 0.5f) * 2 * orthographicSize * aspect, (v.y - 0.5f) * 2 * orthographicSize, v.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
    }

    public partial class Texture : Object { public int width = 1, height = 1; public Texture() { } public Texture(string name) { this.name = name; } }
    public partial class Texture2D : Texture { public Texture2D(string name) : base(name) { } public Texture2D(int w, int h) { width = w; height = h; } }
    public partial class Font : Object { public Material material; public Font(string name) { this.name = name; } }
    public partial class TextAsset : Object { public string text { get; } public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } } public TextAsset(string text) { this.text = text; } }
    public partial class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

    public partial class Material : Object, ICloneable
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Shader shader;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public Material() { }
        public Material(Material m) { color = m.color; mainTexture = m.mainTexture; shader = m.shader; name = m.name; }
        public object Clone() { return new Material(this); }
        /// <summary>
        /// The property name is ignored, so every name reads and writes the one color field, unlike
        /// Unity.
        /// </summary>
        public void SetColor(string prop, Color c) { color = c; }
        public Color GetColor(string prop) { return color; }
    }

    public partial class Renderer : Component
    {
        bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public Material sharedMaterial = new Material();
        /// <summary>
        /// Unity's material getter returns a per-renderer copy on first use. This stub returns
        /// sharedMaterial itself and keeps a single material, so the materials setter stores only
        /// value[0].
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials { get { return new[] { sharedMaterial }; } set { sharedMaterial = value[0]; } }
        public bool isVisible { get { Camera c = Camera.main; if (!c) return false; Vector3 v = c.WorldToViewportPoint(transform.position); return enabled && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1; } }
        public virtual Bounds bounds { get { var col = GetComponent<Collider>(); return col ? col.bounds : new Bounds(transform.position, transform.lossyScale); } }
        internal override void OnCopied(Func<object, object> map) { sharedMaterial = new Material(sharedMaterial); }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class MeshFilter : Component { }

    public partial class AnimationEvent
    {
        public float time;
        public string functionName, stringParameter;
        public float floatParameter;
        public int intParameter;
    }

    public partial class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode = WrapMode.Once;
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public AnimationClip() { }
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
        public void AddEvent(AnimationEvent e) { events.Add(e); }
    }

    public partial class AnimationState
    {
        internal AnimationClip clip;
        public string name;
        public float time, speed = 1, weight = 1;
        public bool enabled;
        public WrapMode wrapMode;
        public AnimationBlendMode blendMode;
        public int layer;
        public float length { get { return clip.length; } }
        public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0 ? speed / length : 0; } set { speed = value * length; } }
    }

    public partial class Animation : Behaviour, IEnumerable
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        bool startedAuto;

        public void AddClip(AnimationClip c, string name)
        {
            states[name] = new AnimationState { clip = c, name = name, wrapMode = c.wrapMode };
            if (clip == null) clip = c;
        }
        public AnimationClip GetClip(string name) { return states.TryGetValue(name, out AnimationState s) ? s.clip : null; }
        public int GetClipCount() { return states.Count; }
        public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : null; } }
        public IEnumerator GetEnumerator() { return states.Values.ToList().GetEnumerator(); }
        public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }
        public bool IsPlaying(string name) { return this[name]?.enabled == true; }

        public bool Play() { return clip != null && Play(states.Values.First(s => s.clip == clip).name); }
        /// <summary>
        /// The PlayMode is ignored. Every other state is disabled, not only those on the same layer
        /// as Unity's StopSameLayer does, and CrossFade below just calls Play with no fade.
        /// </summary>
        public bool Play(string name, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[name];
            if (s == null) { Debug.Log("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
            foreach (AnimationState o in states.Values) if (o != s) o.enabled = false;
            s.time = s.speed < 0 ? s.length : 0; s.enabled = true;
            return true;
        }
        public bool Play(PlayMode mode) { return Play(); }
        public void CrossFade(string name, float fade = 0.3f, PlayMode mode = PlayMode.StopSameLayer) { Play(name); }
        public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
        public void Sample() { }

        internal override void OnCopied(Func<object, object> map)
        {
            states = states.ToDictionary(p => p.Key, p => new AnimationState { clip = p.Value.clip, name = p.Key, speed = p.Value.speed, wrapMode = p.Value.wrapMode });
        }

        internal void Tick(float dt)
        {
            if (!enabled) return;
            if (!startedAuto) { startedAuto = true; if (playAutomatically && clip != null && !isPlaying) Play(); }
            foreach (AnimationState s in states.Values.ToList())
            {
                if (!s.enabled) continue;
                float from = s.time, to = s.time + dt * s.speed;
                s.time = to;
                foreach (AnimationEvent e in s.clip.events)
                    if (s.speed >= 0 ? e.time > from && e.time <= to || from == 0 && e.time == 0 && to > 0 : e.time < from && e.time >= to)
                    {
                        if (!gameObject.Live) return;
                        if (e.stringParameter != null) Engine.Send(gameObject, e.functionName, e.stringParameter);
                        else Engine.Send(gameObject, e.functionName, null);
                    }
                WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
                if (w == WrapMode.Loop && s.length > 0) { if (s.time >= s.length) s.time -= s.length; if (s.time < 0) s.time += s.length; }
                else if (w == WrapMode.ClampForever || w == WrapMode.PingPong) s.time = Mathf.Clamp(s.time, 0, s.length);
                else if (s.time > s.length || s.time < 0) { s.enabled = false; s.time = 0; }
            }
        }
    }

    public partial class AudioClip : Object { public float length; public AudioClip(string name, float length) { this.name = name; this.length = length; } }

    public partial class AudioListener : Behaviour { public static float volume = 1; public static bool pause; }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1, time;
        public bool loop, mute, playOnAwake = true;
        public static readonly List<string> played = new List<string>();
        float startedAt = -1;
        public bool isPlaying { get { return clip != null && startedAt >= 0 && (loop || Time.time - startedAt < clip.length); } }
        public void Play() { if (clip != null) { startedAt = Time.time; Record(clip); } }
        public void Stop() { startedAt = -1; }
        /// <summary>
        /// Unity keeps the playback position on Pause; here Pause drops it exactly as Stop does.
        /// </summary>
        public void Pause() { startedAt = -1; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { Record(c); }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume = 1) { Record(c); }
        static void Record(AudioClip c) { if (c != null && AudioListener.volume > 0) played.Add(c.name); }
    }

    public partial class TextMesh : Component
    {
        public string text = "";
        public Font font;
        public Color color = Color.white;
        public float characterSize = 1, lineSpacing = 1, offsetZ;
        public int fontSize;
        public TextAnchor anchor;
        public TextAlignment alignment;
        public FontStyle fontStyle;
    }
}
