// Stand-ins for Unity's runtime services: Time, Input (fed by the host), Screen, PlayerPrefs kept in
// a file, Application (scene loading through Engine), Debug printing to Engine.Log, and Resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static partial class Time
    {
        public static float timeScale = 1, time, fixedTime, realtimeSinceStartup, unscaledDeltaTime;
        public static int frameCount;
        public static float fixedDeltaTime = 0.02f;
        internal static bool inFixed;
        static float dt;
        public static float deltaTime { get { return inFixed ? fixedDeltaTime : dt; } internal set { dt = value; } }
        public static float timeSinceLevelLoad { get { return time; } }
        internal static void Reset() { timeScale = 1; time = fixedTime = realtimeSinceStartup = dt = 0; frameCount = 0; }
    }

    public static partial class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;
        public static bool multiTouchEnabled;
        /// <summary>
        /// Touch input is not fed in this stub, so the count is always 0.
        /// </summary>
        public static int touchCount { get { return 0; } }
        internal static void Press(KeyCode k) { down.Add(k); held.Add(k); }
        // let go before the next frame, which then sees the key up
        internal static void Release(KeyCode k) { held.Remove(k); up.Add(k); }
        internal static void EndFrame()
        {
            up.Clear();
            foreach (KeyCode k in held.Where(k => !down.Contains(k)).ToList()) { held.Remove(k); up.Add(k); }
            down.Clear();
        }
        public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
        public static bool GetKey(KeyCode k) { return held.Contains(k); }
        public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
        public static bool GetMouseButtonDown(int b) { return down.Contains(KeyCode.Mouse0 + b); }
        public static bool GetMouseButton(int b) { return held.Contains(KeyCode.Mouse0 + b); }
        public static bool GetMouseButtonUp(int b) { return up.Contains(KeyCode.Mouse0 + b); }
        /// <summary>
        /// Only these three names are mapped; any other name gives KeyCode.None. Unity throws an
        /// ArgumentException for a button name that is not set up.
        /// </summary>
        static KeyCode Button(string name) { return name == "Fire1" ? KeyCode.Mouse0 : name == "Jump" ? KeyCode.Space : name == "Cancel" ? KeyCode.Escape : KeyCode.None; }
        public static bool GetButtonDown(string name) { return GetKeyDown(Button(name)); }
        public static bool GetButton(string name) { return GetKey(Button(name)); }
        public static bool GetButtonUp(string name) { return GetKeyUp(Button(name)); }
    }

    public struct Resolution { public int width, height, refreshRate; }

    public static partial class Screen
    {
        public static int width = 1024, height = 768;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        public static int sleepTimeout;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        /// <summary>
        /// The fullscreen argument is ignored; only the stored width and height change.
        /// </summary>
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    public static partial class PlayerPrefs
    {
        public static string FilePath = "playerprefs.txt";
        static Dictionary<string, string> prefs;
        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath)) { int i = line.IndexOf('='); if (i > 0) prefs[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1)); }
                return prefs;
            }
        }
        internal static void Reload() { prefs = null; }
        public static IEnumerable<KeyValuePair<string, string>> All { get { return Prefs.OrderBy(p => p.Key, StringComparer.Ordinal).ToList(); } }
        public static void Save() { File.WriteAllLines(FilePath, Prefs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value))); }
        static void Set(string key, string value) { Prefs[key] = value; Save(); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int def = 0) { return Prefs.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : def; }
        public static float GetFloat(string key, float def = 0) { return Prefs.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float r) ? r : def; }
        public static string GetString(string key, string def = "") { return Prefs.TryGetValue(key, out string v) ? v : def; }
    }

    public static partial class Application
    {
        public static string loadedLevelName = "";
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = DeviceLanguage();
        public static int targetFrameRate = 30;
        public static bool runInBackground;
        public static string persistentDataPath { get { return "."; } }
        public static bool isPlaying { get { return true; } }
        public static bool quitting;
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        /// <summary>
        /// The returned operation reports done at once. The scene change is only queued through
        /// Engine.pendingScene, not yet loaded.
        /// </summary>
        public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation { done = true }; }
        public static void OpenURL(string url) { Engine.Log.WriteLine("[OpenURL] " + url); }
        // the device's language is the machine's user-interface culture (LANG), English when it names none
        static SystemLanguage DeviceLanguage()
        {
            for (CultureInfo c = CultureInfo.CurrentUICulture; c.Name != ""; c = c.Parent)
                if (Enum.TryParse(c.EnglishName, out SystemLanguage language)) return language;
            return SystemLanguage.English;
        }
        public static void Quit() { quitting = true; Engine.Log.WriteLine("[Application.Quit]"); }
    }

    public static partial class Debug
    {
        public static void Log(object message) { Engine.Log.WriteLine(message); }
        public static void LogWarning(object message) { Engine.Log.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Engine.Log.WriteLine("Error: " + message); }
        public static void DrawLine(Vector3 a, Vector3 b, Color c = default(Color)) { }
        public static void DrawRay(Vector3 a, Vector3 b, Color c = default(Color)) { }
    }

    public static partial class Resources
    {
        public static Object Load(string path) { return Engine.resources.TryGetValue(path, out Object o) ? o : null; }
        public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
        /// <summary>
        /// No assets are unloaded; an already finished operation is returned.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            return Engine.resources.Values.Where(type.IsInstanceOfType)
                .Concat(Engine.all.SelectMany(g => g.components).OfType<Renderer>().Select(r => r.sharedMaterial?.mainTexture).Where(t => t != null && type.IsInstanceOfType(t)))
                .Distinct().ToArray();
        }
    }

    /// <summary>
    /// Unity measures the object's real memory use. This stub estimates 4 bytes per texel for a
    /// texture, e.g. 256×256 gives 262144, and 0 for anything else.
    /// </summary>
    public static class Profiler { public static int GetRuntimeMemorySize(Object o) { return o is Texture t ? t.width * t.height * 4 : 0; } }
    public static class SystemInfo { public static string deviceModel = "Console host"; public static string deviceUniqueIdentifier = "console"; }
    public static class GUI { public static Color contentColor = Color.white, color = Color.white; public static void Label(Rect r, string text) { } }
    public static class GUILayout { public static void Label(string text, params object[] options) { } }
    // Java bridge stand-in: no Java runs here, so a static call is only logged.
    public class AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public void CallStatic(string method, params object[] args) { Debug.Log("AndroidJavaObject " + className + "." + method + "(" + string.Join(", ", args) + ")"); }
    }
}
