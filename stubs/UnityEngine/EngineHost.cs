// Stand-in for the part of the Unity player that no script calls: the scene, the frame loop,
// coroutines, visibility, input, prefabs, the Resources table and the log of what was printed.
// player/ and the tests drive it; none of it is Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
            public bool done;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> pendingDestroy = new HashSet<GameObject>();
        internal static readonly Dictionary<GameObject, double> timedDestroy = new Dictionary<GameObject, double>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int pendingLevel = -1, frame;
        internal static double time;

        /// <summary>The level builders, by level index.</summary>
        public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        /// <summary>Every line printed since Reset; with echo on, also written to standard output.</summary>
        public static readonly List<string> log = new List<string>();
        public static bool echo, quit;

        public static IEnumerable<GameObject> SceneObjects => scene.Where(g => g.activeInHierarchy).ToArray();

        /// <summary>Starts afresh: an empty scene, time running, PlayerPrefs read from prefsFile.</summary>
        public static void Reset(string prefsFile, int seed)
        {
            foreach (GameObject go in scene) MarkDestroyed(go);
            scene.Clear();
            pendingDestroy.Clear();
            timedDestroy.Clear();
            routines.Clear();
            levels.Clear();
            resources.Clear();
            log.Clear();
            quit = false;
            pendingLevel = -1;
            frame = 0;
            time = 0;
            Time.timeScale = 1;
            Random.source = new System.Random(seed);
            Physics2D.Reset();
            Social.Reset();
            PlayerPrefs.Load(prefsFile);
        }

        /// <summary>Takes a built object out of the scene, so that it serves as a prefab.</summary>
        public static void MakePrefab(GameObject go)
        {
            scene.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary>A touch that begins at pixel x, y, for the next frame.</summary>
        public static void Touch(float x, float y)
        {
            Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
        }

        /// <summary>A key held for the next frame.</summary>
        public static void Key(KeyCode key) => Input.keys.Add(key);

        public static void Print(string line)
        {
            log.Add(line);
            if (echo) Console.WriteLine(line);
        }

        /// <summary>One frame of 1/60 s.</summary>
        public static void Step()
        {
            frame++;
            if (pendingLevel >= 0)
            {
                foreach (GameObject go in scene.ToArray())
                    if (go.transform.parent is null && !go.kept) DestroyNow(go);
                Application.loadedLevel = pendingLevel;
                pendingLevel = -1;
                levels[Application.loadedLevel]();
            }
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours()) Wake(b);
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && !b.started && Alive(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            Physics2D.Simulate();
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.started && Alive(b)) Send(b, "Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.done) continue;
                if (!Alive(r.owner)) r.done = true;
                else if (r.frame < frame && time + 1e-6 >= r.until) Advance(r);
            }
            routines.RemoveAll(r => r.done);
            CheckVisibility();
            foreach (var t in timedDestroy.Where(t => t.Value <= time + 1e-6).ToArray())
            {
                timedDestroy.Remove(t.Key);
                pendingDestroy.Add(t.Key);
            }
            foreach (GameObject go in pendingDestroy.ToArray()) DestroyNow(go);
            pendingDestroy.Clear();
            Input.touches = new Touch[0];
            Input.keys.Clear();
        }

        static MonoBehaviour[] Behaviours() => SceneObjects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        internal static void Wake(GameObject go)
        {
            if (!go.activeSelf) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) Wake(b);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        /// <summary>Calls the named message method, private ones included, when the behaviour has it.</summary>
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
        }

        internal static void Send(GameObject go, string name, params object[] args)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Send(b, name, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            Advance(r);
            if (!r.done) routines.Add(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines) if (ReferenceEquals(r.owner, owner)) r.done = true;
        }

        // Runs to the next yield: null and WWW wait one frame, WaitForSeconds scaled time.
        static void Advance(Routine r)
        {
            if (!r.body.MoveNext())
            {
                r.done = true;
                return;
            }
            r.frame = frame;
            r.until = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        // An object with a renderer that leaves the main camera's view after being in it is told so.
        static void CheckVisibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            foreach (SpriteRenderer r in SceneObjects.SelectMany(g => g.components.OfType<SpriteRenderer>()))
            {
                Vector3 p = cam.WorldToScreenPoint(r.transform.position);
                bool seen = p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
                if (r.visible && !seen) Send(r.gameObject, "OnBecameInvisible");
                r.visible = seen;
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                if (b.awoken) Send(b, "OnDestroy");
            MarkDestroyed(go);
            go.transform.SetParent(null);
            scene.Remove(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = go.transform.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }
    }
}
