// Stand-in for Unity's services (time, input, camera, sound, settings, application, resources):
// a 480 x 800 portrait screen with no device behind it; sounds, URLs and logs are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Always a fixed sixtieth of a second times timeScale, whereas Unity measures each frame's
        /// real duration.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Print(message?.ToString());
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    /// <summary>An orthographic camera; screen pixels run from the bottom left.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => EngineHost.SceneObjects.Where(g => g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(c.x + (2 * p.x / Screen.width - 1) * w, c.y + (2 * p.y / Screen.height - 1) * h, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            return new Vector3(((p.x - c.x) / w + 1) * Screen.width / 2, ((p.y - c.y) / h + 1) * Screen.height / 2, p.z - c.z);
        }
    }

    public class Renderer : Component
    {
        internal bool visible;
    }

    public class SpriteRenderer : Renderer { }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// volumeScale is ignored and nothing is played. Unity plays the clip scaled by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (enabled && gameObject.activeInHierarchy) Debug.Log("sound: " + clip.name);
        }
    }

    /// <summary>Kept in memory; Save writes them to the file that the next start reads.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2))
                    values[pair[0]] = int.Parse(pair[1]);
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void Save() => File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
    }

    public static class Application
    {
        /// <summary>
        /// Neither this nor vSyncCount paces anything in this stub, whereas Unity uses them to
        /// limit the frame rate.
        /// </summary>
        public static int targetFrameRate;
        public static string bundleIdentifier = "com.example.tapgame";
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => EngineHost.pendingLevel = index;
        public static void OpenURL(string url) => Debug.Log("open " + url);
        // As Unity does on quitting, PlayerPrefs are written first.
        public static void Quit()
        {
            PlayerPrefs.Save();
            Debug.Log("quit");
            EngineHost.quit = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Screen
    {
        public static int width => 480;
        public static int height => 800;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>A table of assets that player/ fills; an unknown path gives null.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            return EngineHost.resources.TryGetValue(path, out Object o) && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
        /// <summary>
        /// Frees nothing, whereas Unity unloads assets that are no longer referenced and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Caching
    {
        /// <summary>
        /// Deletes nothing and returns no result, whereas Unity clears cached downloads and returns
        /// a bool.
        /// </summary>
        public static void CleanCache() { }
    }

    /// <summary>There is no network here: a request is done at once, with an error.</summary>
    public class WWW
    {
        public string error;
        public WWW(string url)
        {
            error = "no network";
            Debug.Log("request " + url + ": " + error);
        }
        public void Dispose() { }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
